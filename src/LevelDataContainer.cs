/// <summary>
/// Holds the fixed per-level tables and reads them by 1-based level number, subtracting one before
/// each array index. LevelBasicData has six columns per level; LevelPropAdjust, LevelProps and
/// LevelCarData each hold one row per level in the same order, so all four tables must match the
/// length that getLevelNumber reports. LevelData uses getLevelNumber, getModeIndex,
/// GetLevelTaskType and GetLevelTaskNumber to size and interpret its saved progress, while the
/// other getters hand raw values or rows to their callers. No method here writes to the tables.
/// </summary>
public class LevelDataContainer
{
    /// <summary>
    /// Task type 1. LevelData.RecordLevelTask treats it like type 3, completing the task when
    /// progress stays at or below the target; the table gives it target 0 on levels 25 and 52.
    /// </summary>
    public const int LevelTaskNotDestroyed = 1;

    /// <summary>
    /// All members are static, so an instance carries no data.
    /// </summary>
    public LevelDataContainer()
    {
    }

    /// <summary>
    /// sceneIndex,//场景序号
    ///  modeIndex,//游戏模式
    ///  coinReward,//过关的金币奖赏
    ///  EXPReward,//过关的经验奖赏
    ///  taskType,//任务类型
    ///  taskNumber//任务数值
    /// </summary>
    private static readonly int[][] LevelBasicData = new int[][]{
		new int[] { 21, 0, 400, 10,4,2},//1
		new int[] { 20, 0, 410, 10,5,3000},//2
		new int[] { 40, 1, 420, 10,7,3},//3
		new int[] { 10, 2, 430, 15,3,100},//4
		new int[] { 0, 0, 440, 15,4,2},//5
		new int[] { 22, 0, 450, 15,2,2},//6
		new int[] { 20, 3, 460, 15,-1,-1},//7
		new int[] { 31, 2, 470, 20,4,2},//8
		new int[] { 20, 1, 480, 20,6,5},//9
		new int[] { 1, 0, 490, 20,4,2},//10

		new int[] { 41, 0, 500, 25,4,3},//11
		new int[] { 31, 2, 510, 25,3,100},//12
		new int[] { 2, 1, 520, 25,8,2},//13
		new int[] { 42, 0, 530, 30,5,5000},//14
		new int[] { 21, 3, 560, 30,-1,-1},//15
		new int[] { 21, 0, 570, 30,9,2},//16
		new int[] { 11, 2, 580, 30,4,3},//17
		new int[] { 22, 1, 590, 40,7,3},//18
		new int[] { 40, 0, 650, 40,11,2},//19
		new int[] { 0, 0, 660, 40,4,3},//20

		new int[] { 32, 2, 670, 50,3,100},//21
		new int[] { 20, 1, 680, 50,6,5},//22
		new int[] { 22, 3, 640, 50,-1,-1},//23
		new int[] { 1, 0, 650, 50,2,2},//24
		new int[] { 21, 0, 660, 60,1,0},//25
		new int[] { 12, 2, 670, 60,4,3},//26
		new int[] { 2, 1, 700, 60,7,3},//27
		new int[] { 22, 0, 700, 70,4,4},//28
		new int[] { 20, 0, 750, 70,5,8000},//29
		new int[] { 21, 0, 750, 70,13,1},//30

		new int[] { 20, 3, 800, 70,-1,-1},//31
		new int[] { 41, 1, 800, 80,8,2},//32
		new int[] { 30, 2, 800, 80,3,100},//33
		new int[] { 0, 0, 900, 80,4,4},//34
		new int[] { 22, 0, 900, 90,9,2},//35
		new int[] { 10, 2, 950, 90,4,4},//36
		new int[] { 20, 1, 950, 90,7,3},//37
		new int[] { 1, 0, 950, 100,13,1},//38
		new int[] { 21, 3, 1000, 100,-1,-1},//39
		new int[] { 42, 0, 1000, 100,14,1},//40

		new int[] { 31, 2, 1100, 100,3,100},//41
		new int[] { 2, 1, 1100, 110,6,5},//42
		new int[] { 40, 0, 1100, 200,15,2},//43
		new int[] { 21, 0, 1200, 200,5,8000},//44
		new int[] { 11, 2, 1200, 105,15,2},//45
		new int[] { 22, 1, 1200, 110,8,2},//46
		new int[] { 22, 3, 1200, 110,-1,-1},//47
		new int[] { 41, 0, 1200, 110,10,1},//48
		new int[] { 0, 0, 1400, 115,4,4},//49
		new int[] { 32, 2, 1400, 115,3,100},//50

		new int[] { 20, 1, 1500, 120,6,5},//51
		new int[] { 1, 0, 1500, 120,1,0},//52
		new int[] { 21, 0, 1600, 125,11,2},//53
		new int[] { 12, 2, 1700, 125,15,2},//54
		new int[] { 2, 1, 1800, 130,7,3},//55
		new int[] { 21, 0, 2000, 130,9,2},//56
		new int[] { 22, 3, 2000, 130,-1,-1},//57
	};
    
