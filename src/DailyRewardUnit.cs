/*
 * Shows one day's entry in a daily reward row. On enable it reads the amount for its day from
 * DailyReward.RewardNumberInfo, callers switch its icon between two fixed sprite tables, and the
 * got marker can be toggled or forced fully visible.
 */
using UnityEngine;

public class DailyRewardUnit : MonoBehaviour
{
    public UILabel number;
    public GameObject got;
    public UISprite rewardType;
    public int day;

    /// <summary>
    /// Both tables are indexed by day - 1 and hold seven entries each, so day must be from 1 to 7.
    /// </summary>
    private static readonly string[] NotGotRewardType = new string[] { "jinbi_500", "jingyan_daily", "zuanshi_100", "jinbi_1000", "jinbi_2000", "jingyan_daily", "zuanshi_200" };
    private static readonly string[] GotRewardType = new string[] { "jinbi_0", "jingyanzhi", "baoshi_1", "jinbi_3", "jinbi_5", "jingyanzhi", "baoshi_3" };


    void OnEnable()
    {
        number.text = getNumber().ToString();
    }

    public void SetCanCollect(bool state)
    {
        if (state)
            rewardType.spriteName = GotRewardType[day - 1];
        else
            rewardType.spriteName = NotGotRewardType[day - 1];

    }

    public void setGot(bool state)
    {
        got.active = state;
    }

    public void setGot()
    {
        got.active = true;
        got.GetComponent<UIWidget>().color = Color.white;
        got.GetComponent<TweenAlpha>().from = 1.0f;
    }

    int getNumber()
    {
        return DailyReward.RewardNumberInfo[day - 1];
    }

    int getType()
    {
       return DailyReward.RewardTypeInfo[day - 1];
    }
}
