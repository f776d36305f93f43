/*
 * Fades a set of objects to partial transparency while something is inside the trigger colliders.
 * Start saves their materials; entering swaps in AlphaTexture materials carrying the old main
 * texture and picks AlphaDown, and leaving picks AlphaUp. Update runs the picked fade each frame
 * until a fresh TimeCounter passes 1, then clears both.
 */
using UnityEngine;

/// <summary>
/// 建筑物透明物脚本，物体会随着玩家进入建筑物而变为半透明
/// </summary>
public class BuildTransparency : MonoBehaviour {

    #region Fields
    [SerializeField]
    private Collider[] m_collider;
    [SerializeField]
    private GameObject[] m_go;
    private Material[] m_oldMaterial;
    private TimeCounter m_count;
    /// <summary>
    /// Fade step for the current transition, called each frame by Update while m_count is set.
    /// </summary>
    private System.Action m_action;

    #endregion Fields

    private void Start()
    {
        m_oldMaterial = new Material[m_go.Length];
        for (int i = 0, max = m_go.Length; i < max; ++i)
        {
            m_oldMaterial[i] = m_go[i].renderer.material;           
        }
        for (int i = 0, max = m_collider.Length; i < max; ++i)
        {
            m_collider[i].isTrigger = true;
        }
    }

    private void Update()
    {
        if (null != m_count)
        {
            m_action.Invoke();
            // Checked after the invoke so AlphaUp's last call already sees a time past 1 and
            // restores the saved materials.
            if (m_count.GetPassTime() > 1)
            {
                m_count = null;
                m_action = null;
            }
        }
        
    }

    private void OnTriggerEnter(Collider collision)
    {
        Shader shader = Resources.Load("AlphaTexture") as Shader;

        for (int i = 0, max = m_go.Length; i < max; ++i)
        {
            Material mat = new Material(shader);	//初始化
            m_go[i].renderer.material = mat;
            mat.SetTexture("_MainTex", m_oldMaterial[i].mainTexture);
        }

        m_count = new TimeCounter();
        m_action = AlphaDown;
    }

    private void OnTriggerExit(Collider collision)
    {
        m_count = new TimeCounter();
        m_action = AlphaUp;
    }

    private void AlphaUp()
    {
        float alpha = Mathf.Lerp(0.3f, 1,  m_count.GetPassTime());
        for (int i = 0, max = m_go.Length; i < max; ++i)
        {
            m_go[i].renderer.material.SetFloat("_Alpha", alpha);
        }
        if (m_count.GetPassTime() > 1)
        {
            for (int i = 0, max = m_go.Length; i < max; ++i)
            {
                m_go[i].renderer.material = m_oldMaterial[i];
            }
        }
    }

    private void AlphaDown()
    {
        // Lerp clamps its input, so at 0.5 alpha is 0.65 and past 1 it holds at 0.3.
        float alpha = Mathf.Lerp(1, 0.3f, m_count.GetPassTime());
        for (int i = 0, max = m_go.Length; i < max; ++i)
        {
            m_go[i].renderer.material.SetFloat("_Alpha", alpha);
        }
    }

}
