/*
 * Shakes the camera by shifting its viewport rect sideways in discrete steps at a fixed rate,
 * flipping direction every second step. The offset grows through the shake, then the viewport
 * snaps back to full screen.
 */
using UnityEngine;

// 相机抖动
public class CarCameraShake : MonoBehaviour
{
    const float BaseShakeDelta = 0.2f;

    bool mIsShakeCamera = false;
    float fps = 0; // 帧率
    float shakeTime = 0; // 计时器
    float shakeLevel = 3; // 震动等级
    float setShakeTime = BaseShakeDelta; // 震动时间
    float shakeFps = 45; // 震动帧率
    float shakeDelta = 0.05f; // 震动偏移量
    float frameTime = 0.03f;
    Camera selfCamera;
    MessageHandler mDrasticCollisionHandler;

    int count = 0;
    int sig = 1; // 震动方向标识

    void Awake()
    {
        selfCamera = GetComponent<Camera>();
    }

    void Start()
    {
        shakeTime = setShakeTime; // 初始化计时器
        fps = shakeFps; // 初始化帧率
        frameTime = 0.03f;
        // Shake replaces this, so the value here is never used for shaking.
        shakeDelta = 0.005f;
        mDrasticCollisionHandler = new DrasticCollisionHandler(this);
    }

    void OnDestroy()
    {
        if (mDrasticCollisionHandler != null)
        {
            mDrasticCollisionHandler.remove();
        }
    }

    void Update()
    {
        if (mIsShakeCamera && shakeTime > 0)
        {
            shakeTime -= Time.deltaTime;
            if (shakeTime <= 0)
            {
                // 停止震动
                selfCamera.rect = new Rect(0, 0, 1f, 1f);//摄像机当前矩阵位置设置为初始点。
                mIsShakeCamera = false;
                // Resets the timer so the next Shake runs the full 0.2 s. Calling Shake mid-shake
                // changes only strength, not remaining time.
                shakeTime = setShakeTime;
                fps = shakeFps;
                frameTime = 0.03f;
            }
            else
            {
                frameTime += Time.deltaTime;

                // frameTime starts at 0.03, above 1/45 ≈ 0.022, so the first shaking frame steps
                // at once.
                if (frameTime > 1.0 / fps)
                {
                    frameTime = 0;
                    count++;
                    if (count == 2)
                    {
                        count = 0;
                        sig = -sig;
                    }
                    // The offset is elapsed/total × shakeDelta: halfway through with shakeDelta
                    // 0.1, it is ±0.05 of screen width.
                    selfCamera.rect = new Rect(sig * (setShakeTime - shakeTime) / setShakeTime * shakeDelta, 0, 1f, 1f);//让摄像机的矩阵左右交替偏移，固定帧率画面卡顿效果。
                }
            }
        }
    }

    public void Shake(float vel)
    {
        // Speed maps linearly to strength: vel 50 gives 0.1, and vel 100 or more caps at 0.2.
        shakeDelta = BaseShakeDelta * Mathf.Clamp(vel * 0.01f, 0, 1f);
        mIsShakeCamera = true;
    }
}
