/*
 * Drives the minimap. Start picks per-scene scale, offset and rotation values from five-entry
 * tables indexed by the scene index, so that index must be 0 to 4. Update waits until the AI-car
 * setup reports the expected number of cars, reverses that list so entry 0 is the player, and
 * shows one tag per car. After that, each frame it slides the map image under the fixed player tag
 * and places the other tags relative to the player. In death mode it also tracks each car's fight
 * data, hides tags of cars with no life left and feeds the player's data to the blood display.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MapController : MonoBehaviour
{
    public GameObject scene;
    public AICarsSetup carsSetup;
    private List<Transform> mAllCars = null;
    private List<GameCarFightData> mAllGameCarFightDatas = null;

    public static readonly Vector2[] UI_GAME_MAP_REALSIZE = new Vector2[]{new Vector2(164, 172), new Vector2(184, 180), new Vector2(175, 175), new Vector2(162, 169), new Vector2(197, 192)};//加载地图图片的大小
    public static Vector2 mapScale;
    public static readonly Vector2[] UI_MAP_ADJUST = new Vector2[]{new Vector2(-60, -10), new Vector2(10, -15), new Vector2(-30, -30), new Vector2(33, -5), new Vector2(-20, -70)};//调整g中心点的大小
    /// <summary>
    /// The second entry is negative, which mirrors both axes for that scene.
    /// </summary>
    public static readonly Vector2[] UI_MAP_SCALE = new Vector2[]{new Vector2(0.9f, 0.9f), new Vector2(-0.7f, -0.7f), new Vector2(1f, 1f), new Vector2(1.1f, 1f), new Vector2(0.85f, 0.85f)};//比例系数
    public static readonly float[] UI_ADJUSTANGLE = new float[]{190, 0, 190, 190, 190};
    public static readonly float[] UI_ADJUSTFACTOR = new float[]{-1, -1, -1, -1, -1};
    public Transform[] allCarTags;//小地图中所有车辆tag，代表车辆的不同，数量代表车辆数量。
    private GameObject[] allCarTagObjects;
    public Transform carDirection;//玩家的方向指示
    public UISprite mapImage;//地图图片
    private bool finishInit = false;

    Transform playerCar;
    Transform sceneTransform;
    Transform UIMap;
    Vector2 mAdjust;
    Vector3 mUIPlayerPosition;
    Vector3 mPlayerPosition;
    float mAdjustAngle;
    float mAdjustFactor;
    int mModeIndex;

    public GameObject BG;
    public UIDriverBlood driverBlood;

    void Start()
    {
        int index = GlobalManager.getUnitySceneIndex();
        mModeIndex = GlobalManager.getModeIndex();
        mapScale = UI_MAP_SCALE[index];
        mAdjust = UI_MAP_ADJUST[index];
        mAdjustAngle = UI_ADJUSTANGLE[index];
        mAdjustFactor = UI_ADJUSTFACTOR[index];
        mapImage.spriteName = UIUtils.GetMapImage(index);
        UIMap = mapImage.transform;
        sceneTransform = scene.transform;
        // Outside death mode the blood display is destroyed and nulled, so every later null check
        // skips it.
        if (mModeIndex == Mode.Mode_Death)
        {
            mAllGameCarFightDatas = new List<GameCarFightData>();
        }
        else
        {
            Destroy(driverBlood.gameObject);
            driverBlood = null;
        }

        // The tag GameObjects are cached so the per-frame death check can read and change their
        // active state.
        allCarTagObjects = new GameObject[allCarTags.Length];
        for (int i = 0; i != allCarTags.Length; i++)
        {
            allCarTagObjects[i] = allCarTags[i].gameObject;
        }
    }

    public void SetEnable()
    {
        carDirection.gameObject.active = true;
        mapImage.gameObject.active = true;
        if (driverBlood != null)
        {
            driverBlood.gameObject.SetActiveRecursively(true);
        }
        BG.active = true;
    }

    public void SetDisEnable()
    {
        // Hides every tag, including tags of cars still in play. SetEnable does not reactivate
        // them.
        for (int i = 0; i != allCarTags.Length; i++)
		{
            allCarTags[i].gameObject.active = false;
        }
        carDirection.gameObject.active = false;
        mapImage.gameObject.active = false;
        if (driverBlood != null)
        {
            driverBlood.gameObject.SetActiveRecursively(false);
        }
        BG.active = false;
    }

    void Update()
    {
        if (!finishInit)
        {
            // Setup is retried each frame until the AI-car list reaches the maximum AI count plus
            // one; only then is finishInit set.
            if (mAllCars == null || mAllCars.Count == 0)
            {
                if (mAllCars == null)
                {
                    mAllCars = new List<Transform>();
                }
                List<GameObject> allAI = carsSetup.getAllAICars();
                int aiMax = GlobalManager.getMaxAICarNumber();
                if (aiMax + 1 == allAI.Count)
                {
                    finishInit = true;
                    foreach (GameObject car in allAI)
                    {
                        mAllCars.Add(car.transform);
                        if (mAllGameCarFightDatas != null)
                        {
                            mAllGameCarFightDatas.Add(car.GetComponent<GameCarFightData>());
                        }
                    }

                    // After the reverse, index 0 of both lists is taken as the player's car. The
                    // two lists stay aligned because both are filled in the same loop and reversed
                    // together.
                    mAllCars.Reverse();
                    if (mAllGameCarFightDatas != null)
                    {
                        mAllGameCarFightDatas.Reverse();
                        if (driverBlood != null)
                        {
                            driverBlood.SetPlayerCarFightData(mAllGameCarFightDatas[0]);
                        }
                    }

                    playerCar = mAllCars[0];

                    int arrayLen = allCarTags.Length;
                    int allCarNum = mAllCars.Count;
                    // allCarTags must have at least as many entries as there are cars, because
                    // tags are indexed by car in the loop below. Extra tags are hidden.
                    for (int i = 0; i < arrayLen; i++)
                    {
                        if (i >= allCarNum)
                        {
                            allCarTags[i].gameObject.active = false;
                        }
                        else
                        {
                            allCarTags[i].gameObject.active = true;
                        }
                    }
                }
            }
        }
        else
        {
            int allCarNum = mAllCars.Count;

            mUIPlayerPosition = allCarTags[0].localPosition;
            mPlayerPosition = playerCar.position;
            Vector3 relative = sceneTransform.InverseTransformPoint(mPlayerPosition);
            Vector2 adjust;
            // Scene x maps to map x and scene z maps to map y. Example: scale (0.9, 0.9), offset
            // (-60, -10) and the player at scene-local (100, y, 50) give an adjust of (30, 35),
            // added to the player tag's position.
            adjust.x = relative.x * mapScale.x + mAdjust.x;
            adjust.y = relative.z * mapScale.y + mAdjust.y;
            Vector3 ui = new Vector3(0, 0, 0);
            // Example: factor -1, angle 190 and a player yaw of 90 rotate the arrow to 100 degrees
            // about z.
            carDirection.rotation = Quaternion.Euler(0, 0, mAdjustFactor * playerCar.eulerAngles.y + mAdjustAngle);//方位标签旋转
            ui.x = mUIPlayerPosition.x + adjust.x;
            ui.y = mUIPlayerPosition.y + adjust.y;

            bool isDuelMode = mModeIndex == Mode.Mode_Death;

            int i;
            // Index 0 is the player, whose tag stays fixed while the map moves beneath it.
            for (i = 1; i != allCarNum; i++)
            {
                if (isDuelMode)
                {
                    // In death mode a car with life at or below zero has its tag hidden and no
                    // longer moved.
                    if (mAllGameCarFightDatas[i].life <= 0)
                    {
                        if (allCarTagObjects[i].active)
                        {
                            allCarTagObjects[i].SetActiveRecursively(false);
                        }
                    }
                    else
                    {
                        allCarTags[i].localPosition = CaculateUIPosition(mAllCars[i], 0, 0);
                    }
                }
                else
                {
                    allCarTags[i].localPosition = CaculateUIPosition(mAllCars[i], 0, 0);
                }
            }
            UIMap.localPosition = ui;///放在这里是因为地图比方向标签大，如果不先写会跳动
        }
    }

    //通常操控移动时，经常会调用Transform.TransformPoint将相对位移转化为绝对坐标，但是Transform.TransformPoint计算结果是考虑了Transform的全部参数的（即position、rotation和localScale三个属性），目的是将local-space（Transform自身的参数状态）的坐标点转化为world-space（世界空间参数状态）的坐标。
    //Transform.InverseTransformPoint的算法正好相反，它计算的结果是：将世界空间的坐标点位移值，转化成任意节点的相对空间的坐标点值。
    public Vector3 CaculateUIPosition(Transform trsInScene, float adjustX, float adjustY)
    {
        // Places a car relative to the player tag: their scene-local difference is scaled, with z
        // becoming UI y, then negated to match the map image's opposite motion. Example: car (110,
        // _, 40), player (100, _, 50), scale 0.9 give (9, -9), returned as the player tag position
        // plus (-9, 9).
        Vector3 result = new Vector3(0, 0, 0);
        Vector3 sceneRelative = sceneTransform.InverseTransformPoint(trsInScene.position);
        Vector3 playerRelative = sceneTransform.InverseTransformPoint(mPlayerPosition);
        Vector3 relative = sceneRelative - playerRelative;
        result.x = relative.x * mapScale.x;
        result.y = relative.z * mapScale.y;
        return -result + mUIPlayerPosition;
    }

    /// <summary>
    /// Same mapping as the Transform overload, for a raw scene position; mPlayerPosition must
    /// already have been set by Update.
    /// </summary>
    public Vector3 CaculateUIPosition(Vector3 positionInScene)
    {
        Vector3 result = new Vector3(0, 0, 0);
        Vector3 sceneRelative = sceneTransform.InverseTransformPoint(positionInScene);
        Vector3 playerRelative = sceneTransform.InverseTransformPoint(mPlayerPosition);
        Vector3 relative = sceneRelative - playerRelative;
        result.x = relative.x * mapScale.x;
        result.y = relative.z * mapScale.y;
        return -result + mUIPlayerPosition;
    }
}
