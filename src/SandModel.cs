/*
 * Loads a character model by name and, once it has loaded, fits it under its parent as a static
 * display: the transform is zeroed, the parent's layer is copied down, the NavMeshAgent is
 * removed, shadows are turned off, particles are switched off and the "light" child follows the
 * effect flag. Both setters must be called before Start, which passes the name to SetClothes.
 */
using UnityEngine;

public class SandModel : PlayerBase
{
    string m_modelName = string.Empty;
    /// <summary>
    /// Read only in SetClothesOver, so a change made after loading has finished has no effect.
    /// </summary>
    private bool m_bEffect = true;
    ///设置模型是否带特效
    public bool bEffect { set { m_bEffect = value; } }

    public string modelName
    {
        set
        {
            m_modelName = value;
        }
    }
    void Start()
    {
        SetClothes(m_modelName);
    }
    public override void SetClothesOver(bool complete)
    {
        if (complete)
        {
            // Renames the object after the loaded mesh with the instantiation suffix removed.
            transform.name = m_meshController.name.Replace("(Clone)", string.Empty);
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.Euler(Vector3.zero);
            transform.localScale = Vector3.one;
            if (transform.childCount > 0)
            {
                transform.GetChild(0).localPosition = Vector3.zero;
                transform.GetChild(0).localRotation = Quaternion.Euler(Vector3.zero);
                transform.GetChild(0).localScale = Vector3.one;
            }
            // Needs a parent; the whole model takes the parent's layer.
            SetLayer(transform.parent.gameObject.layer, true);
            Destroy(this.gameObject.GetComponent<UnityEngine.NavMeshAgent>());
            var skinrenderer = transform.GetComponentInChildren<SkinnedMeshRenderer>();
            if (skinrenderer != null)
                skinrenderer.castShadows = false;
            if (transform.childCount > 0)
            {
                var lightresource = transform.GetChild(0).FindChild("light");
                if (lightresource != null)
                {
                    lightresource.gameObject.SetActive(m_bEffect);
                }
            }
        }
    }
    void SetLayer(int layer, bool isIncludeChild = false)
    {
        gameObject.layer = layer;
        if (isIncludeChild)
            foreach (var child in gameObject.GetComponentsInChildren<Transform>())
            {
                child.gameObject.layer = layer;
            }
        // Runs whether or not isIncludeChild is set, and does not look at m_bEffect.
        foreach (var je in gameObject.GetComponentsInChildren<ParticleSystem>())
        {
            je.gameObject.SetActive(false);
        }
    }
}
