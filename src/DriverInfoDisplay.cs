/*
 * Keeps a world-space label above a followed object, turned to match the scene camera. Start finds
 * the camera tagged MainCamera and the UI camera. Update copies the followed position, lifts it by
 * mOffsetY and orients the label. SetVisible and SetInVisible show or hide the label by scaling it
 * to 1 or 0. SetFollowingObject must be called before the first Update.
 */
using UnityEngine;

public class DriverInfoDisplay : MonoBehaviour
{
    public float mOffsetY = 2;

    private Transform mFollowingObject;
    private Camera m3DCamera;
    private Camera m2DCamera;
    private Transform mSceneCameraTransform;
    private Transform mUICameraTransform;
    private float mCameraNear = 5f;
    private float mCameraFar = 80f;
    private Transform mTransform;
    private float mNFD;
    /// <summary>
    /// Set in OnDestroy so that SetInVisible leaves the transform alone once the object is being
    /// destroyed.
    /// </summary>
    private bool mDestroyed;
    private float mFactor = 0.9f;
    private bool mVisible = true;

    public void SetVisible()
    {
        mVisible = true;
        SetLabelScale(1f);
    }

    public void SetOffsetY(float offset)
    {
        mOffsetY = offset;
    }

    public float GetOffsetY()
    {
        return mOffsetY;
    }

    void OnDestroy()
    {
        mDestroyed = true;
    }

    public void SetInVisible()
    {
        if (mDestroyed)
        {
            return;
        }
        mVisible = false;
        SetLabelScale(0f);
    }

    public void SetFollowingObject(Transform trs)
    {
        mFollowingObject = trs;
    }

    private void SetLabelScale(float scale)
    {
        mTransform.localScale = new Vector3(scale, scale, scale);
    }

    void Start()
    {
        mTransform = transform;
        GameObject cameraObject = GameObject.FindWithTag("MainCamera");
        m3DCamera = cameraObject.GetComponent<Camera>();
        mSceneCameraTransform = m3DCamera.transform;
        GameObject ui = GameObject.Find("UI");
        m2DCamera = ui.transform.FindChild("Camera").GetComponent<Camera>();
        mUICameraTransform = m2DCamera.transform;
        mNFD = mCameraFar - mCameraNear;
    }

	
	void Update ()
    {
        mTransform.position = mFollowingObject.position;
        mTransform.position += new Vector3(0, mOffsetY, 0);
        Vector3 up = mSceneCameraTransform.rotation * Vector3.up;
        // The label first looks toward the camera's back direction, then turns 180 degrees about
        // its own up axis. This leaves it facing the same way as the camera, with the camera's up
        // as its up, so the text reads upright.
        mTransform.LookAt(mTransform.position + mSceneCameraTransform.rotation * Vector3.back, up);
        mTransform.Rotate(Vector3.up * 180);
	}

    private Vector3 TransPos(Vector3 worldpos)
    {
        if(m3DCamera == null || m2DCamera == null)
            return Vector3.zero;

        Vector3 screenPos = m3DCamera.WorldToScreenPoint(worldpos);
        return m2DCamera.ScreenToWorldPoint(screenPos);
    }
}
