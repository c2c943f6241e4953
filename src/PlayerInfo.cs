/*
 * Shows the player's level number and an experience bar whose filled width is the current
 * experience divided by the experience needed at that level. setLevel must come before the bar is
 * drawn, since the level picks the divisor.
 */
using TelraLia;
using UnityEngine;

public class PlayerInfo : MonoBehaviour
{
    public UILabel level;
    public UISprite XP;//实心的进度
    public UISprite XPBG;//空心容器背景

    private int mLevelValue;//已经显示的等级
    private Transform mParentTrs;
    private int mEXP;
    private int totalLen = 200;
    public void setLevel(int value)
    {
        mLevelValue = value;
        level.text = StringUtils.GetCachedString(value);
    }

    private void SetXP()
    {
        // The filled width scales with the background's current width, read on each call.
        totalLen = XPBG.width;
        if (mEXP == 0)
        {
            XP.gameObject.active = false;
        }
        else
        {
            if (mParentTrs == null)
            {
                mParentTrs = transform.parent;
            }
            // The bar is shown only while the parent is active.
            if (mParentTrs.gameObject.active)
            {
                XP.gameObject.active = true;
            }
            // Multiplying before dividing keeps integer precision. Example: width 200, experience
            // 50 and 200 needed give 50 pixels. The level must be at least 1 to index the table.
            int pixel = totalLen * mEXP / PlayerCareer.LevelExperience[mLevelValue - 1];
            XP.rightAnchor.absolute = pixel;
        }

    }

    public void setXP(int value)
    {
        mEXP = value;
        // While inactive only the value is stored; Start draws the bar from it later.
        if (gameObject.active) {
            SetXP();
        }
    }

    void Awake()
    {
        mParentTrs = transform.parent;
    }

    void Start()
    {
        SetXP();
    }

    void Update()
    {

    }
}
