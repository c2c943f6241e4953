using UnityEngine;

// ExVisible
// 指定时间到后将当前物体disable

public class ExVisible : MonoBehaviour {

	private float mDuration;
	
	private float mTimer;

    public bool ignoreTimeScale = true;

	public void SetDuration(float duration) {
		mDuration = duration;
	}

	public void Begin() {
		mTimer = 0;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        mTimer += ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
		
		if(mTimer >= mDuration) {
            gameObject.SetActiveRecursively(false);
		}
	}
}
