// Stands in for NGUI 3's NGUITools: helpers to add, activate and destroy UI objects.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
    public static void SetActive(GameObject go, bool state)
    {
        if (go != null)
        {
            go.SetActive(state);
        }
    }

    /// <summary>
    /// A copy of prefab under parent, with the prefab's name, at the parent's origin, unrotated,
    /// unscaled, on the parent's layer.
    /// </summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab) as GameObject;
        go.name = prefab.name;
        if (parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    /// <summary>
    /// A box collider (added if missing) fitted around the object's widgets.
    /// </summary>
    public static BoxCollider AddWidgetCollider(GameObject go)
    {
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box == null)
        {
            box = go.AddComponent<BoxCollider>();
        }
        box.isTrigger = true;
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(go.transform, false);
        box.center = b.center;
        box.size = new Vector3(b.size.x, b.size.y, 0f);
        return box;
    }

    /// <summary>
    /// Destroys the object; a game object leaves its parent at once.
    /// </summary>
    public static void Destroy(Object obj)
    {
        if (obj == null)
        {
            return;
        }
        GameObject go = obj as GameObject;
        if (go != null)
        {
            go.transform.parent = null;
        }
        Object.Destroy(obj);
    }

    internal static void UpdateWidgetCollider(BoxCollider box, UIWidget w)
    {
        float left, bottom, right, top;
        w.GetLocalRect(out left, out bottom, out right, out top);
        box.center = new Vector3((left + right) * 0.5f, (bottom + top) * 0.5f, 0f);
        box.size = new Vector3(right - left, top - bottom, 0f);
    }

    internal static List<Transform> GetActiveChildrenByName(Transform parent)
    {
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                list.Add(child);
            }
        }
        list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        return list;
    }
}