    /// <summary>
    /// 游戏中道具强弱调整。
    /// </summary>
    private static readonly float[] LevelPropAdjust = new float[] {1, 1, 1, 1, 1,
		1.1f,1.1f,1.1f,1.1f,1.1f,
		1.1f,1.2f,1.2f,1.2f,1.2f,
		1.2f, 1.2f, 1.3f,1.3f,1.3f,
		1.4f,1.4f,1.4f,1.4f,1.4f,
		1.6f, 1.6f, 1.6f, 1.6f, 1.8f, 
		1.8f, 1.8f, 1.8f, 1.8f, 2,
		2, 2, 2, 2, 2.1f,

        2.1f, 2.1f, 2.1f , 2.2f , 2.2f  , 
		2.4f , 2.4f, 2.4f, 2.4f, 2.4f, 
		2.4f , 2.4f, 2.6f , 2.6f , 2.6f , 
		2.6f , 2.6f, };
    
    /// <summary>
    /// 关卡设置的道具种类以及个数 防御 炸弹 导弹 
    /// </summary>
    private static readonly int[][] LevelProps = new int[][]{
		new int[] {5, 1, 3},
		new int[] { 1, 5, 3},
		new int[] { 4, 5, 5},
		new int[] { 1, 5, 3},
		new int[] { 5, 6, 3},

		new int[] { 1, 5, 3},
		new int[] { 5, 5, 3},
		new int[] { 5, 1, 4},
		new int[] { 4, 5, 3},
		new int[] { 4, 5, 6},

		new int[] { 4, 5, 3},
		new int[] { 1, 5, 3},
		new int[] { 4, 5, 3},
		new int[] { 5, 5, 3},
		new int[] { 5, 5, 3},

		new int[] { 1, 5, 3},
		new int[] { 1, 5, 4},
		new int[] { 1, 4, 5},
		new int[] { 6, 5, 3},
		new int[] { 3, 5, 3},

		new int[] { 1, 5, 3},
		new int[] { 4, 5, 3},
		new int[] { 5, 5, 3},
		new int[] { 5, 1, 3},
		new int[] { 1, 5, 3},

		new int[] { 4, 5, 1},
		new int[] { 3,4, 5},
		new int[] { 4, 5, 6},
		new int[] { 1, 5, 3},
		new int[] { 5, 5, 3},

		new int[] { 5, 5, 3},
		new int[] { 4, 1, 3},
		new int[] { 1, 5, 3},
		new int[] { 4, 6, 3},
		new int[] { 1, 5, 3},

		new int[] { 4, 1, 3},
		new int[] { 1, 4, 5},
		new int[] { 5, 5, 3},
		new int[] { 5, 5, 3},
		new int[] { 6, 5, 3},

		new int[] { 1, 5, 3},
		new int[] { 4, 1, 5},
		new int[] { 5, 6, 3},
		new int[] { 1, 5, 3},
		new int[] { 5, 1, 3},

		new int[] { 1, 4, 3},
		new int[] { 5, 5, 3},
		new int[] { 4, 5, 3},
		new int[] { 4, 6, 3},
		new int[] { 1, 5, 3},

		new int[] { 4, 4, 5},
		new int[] { 6, 5, 3},
		new int[] { 6, 5, 3},
		new int[] { 5, 1, 3},
		new int[] { 6, 4, 5},

		new int[] { 1, 5, 3},
		new int[] { 5, 5, 3},
	};
    
