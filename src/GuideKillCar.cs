/*
 * Runs the guide overlay that teaches destroying a car. It fades in, raises the on-screen controls
 * to guide depth, hides the object tagged UIDriverBlood and attaches a bobbing marker to the first
 * AI car. The first call to process greys out the left, right and down controls and raises CtlUp.
 * A Msg_GuideKillCarBegin message makes the nested handler call StartDestroySelf. That restores
 * the controls, shows a closing line, stops the player car, fades out, broadcasts
 * Msg_GuideKillCarFinish and destroys the overlay.
 */
using UnityEngine;
using System.Collections;

public class GuideKillCar : UIMsgProcessor
{
	/// <summary>
	/// Full alpha of the dark background, used by both fade directions.
	/// </summary>
	private const float BGAlpha = 0.5411765f;
	
	public GameObject info;
	public GameObject BG;
	public GameObject circle;
	
	public GameObject leftRight;
	public GameObject power;
	public GameObject slowDown;
	
	public GameObject crashCar;
	
	public NGUI3DWidget targetTag;
	
	/// <summary>
	/// Guide depth draws a control above widgets at normal depth; the normal depth puts it back.
	/// </summary>
	private const int ControllerNormalDepth = 3;
	private const int ControllerGuideDepth = 7;
	
	private int mStep = 1;
	
	/// <summary>
	/// mTimer cycles over mTime2 seconds to bob the marker. mTime1 is where it turns around, and
	/// OffsetY is the unit height.
	/// </summary>
	private const float mTime1 = 1;
	private const float mTime2 = 2;
	private const float OffsetY = 1;
	private float mTimer;
	
	private EXTweenAlpha mEXTweenAlpha;
	
	private KillCarMessageHandler mKillCarMessageHandler;
	/// <summary>
	/// Makes repeated begin messages run the closing sequence only once.
	/// </summary>
	private bool mHandlerMsg;
	
	private GameObject mCarName;
	
	private void Start()
	{
		mEXTweenAlpha = gameObject.AddComponent<EXTweenAlpha>();
		mEXTweenAlpha.SetDuration(0.3f);
		mEXTweenAlpha.from = 0;
		mEXTweenAlpha.to = 1;
		mEXTweenAlpha.Begin();
		
		// The marker stays hidden until the first process call shows it.
		targetTag.gameObject.active = false;
		
		crashCar.SetActiveRecursively(false);
		SetUIWidgetDepth("CtlLeftSprite", ControllerGuideDepth);
		SetUIWidgetDepth("CtlRightSprite", ControllerGuideDepth);
		SetUIWidgetDepth("CtlDownSprite", ControllerGuideDepth);
		SetUIWidgetDepth("CtlUpSprite", ControllerGuideDepth);
		
		mKillCarMessageHandler = new KillCarMessageHandler{guideKillCar = this};
		
		//cache the Car's transform here.
		Transform mTarget = GameObject.Find("AICars").GetComponent<AICarsSetup>().getAllAICars()[0].transform;
		// Hidden while the guide runs; the lookup by tag may find nothing, hence the null check.
		mCarName = GameObject.FindWithTag("UIDriverBlood");
		if(mCarName != null)
		{
			mCarName.SetActiveRecursively(false);
		}
		
		targetTag.SetFollowingObject(mTarget);
		
		circle.SetActiveRecursively(false);
	}
	
	private void OnDestroy()
	{
		if(mKillCarMessageHandler != null)
		{
			mKillCarMessageHandler.remove();
		}
	}
	
	private void Update()
	{
		mTimer += Time.deltaTime;
		
		if(mTimer >= mTime1)
		{
			// The offset rises from 2 to 3 during the first second, then falls from 3 back to 2.
			// At mTimer 1.5 it is 1 + 1 + 0.5 = 2.5.
			targetTag.SetOffsetY(OffsetY + OffsetY + (mTime2 - mTimer) * OffsetY);
			if(mTimer >= mTime2)
			{
				// Resetting at 2 s restarts the cycle; the offset there is 2, the same as at 0, so
				// the bob has no jump.
				mTimer = 0;
			}
		}
		else
		{
			targetTag.SetOffsetY(OffsetY + mTimer + OffsetY);
		}
	}
	
	private static void SetUIWidgetDepth(string name, int depth)
	{
		// Controls are looked up by their scene object name on every call.
		GameObject.Find(name).GetComponent<UIWidget>().depth = depth;
	}
	
	private static void SetUIWidgetColor(string name, Color color)
	{
		GameObject.Find(name).GetComponent<UIWidget>().color = color;
	}
	
	private void PlayBGInfoVanish(float delay, float duration)
	{
		EXTweenAlpha mBG = MonoUtils.GetComponent<EXTweenAlpha>(BG, true);
		EXTweenAlpha mInfo = MonoUtils.GetComponent<EXTweenAlpha>(info, true);
		
		mBG.SetDuration(duration);
		mBG.SetDelay(delay);
		mBG.from = BGAlpha;
		mBG.to = 0;
		mBG.Begin();
		
		mInfo.SetDuration(duration);
		mInfo.SetDelay(delay);
		mInfo.from = 1;
		mInfo.to = 0;
		mInfo.Begin();
	}
	
