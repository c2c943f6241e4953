using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Brings back the match's cars thrown out of the arena (under its ground or far past its edge):
/// such a car is stopped and put at its respawn pose.
/// </summary>
public class ObjectThrowScene : MonoBehaviour
{
    private const float LowestY = -10.0f;
    private const float FarthestDistanceSqr = 120.0f * 120.0f;

    private List<Transform> mCars;

    public void SetCars(List<Transform> cars)
    {
        mCars = cars;
    }

    void Update()
    {
        foreach (Transform car in mCars)
        {
            Vector3 position = car.position;
            if (position.y < LowestY || position.x * position.x + position.z * position.z > FarthestDistanceSqr)
            {
                GameCarFightData data = car.GetComponent<GameCarFightData>();
                data.StopCarImmediately();
                data.setPRToOriginalPR();
            }
        }
    }
}
