using UnityEngine;

/// <summary>
/// Beside GuideKillCar: when the player destroys a car during the guide, it sends
/// Msg_GuideKillCarBegin, which ends the guide.
/// </summary>
public class GuideKillCarSlain : MonoBehaviour
{
    private SlainHandler mSlainHandler;

    void Start()
    {
        mSlainHandler = new SlainHandler();
    }

    void OnDestroy()
    {
        if (mSlainHandler != null)
        {
            mSlainHandler.remove();
        }
    }

    private class SlainHandler : MessageHandler
    {
        public override bool handle(Message message)
        {
            if (message.what == Message.Msg_UpdateSlainInfo && message.str1 == CarInfos.getPlayerDriverName())
            {
                Message begin = new Message();
                begin.what = Message.Msg_GuideKillCarBegin;
                MessageControllCentercs.getInstance().sendMessage(begin);
            }
            return false;
        }
    }
}
