using UnityEngine;

/// <summary>
/// A level's scene number holds the arena in its tens and the arena's look in its units:
/// 21 is arena 2, display 1.
/// </summary>
public class Scene
{
    private const int PatrolPointNumber = 8;

    // Radius of each arena's patrol loop, about a third of its map size (MapController).
    private static readonly float[] PatrolRadius = new float[] { 55f, 60f, 58f, 54f, 65f };

    public static int TransforUnityScene(int gameSceneIndex)
    {
        return gameSceneIndex / 10;
    }

    public static int SceneDisplayIndex(int gameSceneIndex)
    {
        return gameSceneIndex % 10;
    }

    /// <summary>
    /// A closed loop of points around the arena's middle, driven counter-clockwise; each arena has
    /// one, path 0.
    /// </summary>
    public static Vector3[] getScenePatrol(int unityScene, int path)
    {
        float radius = PatrolRadius[unityScene];
        Vector3[] points = new Vector3[PatrolPointNumber];
        for (int i = 0; i != PatrolPointNumber; i++)
        {
            float angle = i * Mathf.PI * 2 / PatrolPointNumber;
            points[i] = new Vector3(Mathf.Cos(angle) * radius, 0, Mathf.Sin(angle) * radius);
        }
        return points;
    }
}
