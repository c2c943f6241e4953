/*
 * Orbits the garage camera around target. Dragging with the mouse while not over any UI collider
 * turns it. After 3.5 seconds without a drag, it drifts around on its own. Yaw x and pitch y are
 * approached with Slerp, the camera is placed at negDistance from the target in that rotation, and
 * the result is optionally smoothed again with Lerp. The spot light then follows the camera and
 * aims at the target. switchToProp and switchToMain only swap the offset that is used.
 */
using UnityEngine;

public class CarSelectSceneCameraCtl : MonoBehaviour {

	public Transform target;
	public float xSpeed = 100f;
    public float ySpeed = 100f;
    public float yWanderSpeed = 100f;
    public float yMinLimit = 1f;
    public float yMaxLimit = 30f;
    public float xMinLimit = -50f;
    public float xMaxLimit = 10f;
    public float maxDistance = 10f;
    public bool needDamping = true;
    private float damping = 5f;

	private float camereSpeed = 10;
	Vector3 negDistance = new Vector3(0,0 ,-5);
	Vector3 PropNegDistance = new Vector3(1.8f, 0, -7);
	Vector3 MainNegDistance = new Vector3(0 ,0 , -5);
	/// <summary>
	/// Target yaw and pitch in degrees. The transform eases toward them rather than jumping.
	/// </summary>
	public float x = 0f;
    public float y = 0f;


	const float maxStillTime = 3.5f;
    Quaternion mLast;

    private Transform myTransform;
    private float stillTime = 0;

    public Transform spotLight;
    const float switchCamereSpeed = 20f;

    const float normalCamereSpeed = 10f;

	
	void Start () {
		transform.rotation = Quaternion.Euler(0,0,0);
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;
        myTransform = transform;

        // Starts at the target itself. Later frames ease the camera out to the offset.
        myTransform.position = target.position;
    }

   

	void LateUpdate () {
        if (target)
        {
            // lastHit.collider is null when the last UI raycast hit no NGUI widget, so drags that
            // start on buttons don't turn the camera.
            if (UICamera.lastHit.collider == null &&
             Input.GetMouseButton(0))
            {
                // stillTime is zeroed at the end of this branch, so it is positive only on the
                // first held frame after idling. That frame's mouse delta is skipped, which avoids
                // a jump when a drag begins.
                if (stillTime <= 0)
                {
                    float deltax =  Input.GetAxis("Mouse X") * xSpeed * 0.05f;
                    // Limits yaw to ±7 degrees per frame. For example, with xSpeed 100 an axis
                    // value of 2 gives 2 × 100 × 0.05 = 10, which is clamped to 7.
                    deltax = Mathf.Clamp(deltax, -7, 7);
                    x +=  deltax;
                    y -= Input.GetAxis("Mouse Y") * ySpeed * 0.05f;
                    y = ClampAngle(y, yMinLimit, yMaxLimit);
                }
                stillTime = 0;

            }
            else
            {
                stillTime += Time.deltaTime;

                if (stillTime >= maxStillTime)
                {
                    // With yWanderSpeed 100 the drift is 1 degree per frame, so its pace follows
                    // the frame rate.
                    x += yWanderSpeed * 0.01f;
                    x = ClampAngle(x);
                    camereSpeed = normalCamereSpeed;
                }
            }

            // Moves a fraction of the way to the target angles each frame. For example, at 0.02 s
            // and speed 10, it covers 20% of the remaining gap.
            Quaternion rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.Euler(y, x, 0), Time.deltaTime * camereSpeed);
            Vector3 position = target.position; 
            position += rotation * negDistance;

            // With damping, the already eased rotation and position are eased a second time at
            // deltaTime × 5.
            if (needDamping)
            {
                myTransform.rotation = Quaternion.Lerp(myTransform.rotation, rotation, Time.deltaTime * damping);
                myTransform.position = Vector3.Lerp(myTransform.position, position, Time.deltaTime * damping);
            }
            else
            {
                myTransform.rotation = rotation;
                myTransform.position = position;
            }
            updateSpotLightTrans();
        }
	}
	
	void updateSpotLightTrans()
	{
		spotLight.position = myTransform.position;
		spotLight.LookAt(target);
	}
	
	public void switchToProp(){
		negDistance = PropNegDistance;
	}
	
	public void switchToMain(){
		negDistance = MainNegDistance;
	}
	
	/// <summary>
	/// Wraps by 360 only once, then clamps. For example, 370 becomes 10, which lies within 1 to 30.
	/// </summary>
	static float ClampAngle (float angle,float min,float max) {
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}

    /// <summary>
    /// The same single wrap without a range. It stops the drifting yaw from growing past ±360 as it
    /// circles.
    /// </summary>
    static float ClampAngle(float angle)
    {
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return angle;
    }
}
