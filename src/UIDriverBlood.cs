using UnityEngine;

/// <summary>
/// The player's life bar on the duel's map: its sprite is filled as far as the car's life is of
/// its full life, once MapController has handed it the player's car.
/// </summary>
public class UIDriverBlood : MonoBehaviour
{
    public UISprite blood;

    private GameCarFightData mGameCarFightData;

    public void SetPlayerCarFightData(GameCarFightData data)
    {
        mGameCarFightData = data;
    }

    void Update()
    {
        if (mGameCarFightData != null)
        {
            blood.fillAmount = mGameCarFightData.life / mGameCarFightData.FullLife;
        }
    }
}
