/*
 * Dresses a worship display model with the clothes named by modelName at start. When dressing
 * completes, it takes the mesh clone's name without "(Clone)" and snaps itself and its first child
 * to the parent's origin. It then copies the parent's layer, removes the NavMeshAgent, turns off
 * shadow casting on the first skinned mesh it finds, and shows the first child's "light" object
 * only when bEffect is set. modelName must be set before Start, and bEffect before dressing
 * completes.
 */
using UnityEngine;

public class WorshipModel : PlayerBase
{
    private string m_modelName = string.Empty;
    /// <summary>
    /// Defaults to true, so the light stays on unless it is switched off.
    /// </summary>
    private bool m_bEffect = true;

    public string modelName
    {
        set { m_modelName = value; }
    }

    public bool bEffect
    {
        set { m_bEffect = value; }
    }

    private void Start()
    {
        SetClothes(m_modelName);
    }

    public override void SetClothesOver(bool complete)
    {
        if (complete == true)
        {
            transform.name = m_meshController.name.Replace("(Clone)", string.Empty);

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

            Destroy(gameObject.GetComponent<NavMeshAgent>());

            // Only the first SkinnedMeshRenderer found stops casting shadows; any others keep
            // their setting.
            var smr = transform.GetComponentInChildren<SkinnedMeshRenderer>();
            if (smr != null) smr.castShadows = false;

            if(transform.childCount > 0)
            {
                var light = transform.GetChild(0).FindChild("light");
                if (light != null) light.gameObject.SetActive(m_bEffect);
            }
        }
    }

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
