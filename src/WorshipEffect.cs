/*
 * Loads an effect resource named by modelName at start, then snaps itself and its first child to
 * the parent's origin with identity rotation and unit scale, and copies the parent's layer onto
 * the whole hierarchy. modelName has to be set before Start runs, and the object needs a parent by
 * the time loading completes.
 */
using UnityEngine;

public class WorshipEffect : GameUnitBase
{
    private string m_modelName = string.Empty;

    public string modelName
    {
        set { m_modelName = value; }
    }

    private void Start()
    {
        InitResource(m_modelName, Complete);
    }

    private void Complete(bool complete)
    {
        if (complete == true)
        {
            transform.name = m_modelName;

            this.transform.localPosition = Vector3.zero;
            this.transform.localRotation = Quaternion.Euler(Vector3.zero);
            this.transform.localScale = Vector3.one;

            if (this.transform.childCount > 0)
            {
                this.transform.GetChild(0).localPosition = Vector3.zero;
                this.transform.GetChild(0).localRotation = Quaternion.Euler(Vector3.zero);
                this.transform.GetChild(0).localScale = Vector3.one;
            }

            SetLayer(transform.parent.gameObject.layer, true);
        }
    }

    /// <summary>
    /// GetComponentsInChildren includes this object itself but skips inactive children, whose layer
    /// stays unchanged.
    /// </summary>
    private void SetLayer(int layer, bool isIncludeChild = false)
    {
        gameObject.layer = layer;
        if (isIncludeChild == true)
        {
            var trans = gameObject.GetComponentsInChildren<Transform>();
            foreach (var t in trans)
            {
                t.gameObject.layer = layer;
            }
        }
    }
}
