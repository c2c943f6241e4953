using UnityEngine;

/// <summary>
/// Places the scene's weapon items: one at each generation point (its AutoGeneration children),
/// of a random kind. A point whose item was taken gets a new one after RefillTime, but only while
/// no car is within SceneWeaponClosestDistanceSqr of it, so an item never appears under a car.
/// </summary>
public class DynamicObjectGenerator : MonoBehaviour
{
    private const float RefillTime = 5.0f;

    public AICarsSetup carsSetup;

    private Transform[] mPoints;
    private GameObject[] mItems;
    private float[] mTimers;

    void Start()
    {
        AutoGeneration[] points = GetComponentsInChildren<AutoGeneration>();
        mPoints = new Transform[points.Length];
        for (int i = 0; i != points.Length; i++)
        {
            mPoints[i] = points[i].transform;
        }
        mItems = new GameObject[mPoints.Length];
        mTimers = new float[mPoints.Length];
        for (int i = 0; i != mTimers.Length; i++)
        {
            mTimers[i] = RefillTime;
        }
    }

    void Update()
    {
        float deltaTime = Time.deltaTime;
        for (int i = 0; i != mPoints.Length; i++)
        {
            if (mItems[i] != null && mItems[i].active)
            {
                continue;
            }
            mTimers[i] += deltaTime;
            if (mTimers[i] >= RefillTime && !IsCarNear(mPoints[i].position))
            {
                mTimers[i] = 0.0f;
                if (mItems[i] != null)
                {
                    Destroy(mItems[i]);
                }
                mItems[i] = Instantiate(GetRandomItem(), mPoints[i].position, mPoints[i].rotation) as GameObject;
            }
        }
    }

    private bool IsCarNear(Vector3 position)
    {
        foreach (GameObject car in carsSetup.getAllAICars())
        {
            Vector3 carPosition = car.transform.position;
            if (RalbeNix.DistanceSquare(carPosition.x, carPosition.z, position.x, position.z) < DocumentData.SceneWeaponClosestDistanceSqr)
            {
                return true;
            }
        }
        return false;
    }

    private static GameObject GetRandomItem()
    {
        // No straight rocket: Weapons.arm equips nothing for it.
        switch (RalbeNix.random(0, 5))
        {
            case 0:
                return PrefabSources.GetSceneWeaponNo2();
            case 1:
                return PrefabSources.GetSceneWeaponBomb();
            case 2:
                return PrefabSources.GetSceneWeaponTrackRocket();
            case 3:
                return PrefabSources.GetSceneWeaponInvincible();
            default:
                return PrefabSources.GetSceneWeaponExplosionSelf();
        }
    }
}
