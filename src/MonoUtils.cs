/*
 * Static helpers for Unity objects: finding the nearest ancestor with a rigidbody, reading a car's
 * driver name, setting a layer on a whole hierarchy, creating tagged empty objects, setting a
 * cubemap shader flag by screen size, and getting or adding a component.
 */
using System.Xml.Serialization;
using UnityEngine;

public class MonoUtils
{
    /// <summary>
    /// Checks the object itself first, then each parent in turn, and returns null once it passes
    /// the root without finding a rigidbody.
    /// </summary>
    public static GameObject fetchRigidbodyObjectFromParent(GameObject child)
    {
        while (child.rigidbody == null)
        {
            Transform parent = child.transform.parent;
            if (parent == null)
            {
                return null;
            }
            child = parent.gameObject;
        }
        return child;
    }

    /// <summary>
    /// Returns null when the car is null or has no GameCarFightData; otherwise the name is looked
    /// up by the car's driverNo.
    /// </summary>
    public static string getCarName(GameObject car)
    {
        string name = null;
        if (car != null)
        {
            GameCarFightData data = car.GetComponent<GameCarFightData>();
            if (data != null)
            {
                name = CarInfos.getAICarDriverName(data.driverNo);
            }
        }
        return name;
    }

    /// <summary>
    /// Sets the object's own layer first, then recurses into every child, so the whole subtree gets
    /// the layer.
    /// </summary>
    public static void setLayerRecursively(GameObject obj, int layer)
    {
        obj.layer = layer;
        int childCount = obj.transform.childCount;
        if (childCount > 0)
        {
            for (int i = 0; i != childCount; ++i)
            {
                setLayerRecursively(obj.transform.GetChild(i).gameObject, layer);
            }
        }
    }

    public static GameObject CreateEmptyGameObject(string name, string tag, int layer)
    {
        GameObject newObject = new GameObject();
        newObject.name = name;
        newObject.tag = tag;
        newObject.layer = layer;
        return newObject;
    }

    public static void SetRendererCubemap(GameObject dynamicObject)
    {
        MeshRenderer[] meshRenderers = dynamicObject.GetComponentsInChildren<MeshRenderer>();
        if (meshRenderers != null)
        {
            foreach (MeshRenderer meshRenderer in meshRenderers)
            {
                // Writes to sharedMaterial, so the change reaches every renderer that uses that
                // material.
                meshRenderer.sharedMaterial.SetFloat("_EnableCubemap", GetEnbaleCubemapValue());
            }
        }
    }

    private static float GetEnbaleCubemapValue()
    {
        int enableCubeMapValue = 0;
        if (GlobalManager.isSmallScreenDevice())
        {
            enableCubeMapValue = 0;
        }
        else
        {
            enableCubeMapValue = 1;
        }
        return enableCubeMapValue;
    }

    /// <summary>
    /// With create false this is only a lookup and may return null.
    /// </summary>
    public static T GetComponent<T>(GameObject obj, bool create) where T:MonoBehaviour
    {
        T component = obj.GetComponent<T>();
        if (create && component == null)
        {
            component = obj.AddComponent<T>();
        }
        return component;
    }
}    
