/*
 * Panel controller for the wing screen. It listens for wing refresh and level-up events, fills the
 * left side with the player's current wing and the right side with the next one. It also closes
 * the panel and plays a success effect on level-up.
 */
using System;
using UnityEngine;
using UnityCommon;
using ProtoNetWorkMessage;
using SingleInstance;
public class UIWingInterFaceControl : UIPanelControl
{
    [SerializeField]
    private UIWingLeft m_left;
    [SerializeField]
    private UIWingRight m_right;

    private ParticleSystemBase m_particle;

    void Awake()
    {
        UIEventManager.instance.AddEvent(UIEventEnum.Refresh_Wing, Ref);
        // Both handlers are removed in OnDestroy.
        UIEventManager.instance.AddEvent(UIEventEnum.Wing_LevelUp, LevelUp);
    }

    void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent(UIEventEnum.Refresh_Wing,Ref);
        UIEventManager.instance.RemoveEvent(UIEventEnum.Wing_LevelUp, LevelUp);
    }

    void Ref()
    {
        // A wing id of 0 means no wing, so nothing is refreshed.
        if (GameGlobalData.instance.playerData.m_info.m_wings == 0)
        {
            return;
        }
        WingDef def = WingDefManager.instance.GetDataByID(GameGlobalData.instance.playerData.m_info.m_wings);
        if (def == null)
        {
            return;
        }
        m_left.Ref(GameGlobalData.instance.playerData.m_info.m_wings);
        // A next id of 0 marks the last wing, so the right side repeats the current one.
        if (def.m_next_id == 0)
        {
            m_right.Ref(GameGlobalData.instance.playerData.m_info.m_wings);  
        }
        else
        {
            m_right.Ref(def.m_next_id);
        }
    }

    public void Close()
    {
        UIManager.instance.CloseUI<UIWing>(PanelShowStyle.CenterScaleBigNomal);
        MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.bIsBottomFlag = false;
        UIEventManager.instance.OnEvent<bool, System.Action>(UIEventEnum.BottomBtns, false, null);
    }

    public void LevelUp()
    {
        m_particle = EffectManager.instance.Play<ParticleSystemBase>("ui_jinjiechenggong", 1);
        // A ParticleRenderQueue is added to the effect when it lacks one, before the effect is set
        // to remove itself.
        ParticleRenderQueue queue = m_particle.gameObject.GetComponent<ParticleRenderQueue>();
        if (queue == null)
        {
            queue = m_particle.gameObject.AddComponent<ParticleRenderQueue>();
        }
        m_particle.AutoRemoveActive();
    }

}
