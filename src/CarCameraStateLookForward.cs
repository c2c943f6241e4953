/*
 * Chase camera: each frame it eases the camera's yaw toward the car's yaw plus yawAngle, and its
 * height toward car height plus height. It then places the camera distance behind the car along
 * the eased heading and aims it at a point above the car.
 */
using UnityEngine;

// 相机状态正常追赶
public class CarCameraStateLookForward : CarCameraState
{
    const float MaxTime = 2.5f;
    const float MaxSlowTime = 2f; // 震动变速

    public CarCameraStateLookForward()
    {
    }

    public override void excute(CarCameras carCameras)
    {
        // 使用yaw后视角会跟着yaw转动
        float currentYawAngle = targetTransform.eulerAngles.y + carCameras.yawAngle;
        float currentRotationAngle = cameraTransform.eulerAngles.y;
        float currentHeight = targetTransform.position.y + carCameras.height;
        float currentHeightDamping = cameraTransform.position.y;

        float deltaTime = Time.deltaTime;

        // LerpAngle takes the shorter way around 360°. With rotationDamping 3 and dt 0.02, it
        // closes 4.2% of the gap per frame.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, currentYawAngle, carCameras.rotationDamping * deltaTime * 0.7f);
        currentHeightDamping = Mathf.Lerp(currentHeightDamping, currentHeight, carCameras.heightDamping * deltaTime);

        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        cameraTransform.position = targetTransform.position;
        cameraTransform.position -= currentRotation * Vector3.forward * carCameras.distance;
        // Horizontal position follows the car immediately, while height keeps the damped value and
        // so lags behind.
        cameraTransform.position = new Vector3(cameraTransform.position.x,
            currentHeightDamping,
            cameraTransform.position.z);
        // pitchAngle is added to the aim point's y as a world-space height, raising where the
        // camera looks.
        cameraTransform.LookAt(new Vector3(targetTransform.position.x,
            targetTransform.position.y + carCameras.height + carCameras.pitchAngle,
            targetTransform.position.z));
    }

    public override void enter(CarCameras carCameras)
    {
        base.enter(carCameras);
    }
}
