// Stands in for NGUI 3's SpringPanel: moves a panel towards a target position over time, shifting
// its clip offset the other way, and stops there.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
    public Vector3 target = Vector3.zero;
    public float strength = 10f;

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null)
        {
            sp = go.AddComponent<SpringPanel>();
        }
        sp.target = pos;
        sp.strength = strength;
        sp.enabled = true;
        return sp;
    }

    private void Update()
    {
        Vector3 before = transform.localPosition;
        float f = 1f - (float)System.Math.Exp(-strength * Time.deltaTime);
        Vector3 after = before + (target - before) * f;
        Vector3 left = target - after;
        if (left.x * left.x + left.y * left.y + left.z * left.z < 0.01f)
        {
            after = target;
            enabled = false;
        }
        transform.localPosition = after;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            Vector2 offset = panel.clipOffset;
            panel.clipOffset = new Vector2(offset.x - (after.x - before.x), offset.y - (after.y - before.y));
        }
    }
}