    /// <summary>
    /// 关卡敌军汽车类型  30s senondFinishTime 备用 
    /// </summary>
    private static readonly int[][] LevelCarData = new int[][]{
		new int[] { 5, 1, 15, 40, 45, -1, 3, 15, 35, 31, -1, 4, 15, 35, 31, -1, 5, 15, 35, 31, -1, 2, 15, 35, 31, -1},
		new int[] { 5, 6, 20, 40, 45, -1, 5, 20, 35, 35, -1, 4, 20, 35, 35, -1, 2, 20, 35, 35, -1, 2, 20, 35, 35, -1},
		new int[] { 5, 2, 30, 40, 60, -1, 1, 30, 35, 40, -1, 3, 30, 35, 40, -1, 4, 30, 35, 40, -1, 5, 30, 35, 40, -1},
		new int[] { 2, 3, 30, 56, 80, -1, 2, 30, 55, 60, -1, -1, -1, 55, -1, -1, -1, -1, 55, -1, -1, -1, -1, 55, -1, -1},
		new int[] { 5, 7, 40, 45, 90, 21, 6, 40, 40, 60, -1, 5, 40, 40, 60, -1, 4, 40, 40, 60, -1, 3, 40, 40, 50, -1},

		new int[] { 5, 10, 40, 45, 120, 21, 5, 40, 40, 80, 21, 4, 40, 40, 80, -1, 3, 40, 40, 80, -1, 2, 40, 40, 50, -1},
		new int[] { 3, 10, 10, 45, 160, -1, 5, 10, 10, 150, -1, 4, 10, 40, 150, -1, -1, -1, -1, -1, -1, -1, -1, 40, -1, -1},
		new int[] { 2, 4, 50, 56, 120, 21, 3, 50, 55, 80, -1, -1, -1, 55, -1, -1, -1, -1, 55, -1, -1, -1, -1, 55, -1, -1},
		new int[] { 5, 8, 60, 45, 120, 21, 7, 60, 40, 80, 21, 6, 60, 40, 80, 21, 5, 60, 40, 80, -1, 4, 60, 40, 60, -1},
		new int[] { 5, 14, 60, 50, 140, 12, 13, 55, 45, 120, 10, 5, 55, 45, 100, 10, 4, 55, 45, 100, 21, 3, 55, 45, 80, 21},

		new int[] { 5, 14, 70, 50, 140, 14, 6, 55, 45, 120, 12, 5, 55, 45, 100, 12, 2, 55, 45, 100, 10, 1, 55, 45, 80, 21},
		new int[] { 5, 2, 70, 55, 160, 21, 1, 55, 45, 140, 10, 3, 55, 45, 120, 10, 6, 55, 45, 120, 10, 5, 55, 45, 80, 10},
		new int[] { 5, 1, 80, 50, 160, 21, 3, 65, 45, 140, 10, 4, 65, 45, 120, 10, 5, 65, 45, 120, 12, 8, 65, 45, 100, 21},
		new int[] { 5, 6, 80, 55, 160, 3, 2, 65, 50, 140, 21, 3, 65, 50, 120, 12, 4, 65, 50, 120, 12, 5, 65, 50, 100, 10},
		new int[] { 4, 6, 24, 55, 180, 3, 2, 18, 30, 160, -1, 3, 18, 50, 160, -1, 4, 18, 50, 140, -1, -1, -1, -1, -1, -1},

		new int[] { 5, 2, 80, 55, 160, 13, 1, 65, 50, 140, 14, 5, 65, 50, 120, 12, 8, 65, 50, 120, 21, 12, 65, 50, 100, 21},
		new int[] { 5, 3, 80, 60, 160, 21, 5, 65, 50, 140, 21, 2, 65, 50, 120, 10, 8, 65, 50, 120, 10, 14, 65, 50, 100, 21},
		new int[] { 5, 7, 90, 55, 180, 10, 6, 75, 50, 160, 10, 5, 75, 50, 140, 21, 4, 75, 50, 140, 21, 3, 75, 50, 100, 10},
		new int[] { 5, 6, 90, 65, 180, 21, 5, 75, 55, 160, 10, 3, 75, 55, 140, 10, 2, 75, 55, 140, 21, 1, 75, 55, 120, 14},
		new int[] { 5, 8, 90, 65, 180, 11, 2, 75, 55, 160, 21, 4, 75, 55, 140, 21, 3, 75, 55, 140, 10, 11, 75, 55, 120, 13},

		new int[] { 4, 8, 90, 65, 180, 21, 5, 80, 60, 160, 21, 4, 80, 60, 140, 10, 6, 80, 60, 140, 10, -1, -1, -1, -1, -1},
		new int[] { 5, 8, 100, 65, 180, 12, 6, 90, 55, 160, 12, 2, 90, 55, 140, 21, 1, 90, 55, 140, 21, 12, 90, 55, 120, 12},
		new int[] { 4, 10, 40, 70, 250, 21, 7, 30, 40, 220, 21, 5, 30, 60, 200, -1, 3, 30, 60, 200, -1, -1, -1, -1, -1, -1},
		new int[] { 5, 10, 100, 70, 200, 11, 7, 90, 60, 180, 14, 5, 90, 60, 160, 13, 3, 90, 60, 160, 14, 2, 90, 60, 120, 19},
		new int[] { 5, 3, 110, 70, 200, 15, 2, 100, 60, 180, 15, 1, 100, 60, 160, 11, 4, 100, 60, 160, 19, 5, 100, 60, 140, 11},

		new int[] { 5, 7, 110, 70, 200, 10, 3, 100, 65, 180, 10, 3, 100, 65, 160, 12, 3, 100, 65, 160, 12, 3, 100, 65, 140, 12},
		new int[] { 5, 8, 115, 70, 200, 13, 7, 105, 60, 180, 19, 6, 105, 60, 160, 4, 3, 105, 60, 160, 4, 5, 105, 60, 140, 14},
		new int[] { 5, 8, 115, 70, 200, 16, 14, 105, 65, 180, 4, 12, 105, 65, 160, 16, 11, 105, 65, 160, 19, 3, 105, 65, 140, 15},
		new int[] { 5, 8, 120, 70, 220, 20, 4, 110, 65, 190, 16, 5, 110, 65, 180, 16, 1, 110, 65, 180, 16, 3, 110, 65, 140, 16},
		new int[] { 5, 10, 120, 70, 220, 10, 12, 110, 65, 190, 12, 8, 110, 65, 180, 21, 6, 110, 65, 180, 4, 2, 110, 65, 160, 16},

		new int[] { 5, 10, 40, 70, 300, 10, 12, 30, 50, 250, 12, 8, 30, 65, 250, 21, 6, 30, 65, 250, 21, 2, 30, 65, 200, -1},
		new int[] { 5, 14, 125, 75, 220, 19, 5, 115, 70, 190, 11, 3, 115, 70, 180, 16, 2, 115, 70, 180, 14, 1, 115, 70, 160, 13},
		new int[] { 5, 8, 125, 75, 220, 15, 4, 115, 65, 190, 21, 7, 115, 65, 180, 10, 6, 115, 65, 180, 12, 5, 115, 65, 160, 1},
		new int[] { 5, 10, 130, 75, 220, 3, 7, 120, 70, 190, 12, 6, 120, 70, 180, 10, 5, 120, 70, 180, 4, 4, 120, 70, 180, 20},
		new int[] { 5, 10, 130, 75, 220, 1, 3, 120, 70, 200, 21, 14, 120, 70, 170, 11, 12, 120, 70, 170, 15, 7, 120, 70, 170, 1},
		
		new int[]{5, 10, 140, 80, 220, 4, 2, 130, 75, 200, 21, 1, 130, 75, 170, 10, 5, 130, 75, 170, 12, 6, 130, 75, 170, 1},
		new int[]{5, 11, 140, 80, 220, 15, 2, 130, 75, 200, 15, 3, 130, 75, 160, 4, 8, 130, 75, 160, 3, 4, 130, 75, 160, 19},
		new int[]{5, 10, 145, 80, 220, 1, 5, 135, 75, 200, 10, 11, 135, 75, 170, 21, 12, 135, 75, 170, 13, 14, 135, 75, 170, 3},
		new int[]{5, 10, 50, 80, 400, 1, 5, 45, 55, 280, 10, 11, 40, 75, 260, 21, 12, 40, 75, 260, 21, 14, 40, 75, 260, -1},
		new int[]{5, 10, 145, 80, 220, 20, 2, 135, 75, 200, 15, 3, 135, 75, 170, 10, 4, 135, 75, 170, 14, 5, 135, 75, 170, 19},
			
		new int[]{5, 12, 150, 85, 240, 11, 2, 140, 80, 220, 11, 3, 140, 80, 170, 11, 6, 140, 80, 170, 11, 8, 140, 80, 170, 11},
		new int[]{5, 12, 150, 85, 240,  1, 3, 140, 80, 220, 20, 2, 140, 80, 180, 15, 11, 140, 80, 180, 1, 5, 140, 80, 180, 15},
		new int[]{5, 11, 155, 85, 240,  1, 14, 145, 80, 220, 15, 12, 145, 80, 180, 19, 11, 145, 80, 180, 1, 5, 145, 80, 180, 3},
		new int[]{5, 13, 155, 85, 240,  3, 3, 145, 80, 220, 14, 4, 145, 80, 180, 10, 8, 145, 80, 180, 21, 5, 145, 80, 180, 1},
		new int[]{5, 1, 160, 90, 260, -1, 3, 150, 80, 240, -1, 4, 150, 80, 200, -1, 5, 150, 80, 200, -1, 2, 150, 80, 200, -1},

		new int[]{5, 13, 160, 90, 260,  3, 5, 150, 85, 240, 16, 3, 150, 85, 200, 13, 14, 150, 85, 200, 12, 11, 150, 85, 200, 20},
		new int[]{5, 13, 60, 90, 500, 19, 3, 60, 60, 300, 3, 3, 60, 85, 300, 4, 3, 60, 85, 300, 21, 3, 60, 85, 300, -1},
		new int[]{5, 13, 165, 90, 260,  19, 3, 155, 85, 240,  3, 3, 155, 85, 200,  4, 3, 155, 85, 200,  15, 3, 155, 85, 200,  11},
		new int[]{5, 13, 165, 90, 260,  11, 8, 155, 85, 240, 15, 8, 155, 85, 200, 15, 8, 155, 85, 200, 12, 8, 155, 85, 200, 10},
		new int[]{5, 13, 170, 95, 260, 20, 2, 160, 95, 240, 20, 5, 160, 95, 200, 20, 6, 160, 95, 200, 20, 1, 160, 95, 200, 20},

		new int[]{5, 14, 170, 90, 260,  1, 7, 160, 90, 240,  3, 5, 160, 90, 200, 19, 3, 160, 90, 200, 21, 8, 160, 90, 200,  1},
		new int[]{5, 14, 180, 95, 280,  3, 1, 170, 90, 250,  3, 2, 170, 90, 220,3, 5, 170, 90, 220,3, 11, 170, 90, 220, 3},
		new int[]{5, 14, 180, 95, 280,  4, 12, 170, 90, 250, 11, 14, 170, 90, 220, 4, 6, 170, 90, 220, 20, 5, 170, 90, 220, 20},
		new int[]{5, 11, 190, 95, 280,  1, 8, 175, 95, 250,  1,  1, 175, 95, 220, 1,  2, 175, 95, 220, 1,  3, 175, 95, 220,  1},
		new int[]{5, 14, 190, 95, 280,  3, 6, 185, 95, 250,  1,  7, 185, 95, 220,16, 5, 185, 95, 220,16, 3, 185, 95, 220, 20},

		new int[]{5, 14, 200, 95, 280,  1, 8, 185, 95, 250,  1,  6, 185, 95, 220,  1, 2, 185, 95, 220, 11, 1, 185, 95, 220,  1},
		new int[]{5, 14, 80, 95, 280,  1, 8, 65, 95, 400,  1,  6, 65, 95, 400,  1, 2, 65, 95, 400, 11, 1, 65, 95, 400,  1},
	};

