/*
 * Loads the UICopyInterFace resource under this panel. Once loading reports back, it finds that
 * resource's UICopyInfoInterFace and fires the number-refresh UI event so that view redraws. Show
 * fires the same event before showing, and Hide closes the mesh controller before hiding.
 * UICopyInfoFaceLink reactivates its linked panel's object whenever its own object is enabled.
 */
using UnityEngine;
using SingleInstance;

public class UICopyInfoFace : UIPanelBase<UICopyAllFace, UIDataInfoBase>
{

    private const string Name = "UICopyInterFace";

    private UICopyInfoInterFace m_face;

    // Use this for initialization
    void Start()
    {
        name = Name;
        InitResource(Name, MeshInitOver);
    }

    void OnDestroy()
    {
        GameObject.Destroy(m_face.gameObject);
    }

    public override bool IsShield()
    {
        return false;
    }

    public override void Show()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.CopyMap_RefreshNumber);
        base.Show();
    }

    public override void Hide()
    {
        m_meshController.Close();
        base.Hide();
    }

    void MeshInitOver(bool b)
    {
        if (b)
        {
            m_face = transform.FindChild("UICopyInterFace(Clone)/CopyMapInfo").GetComponent<UICopyInfoInterFace>();
           
        }

        // The refresh fires, and the panel is reset to its parent's origin, even when loading
        // failed.
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.CopyMap_RefreshNumber);
        transform.localPosition = Vector3.zero;

    }
}

class UICopyInfoFaceLink : MonoBehaviour
{
    public UICopyInfoFace m_face;

    void OnEnable()
    {
        if (m_face != null)
            m_face.gameObject.SetActive(true);
    }
}
