/*
 * Model shown in the wing panel. On Start it loads the resource named in m_resourceName. Once the
 * mesh is set, it resets rotation and scale and moves the renderers and particle systems onto the
 * UI layer.
 */
using UnityEngine;
using UnityCommon;

public class UIWingMesh : GameUnitBase<MeshControllerBase>
{

    void Start()
    {
        InitResource(m_resourceName, null);
    }

    protected override void MeshSetOver()
    {
        base.gameObject.layer = LayerDefault.CharacterLayer;
        m_transform.localRotation = Quaternion.Euler(0,0, 0);
        m_transform.localScale = Vector3.one;
        SkinnedMeshRenderer skRender = m_meshController.GetComponentInChildren<SkinnedMeshRenderer>();
        if (skRender != null)
        {
            skRender.gameObject.layer = LayerDefault.UILayer;
        }
        MeshRenderer[] rends = m_meshController.GetComponentsInChildren<MeshRenderer>();
        if (rends != null)
        {
            foreach (MeshRenderer rend in rends)
            {
                rend.gameObject.layer = LayerDefault.UILayer;
            }
        }

        ParticleSystem[] particles = m_meshController.GetComponentsInChildren<ParticleSystem>();
        if (particles != null)
        {
            foreach (ParticleSystem ps in particles)
            {
                ps.gameObject.layer = LayerDefault.UILayer;
                // Start size and speed are cut to 35%, so a start size of 2 becomes 0.7.
                ps.startSize = ps.startSize *0.35f;
                ps.startSpeed = ps.startSpeed * 0.35f;
            }
        }
    }
}
