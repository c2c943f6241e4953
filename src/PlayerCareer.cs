/// <summary>
/// Static tables for player progression and the shop: 50 ascending experience amounts, and six gem
/// and six coin purchase amounts, where each coin amount is 100 times the gem amount at the same
/// index.
/// </summary>
public class PlayerCareer
{
    public static readonly int[] LevelExperience = new int[]
    {
        20,55,
        60,65,70,80,90,
        100,120,140,160,200,
        240,280,320,360,400,460,
        500,560,620,680,740,
        800,860,920,960,1000,
		1040,1080,1120,1160,1200,

		1240,1280,1320,1360,1400,
        1440,1500,1600,1700,1800,
        1900,2000,2200,2400,2600,
        2800,3000,
    };
 
    public static readonly int[] ShopPurchaseGem = new int[]
    {
        50,130,300,650,1700,3500
    };

	public static readonly int[] ShopPurchaseCoin = new int[]
    {
        5000,13000,30000,65000,170000,350000
    };
 

    public const int LTO_Car = 4;

    public const int LTO_Prop = 14;
}
