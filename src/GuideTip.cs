using UnityEngine;

/// <summary>
/// The guide of a first kingdom, race or duel match: a tip that ends the guide when tapped
/// (GuideInGame), as the kill-car guide does when its car is destroyed.
/// </summary>
public class GuideTip : UIMsgProcessor
{
    public override void process()
    {
        Message message = new Message();
        message.what = Message.Msg_GuideKillCarFinish;
        MessageControllCentercs.getInstance().sendMessage(message);
        Destroy(gameObject);
    }
}
