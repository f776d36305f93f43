/*
 * Applies a league building level-up. buildingtype 1, 2 or 3 picks which GuildInfo level field
 * takes buildinglevel, and the fund is overwritten. The info view is then refreshed and the
 * UICommonHint panel closed. Finally a sound plays and a UI effect starts.
 */
using UnityEngine;
using UnityCommon.DebugTools;
using NetWorkMessage;
using SingleInstance;
using ProtoNetWorkMessage;
using UnityCommon.NetWorkMessage.Processer;

namespace NetWorkMessage
{
    public class Processergs2c_level_up_leaguebuilding : ProcesserBase<gs2c_level_up_leaguebuilding, Processergs2c_level_up_leaguebuilding>
    {
        public const int ID = (int)NetMessageGS2C.GS2C_REQ_LEAGUE_LEVELUP;

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.ZentaDor, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            // Any other buildingtype changes no level field, but the fund update, refresh, hint
            // close and effect still run.
            switch (m_ProtoObj.buildingtype)
            {
                case 1:
                    SingleInstance<GuildInfo>.instance.m_shopLv = m_ProtoObj.buildinglevel ;
                    break;
                case 2:
                    SingleInstance<GuildInfo>.instance.m_collecBouns = m_ProtoObj.buildinglevel ;
                    break;
                case 3:
                    SingleInstance<GuildInfo>.instance.m_personBouns = m_ProtoObj.buildinglevel;
                    break;
            }
            SingleInstance<GuildInfo>.instance.m_fund = m_ProtoObj.fund ;

            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Guild_Ref_Info );
            SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal );
           
            ParticleSystemBase tEffect = null;
            AudioPlayHelper.PlaySFX(4012);

            tEffect = SingleInstance<EffectManager>.instance.Play<ParticleSystemBase>("ui_shengjichenggong", 1f);

            // The effect object gets a ParticleRenderQueue only when it has none yet; an existing
            // one is kept, so repeated plays do not stack components.
            ParticleRenderQueue tPRQ = tEffect.gameObject.GetComponent<ParticleRenderQueue>();
            if (tPRQ == null)
            {
                tPRQ = tEffect.gameObject.AddComponent<ParticleRenderQueue>();
            }
            tEffect.AutoRemoveActive();


        }
    }
}
