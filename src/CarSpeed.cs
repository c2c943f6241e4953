/*
 * Shows the speed of a car's rigidbody in km/h on this object's UILabel, refreshed every 0.1
 * seconds. Until a rigidbody is found, each refresh asks the StartGame on the CarCollections
 * object for its selectedCar.
 */
using UnityEngine;

public class CarSpeed : MonoBehaviour {

	Rigidbody mRigidbody;
	UILabel mUILabel;
	
	float mTimer = 0;
	float mTime = 0.1f;

	public void setCar(GameObject car){
		if( car ){
			mRigidbody = car.rigidbody;
		}
	}
	
	void Start () {
		mUILabel = GetComponent<UILabel>();
	}
	
	void Update () {
		mTimer += Time.deltaTime;
		if(mTimer >= mTime){
			mTimer = 0;
			
			if( mRigidbody != null ){
				//m/s	velocity 为m/s rigidbody计算出来的速度读数单位
				//km/h	乘以 3.6 与速度单位进行转换
				float speedm = mRigidbody.velocity.magnitude;
				// For example, 12.5 m/s × 3.6 gives 45 km/h.
				float speed = speedm * 3.6f;
				
				mUILabel.text = TelraLia.StringUtils.GetCachedString(Mathf.RoundToInt(speed));
			}else{
				GameObject root = GameObject.Find("CarCollections");
				setCar(root.GetComponent<StartGame>().selectedCar);
			}
		}
	}
}