	private void PlayBGInfoDisplay(float delay, float duration)
	{
		EXTweenAlpha mBG = MonoUtils.GetComponent<EXTweenAlpha>(BG, true);
		EXTweenAlpha mInfo = MonoUtils.GetComponent<EXTweenAlpha>(info, true);
		
		UIWidget mBGUIWidget = BG.GetComponent<UIWidget>();
		Color bgColor = mBGUIWidget.color;
		// Zeroing the background alpha first keeps it from showing at its old alpha while the
		// delayed tween waits.
		bgColor.a = 0;
		mBGUIWidget.color = bgColor;
		
		mBG.SetDuration(duration);
		mBG.SetDelay(delay);
		mBG.from = 0;
		mBG.to = GuideKillCar.BGAlpha;
		mBG.Begin();
		
		mInfo.SetDuration(duration);
		mInfo.SetDelay(delay);
		mInfo.from = 0;
		mInfo.to = 1;
		mInfo.Begin();
	}
	
	public override void process()
	{
		// Only the first call changes the UI; later calls just increment mStep.
		if(mStep == 1)
		{
			//The UI Display
			power.SetActiveRecursively(false);
			slowDown.SetActiveRecursively(false);
			leftRight.SetActiveRecursively(false);
			
			crashCar.SetActiveRecursively(true);
			
			SetUIWidgetColor("CtlLeftSprite", Color.gray);
			SetUIWidgetColor("CtlRightSprite", Color.gray);
			SetUIWidgetColor("CtlDownSprite", Color.gray);
			
			SetUIWidgetDepth("CtlLeftSprite", ControllerNormalDepth);
			SetUIWidgetDepth("CtlRightSprite", ControllerNormalDepth);
			SetUIWidgetDepth("CtlDownSprite", ControllerNormalDepth);
			SetUIWidgetDepth("CtlUp", ControllerGuideDepth);
			
			// The background fades out over 0.5 s after a 1 s delay, leaving the raised control,
			// the circle and the marker.
			EXTweenAlpha mBG = MonoUtils.GetComponent<EXTweenAlpha>(BG, true);
			mBG.SetDuration(0.5f);
			mBG.SetDelay(1f);
			mBG.from = GuideKillCar.BGAlpha;
			mBG.to = 0;
			mBG.Begin();
			
			circle.SetActiveRecursively(true);
			
			//enable the timer
			mTimer = 0;
			//enable the target
			targetTag.gameObject.active = true;
			AndroidUnityInteract.OnFlurry(FlurryMgr.FlurryType.guideCombat_V2, 1);
		}
		
		mStep++;
	}
	
	public void StartDestroySelf()
	{
		if(mHandlerMsg)
		{
			return;
		}
		
		mHandlerMsg = true;
		AndroidUnityInteract.OnFlurry(FlurryMgr.FlurryType.guideCombat_V2, 2);
		// The background and info fade back in over 0.2 s while the coroutine runs.
		PlayBGInfoDisplay(0f, 0.2f);
		StartCoroutine(DestroySelf());
	}
	
	private IEnumerator DestroySelf()
	{
		//UI Display
		SetUIWidgetDepth("CtlUp", ControllerNormalDepth);
		SetUIWidgetDepth("CtlDownSprite", ControllerNormalDepth);
		SetUIWidgetDepth("CtlUpSprite", ControllerNormalDepth);
		
		targetTag.gameObject.active = false;
		
		SetUIWidgetColor("CtlLeftSprite", Color.white);
		SetUIWidgetColor("CtlRightSprite", Color.white);
		SetUIWidgetColor("CtlDownSprite", Color.white);
		
		// GuideController stays true only for the 1.5 s + 0.3 s closing sequence.
		MobileCarController.GuideController = true;
		
		GameObject.Find("CarCollections").GetComponent<StartGame>().selectedCar.GetComponent<GameCarFightData>().StopCarImmediately();
		
		UILabel mUILabel = crashCar.GetComponent<UILabel>();
		// The crash label is reused for the closing line and raised to depth 10.
		mUILabel.text = "Good job,now you can enjoy this game!";
		mUILabel.depth = 10;
		
		yield return new WaitForSeconds(1.5f);
		
		float mDelay = 0.3f;
		
		// The fade-in tween is reused in reverse to fade the overlay out. The wait below matches
		// its 0.3 s, so Destroy runs after the fade.
		mEXTweenAlpha.SetDuration(mDelay);
		mEXTweenAlpha.SetDelay(0);
		mEXTweenAlpha.from = 1;
		mEXTweenAlpha.to = 0;
		mEXTweenAlpha.Begin();
		
		yield return new WaitForSeconds(mDelay);
		
		MobileCarController.GuideController = false;
		
		Message mMessage = new Message();
		// The finish message is sent before the overlay destroys itself.
		mMessage.what = Message.Msg_GuideKillCarFinish;
		MessageControllCentercs.getInstance().sendMessage(mMessage);
		
		Destroy(gameObject);
	}
	
	/// <summary>
	/// Acts only on Msg_GuideKillCarBegin and returns false for any other message.
	/// </summary>
	private class KillCarMessageHandler : MessageHandler
	{
		
		public GuideKillCar guideKillCar
		{
			get;
			set;
		}
		
		public override bool handle(Message message)
		{
			if(message.what == Message.Msg_GuideKillCarBegin)
			{
				guideKillCar.StartDestroySelf();
				return true;
			}
			return false;
		}
	}
}
