/*
 * Draws a car's health as a bar sprite. Update reads the car's life each frame and resizes the
 * sprite only when the whole-number life changes. Once life reaches zero it hides both the bar and
 * the name label. SetCar, SetDisplay and SetDriverName must all be called before the first Update.
 */
using UnityEngine;

public class DriverBloodDisplay : MonoBehaviour {
    private const int OriginalLength = 470;
    private const int HalfLength = 235;
    private GameCarFightData mGameCarFightData;
    private UISprite mDisplay;
    private UILabel mName;
    private int mOldBlood = -1;

    public void SetCar(GameObject car)
    {
        mGameCarFightData = car.GetComponent<GameCarFightData>();
    }

    public void SetDisplay(UISprite display)
    {
        mDisplay = display;
    }

    public void SetDriverName(UILabel label)
    {
        mName = label;
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        int blood = (int)mGameCarFightData.life;
        if (mOldBlood != blood)
        {
            mOldBlood = blood;
            float percent = mGameCarFightData.life / mGameCarFightData.FullLife;
            // The bar stays left-aligned by shifting it left by half the width it lost. At half
            // health, width is 235 and x is -117.5.
            int width = (int)(percent * OriginalLength);
            if (mOldBlood == 0)
            {
                width = 0;
            }
            mDisplay.width = width;
            mDisplay.transform.localPosition = new Vector3(-(OriginalLength - width) * 0.5f, 0, 0);
        }

        if (mGameCarFightData.life <= 0)
        {
            mName.gameObject.SetActiveRecursively(false);
            gameObject.SetActiveRecursively(false);
        }
	}
}
