using UnityEngine;

/// <summary>
/// Content of the UIMap panel: the current map's name (MapconfigDef), set whenever the panel is
/// shown; Close closes the panel, which gives back the UI it shields.
/// </summary>
public class UIMapControl : MonoBehaviour
{
    [SerializeField]
    private UILabel m_name;

    private void OnEnable()
    {
        MapconfigDef def = SingleInstance.SingleInstance<MapconfigDefManager>.instance.GetDataByID(SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_mapID);
        if (def == null)
        {
            return;
        }
        m_name.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(def.m_mapName);
    }

    public void CloseOnClick()
    {
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIMap>(PanelShowStyle.Nomal);
    }
}
