/*
 * Makes a UI widget follow a 3D object. Each frame a point above the object is projected through
 * the scene camera to the screen, then back through the UI camera, with the widget turned to face
 * the UI camera. The widget shrinks linearly with camera distance. SetInVisible forces scale 0
 * until SetVisible is called. Start must run first to cache the transforms and cameras, and
 * SetFollowingObject must be called before the first Update.
 */
using UnityEngine;

public class NGUI3DWidget : MonoBehaviour
{
    [HideInInspector] private Transform mFollowingObject;
    [HideInInspector] private Camera m3DCamera;
    [HideInInspector] private Camera m2DCamera;
    [HideInInspector] private Transform mSceneCameraTransform;
    [HideInInspector] private Transform mUICameraTransform;
    [HideInInspector] private Transform mTransform;
    [HideInInspector] private float mNFD; //nfd=cfr-cnr
    [HideInInspector] private bool mDestroyed;
    public float mOffsetY = 2f;
    private float mCameraNear = 5f;//起点
    private float mCameraFar = 80f;//终点
    private float mFactor = 0.9f;//大小因子
    private bool mVisible = true;
    public void SetVisible()
    {
        mVisible = true;
    }

    public void SetOffsetY(float offset)
    {
        mOffsetY = offset;
    }

    void OnDestroy()
    {
        mDestroyed = true;
    }

    public void SetInVisible()
    {
        // Returns early once the object has been destroyed, before its transform is touched.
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
    #region unity functions

    void Start()
    {
        mTransform = transform;
        m3DCamera = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
        mSceneCameraTransform = m3DCamera.transform;
        m2DCamera = GameObject.Find("UI").transform.FindChild("Camera").GetComponent<Camera>();
        mUICameraTransform = m2DCamera.transform;
        // With near 5 and far 80 this range is 75.
        mNFD = mCameraFar - mCameraNear;
    }

    void Update()
    {
        Vector3 pos = TransPos(mFollowingObject.position + new Vector3(0f, mOffsetY, 0f));
        mTransform.position = new Vector3(pos.x, pos.y, 0);
        mTransform.rotation = mUICameraTransform.rotation;

        float dis = (mFollowingObject.position - mSceneCameraTransform.position).magnitude;// 相机与目标间的距离
        if (dis <= mCameraNear)
        {//当距离小于相机起点，则取起点距离
            dis = mCameraNear;
        }
        // Example: a distance of 42.5 gives (80 - 42.5) / 75 = 0.5, times 0.9 = 0.45. Distances up
        // to 5 give 0.9, and 80 or more give 0.
        float scale = Mathf.Clamp((mCameraFar - dis) / mNFD, 0, 1) * mFactor;//scale===1-0.9      dis==距离      最小==nearNum    最大值==farNum      nfd==farNum-nearNum
        SetLabelScale(mVisible ? scale : 0f);//设置scale值
    }

    private Vector3 TransPos(Vector3 worldpos) //转换坐标点
    {
        // Without both cameras the widget is placed at the origin.
        if (m3DCamera == null || m2DCamera == null)
        {
            return Vector3.zero;
        }
        Vector3 screenPos = m3DCamera.WorldToScreenPoint(worldpos);//世界->屏幕
        Vector3 nguiPos = m2DCamera.ScreenToWorldPoint(screenPos);//屏幕->NGUI屏幕

        return nguiPos;
    }

    #endregion
}
