/*
 * Base for camera states: holds the camera and target transforms plus a view-change timer that
 * subclasses poll while running.
 */
using UnityEngine;

// 相机状态抽象
public abstract class CarCameraState
{
    const float changeViewTime = 0.4f;
    const float MaxSlowTime = 0.2f; // 震动变速
    const float timeScale = 0.4f; // 变速比列

    Transform mCameraTransform; // 相机位置
    Transform mTargetTransform; // 目标位置
    float changeViewTimer = 0;
    private bool changeViewFinish = true;

    public Transform cameraTransform
    {
        get { return mCameraTransform; }
        set { mCameraTransform = value; }
    }

    public Transform targetTransform
    {
        get { return mTargetTransform; }
        set { mTargetTransform = value; }
    }

    public void changeView()
    {
        changeViewTimer = 0;
        changeViewFinish = false;
    }

    public bool checkChangeViewFinish()
    {
        // The timer advances only when this is called, so it must be polled once per frame. It
        // returns true once 0.4 s have accumulated.
        if (!changeViewFinish)
        {
            changeViewTimer += Time.deltaTime;
            changeViewFinish = changeViewTimer >= changeViewTime;
        }
        return changeViewFinish;
    }

    public virtual void enter(CarCameras carCameras)
    {
        // Entering a state cancels any pending view change.
        changeViewFinish = true;
        changeViewTimer = 0;
    }

    public abstract void excute(CarCameras carCameras);

    public virtual void exit(CarCameras carCameras)
    {
    }
}