    /// <summary>
    /// Column 5 of LevelBasicData, read together with GetLevelTaskType; its scale depends on the
    /// type. Level 4 (type 3) has 100, level 2 (type 5) has 3000, and level 1 (type 4) has 2. Every
    /// level with task type -1 also has -1 here; in this table those are exactly the mode 3 levels:
    /// 7, 15, 23, 31, 39, 47 and 57.
    /// </summary>
    public static int GetLevelTaskNumber(int levelNo)
    {
        // levelNo must be 1 to getLevelNumber(); 0 gives index -1, and like any out-of-range index
        // it throws IndexOutOfRangeException. The same holds for every getter below.
        return LevelBasicData[levelNo - 1][5];
    }

    public static int GetLevelBasicCoinReward(int levelNo)
    {
        // Column 2. It mostly rises with level number but not always: level 22 gives 680 and level
        // 23 gives 640.
        return LevelBasicData[levelNo - 1][2];
    }

    public static int GetLevelBasicEXPReward(int levelNo)
    {
        // Column 3. It is also not monotonic: level 43 gives 200 and level 45 gives 105.
        return LevelBasicData[levelNo - 1][3];
    }

    public static int GetLevelTaskType(int levelNo)
    {
        // Column 4. It is -1 for no task, otherwise 1 to 15 in this table (15 on levels 43, 45 and
        // 54), which fits the 15 description entries LevelData indexes with type minus one.
        return LevelBasicData[levelNo - 1][4];
    }

