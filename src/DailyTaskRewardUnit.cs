/*
 * Fills one daily task row. initData sets the mode icon, the description, the gain/requirement
 * progress, the reward amount and the reward icon, then shows the completed marker once gain
 * reaches requirement. update later refreshes only the progress label and the completed marker.
 * The caller's StringBuilder is cleared and reused for each label, so it must not hold text the
 * caller still needs.
 */
using UnityEngine;
using System.Text;

public class DailyTaskRewardUnit : MonoBehaviour
{
    public UISprite logo;
    public GameObject completed;
    public UILabel describe;

    public UILabel gainAndRequire;
    public UILabel rewards;
    public UISprite gameType;

    /// <summary>
    ///0：生涯 1：快速 2：战车联赛 3：夺宝 4：混战 
    /// </summary>
    /// <param name="dailyTaskType"></param>
    /// <returns></returns>
    private int transferDailyTaskTypeToModeType(int dailyTaskType)
    {
        int modeType = -1;
        switch (dailyTaskType)
        {
            case 2:
                {
                    modeType = Mode.Mode_Race;
                    break;
                }
            case 3:
                {
                    modeType = Mode.Mode_Combat;
                    break;
                }
            case 4:
                {
                    modeType = Mode.Mode_Cup;
                    break;
                }
        }
        return modeType;
    }

    public void initData(StringBuilder strBuilder, int type, int requirement, int gain)
    {
        if (type < 2 || type > 4)
        {
            gameType.gameObject.active = false;
        }
        else
        {
            gameType.spriteName = UIUtils.getModeSpriteName(transferDailyTaskTypeToModeType(type));
        }
        // getTaskDesc receives the same builder, so the builder is cleared straight after. With
        // gain 3 and requirement 5, the progress label then reads 3/5.
        describe.text = DailyTask.getTaskDesc(strBuilder, type, requirement);
        strBuilder.Remove(0, strBuilder.Length);
        strBuilder.Append(gain).Append('/').Append(requirement);
        gainAndRequire.text = strBuilder.ToString();
        strBuilder.Remove(0, strBuilder.Length);
        strBuilder.Append(DailyTask.getRewardNumber(type, requirement));
        rewards.text = strBuilder.ToString();
        int rewardType = DailyTask.getRewardType(type, requirement);
        string rewardSpriteName = string.Empty;
        // Reward types 1 and 2 each get their own icon, and every other value falls back to the
        // third sprite.
        if (rewardType == 1)
        {
            rewardSpriteName = "UI_tubiao_jinbi";
        }
        else if (rewardType == 2)
        {
            rewardSpriteName = "UI_tubiao_baoshi";
        }
        else
        {
            rewardSpriteName = "jingyanzhi";
        }
        logo.spriteName = rewardSpriteName;
        checkCompletes(requirement, gain);
    }

    private void checkCompletes(int requirement, int gain)
    {
        if (requirement <= gain)
        {
            completed.active = true;
        }
        else
        {
            completed.active = false;
        }
    }

    public void update(StringBuilder strBuilder, int taskType, int requirement, int gain)
    {
        if (taskType < 2 || taskType > 4)
        {
            gameType.gameObject.active = false;
        }
        strBuilder.Remove(0, strBuilder.Length);
        strBuilder.Append(gain).Append('/').Append(requirement);
        gainAndRequire.text = strBuilder.ToString();
        checkCompletes(requirement, gain);
    }
}