    public static int getLevelNumber()
    {
        // This is 57 with the current table. LevelData sizes every progress array and saved string
        // from it, so a new row here needs matching rows in LevelPropAdjust, LevelProps and
        // LevelCarData, or their getters throw for the new level.
        return LevelBasicData.Length;
    }

    public static int getSceneIndex(int levelNo)
    {
        // Column 0, returned as stored.
        return LevelBasicData[levelNo - 1][0];
    }

    public static int getModeIndex(int levelNo)
    {
        // Column 1, with values 0 to 3 in this table. LevelData reads 2 as a time-format mode,
        // which starts the best result at 3600 and keeps the lowest one.
        return LevelBasicData[levelNo - 1][1];
    }

    public static int[] getAICars(int levelNo)
    {
        // Returns the stored 26-entry row itself rather than a copy. readonly only fixes the outer
        // array reference, so a caller that writes into the row changes it for every later call.
        // Many entries are -1, especially in the rows for levels 4 and 7.
        return LevelCarData[levelNo - 1];
    }

    public static float getLevelPropAttackFactor(int levelNo)
    {
        // The factor never decreases from one level to the next, rising from 1 to 2.6. Example:
        // levels 1 to 5 give 1, level 30 gives 1.8, and level 57 gives 2.6.
        return LevelPropAdjust[levelNo - 1];
    }

    public static int[] getLevelProps(int levelNo)
    {
        // Returns the stored three-entry array, so writes by a caller persist, as with getAICars.
        return LevelProps[levelNo - 1];
    }
}
