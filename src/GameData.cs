/*
 * Plain holders for map, player, user, account and system data. PlayerData fills itself from
 * server messages. Init copies the full property message and raises fighting, VIP and team
 * updates. FightPropertyChange refreshes combat stats, derives attack and animation speeds, and
 * shows the fighting-change panel when combat power moves. MoneyChange updates one currency by
 * type and posts a gain or loss message. AccountData round-trips local settings through LitJson,
 * storing every value as a string. LocallySaveData adds nothing to its base.
 */
using UnityEngine;
using System.Collections;
using ProtoNetWorkMessage;
using SingleInstance;
using LitJson;

public class MapData
{
    public int m_mapID;//要去往的地图ID
    public int m_copyMapConfigID = 0;
    public int m_serverID = 0;//地图逻辑id
    public long m_mapServerID = 0;//地图实例id
    public int m_nextMapID;
    public bool m_isChangingMap = false;
    public int SceneHeight;//场景高度
    public int SceneWidth;//场景宽度
    public Vector3 m_nextPos;//下一张要去跳转的地图点
    public XmlConfigMap m_mapData = null;//当前地图的设定
}

public class PlayerData
{
    public GamePlayerInfo m_info;//玩家属性
    public MainCharacterSkills m_skill;//技能信息
    public EquipMents m_equips;//装备信息
    public ItemManager m_items;//道具信息

    public int m_gold;//元宝
    public int m_bindGold;//绑定元宝
    public int m_coin;//游戏币
    public int m_bindCoin;//绑定游戏币
    public string m_leagueName;
    public int m_pkState;//pk状态
    public int m_pkValue;//pk值
    public int m_maxPhyAttack;//物理攻击力
    public int m_minPhyAttack;
    public int m_maxMagAttack;//魔法攻击力
    public int m_minMagAttack;
    public int m_maxDowAttack;//道术攻击力
    public int m_minDowAttack;
    public int m_phyDefence;//物理防御
    public int m_magDefence;//魔法防御
    public int m_dodge;//闪避
    public int m_hit;//命中
    public int m_crit;//暴击
    public int m_critDamage;//暴击伤害
    public int m_resist;//抗性
    public int m_ductility;//韧性
    public int m_suck;//吸血
    public int m_attackSpeed;//攻击速度
    public int m_rebound;//反弹
    public int m_ignoreDef;//无视防御
    public int m_honor;//荣誉
    public int m_vipLevel;//VIP等级
    public int m_totalGold;//总充值
    int m_doubleSigle;//双倍体验时间

    public int DoubleSingle
    {
        get { return m_doubleSigle; }
        set { m_doubleSigle = value; }
    }

    public int m_wingLevelValue;

    /// <summary>
    /// Clears and refills the card map as type to days left; Dictionary.Add throws
    /// ArgumentException if the message repeats a type.
    /// </summary>
    public void InitMonth(gs2c_time_card_info info)
    {
        monthCard.Clear();
        for (int i = 0; i < info.time_card_infos.Count;++i )
        {
            monthCard.Add(info.time_card_infos[i].type, info.time_card_infos[i].left_day);
        }
    }

    /// <summary>
    /// CardInfo returns this same dictionary, so a caller that changes it changes the player's card
    /// data.
    /// </summary>
    System.Collections.Generic.Dictionary<int, int> monthCard = new System.Collections.Generic.Dictionary<int, int>();

    /// <summary>
    /// 月卡信息
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> CardInfo
    {
        get { return monthCard; }
    }

    /// <summary>
    /// Skills refer to the shared MainCharacterSkills instance; the other parts are new objects per
    /// PlayerData.
    /// </summary>
    public PlayerData()
    {
        m_info = new GamePlayerInfo();
        m_skill = MainCharacterSkills.instance;
        m_equips = new EquipMents();
        m_items = new ItemManager();
    }
    /// <summary>
    /// Fighting capacity is stored in m_info before the event, so listeners read the new value from
    /// both the argument and m_info.
    /// </summary>
    public void Init(gs2c_player_property message)
    {
        m_info.SetInfo(message);
        m_skill.InitSkill(message);
        m_equips.Init(message);
        m_info.SetInfo(message);
        m_items.CurGridNum = message.grid_num;
        m_items.CurBoxNum = message.warehouse_num;
        m_gold = message.gold;
        m_bindGold = message.bind_gold;
        m_coin = message.coin;
        m_bindCoin = message.bind_coin;
        m_vipLevel = message.vip_level;
        m_totalGold = message.total_gold;

        m_leagueName = message.league_name;
        m_pkState = message.pk_state;
        m_pkValue = message.pk;
        m_maxPhyAttack = message.phy_attack_top;
        m_minPhyAttack = message.phy_attack_bottom;
        m_maxMagAttack = message.magic_attack_top;
        m_minMagAttack = message.magic_attack_bottom;
        m_maxDowAttack = message.dow_attack_top;
        m_minDowAttack = message.dow_attack_bottom;
        m_phyDefence = message.phy_defence;
        m_magDefence = message.magic_defence;
        m_dodge = message.dodge;
        m_hit = message.hit;
        m_crit = message.crit;
        m_critDamage = message.crit_damage;
        m_resist = message.resist;
        m_ductility = message.ductility;
        m_suck = message.suck;
        m_attackSpeed = message.attack_speed;
        m_rebound = message.rebound;
        m_ignoreDef = message.ignore_def;
        m_info.m_fightIngcapacity = message.fight;
        m_honor = message.honor;
       
        
        SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.MainPlayerFightingChange, m_info.m_fightIngcapacity);

		// The saved integer is cast straight to SettingTogType; the setter fires a scene event
		// only when the value differs.
		SingleInstance<GameGlobalData>.instance.ShowPlayerType = (SettingTogType)SingleInstance<LocallySaveFile>.instance.screenNumLevel;

        SingleInstance<VIPHelper>.instance.VipChange(message.vip_level);

        SingleInstance<TeamManager>.instance.ChangeAutoState(message.team_set);
    }
    public void FightPropertyChange(gs2c_player_fight_property message)
    {
        SingleInstance<MessageProperties>.instance.FightPropertyChange(message);
        // The comparison uses the stored capacity before it is overwritten below. Example: stored
        // 1000, message 1200 gives ShowFighting(1200, 1000) and an activity check; equal values
        // skip both.
        if (m_info.m_fightIngcapacity != message.fight)
        {
            // An open panel is reused rather than opening a second one.
            if (SingleInstance<UIManager>.instance.GetUI<UIFightingChange>() == null)
            {
                SingleInstance<UIManager>.instance.OpenUI<UIFightingChange>(PanelShowStyle.Nomal).ShowFighting(message.fight, m_info.m_fightIngcapacity);
            }
            else
            {
                SingleInstance<UIManager>.instance.GetUI<UIFightingChange>().ShowFighting(message.fight, m_info.m_fightIngcapacity);
            }

            //检测战斗力是否很多个活动有关。
            SingleInstance<ActivityManager>.instance.CheckByFighting(message.fight);
        }
        m_maxPhyAttack = message.phy_attack_top;
        m_minPhyAttack = message.phy_attack_bottom;
        m_maxMagAttack = message.magic_attack_top;
        m_minMagAttack = message.magic_attack_bottom;
        m_maxDowAttack = message.dow_attack_top;
        m_minDowAttack = message.dow_attack_bottom;
        m_phyDefence = message.phy_defence;
        m_magDefence = message.magic_defence;
        m_dodge = message.dodge;
        m_hit = message.hit;
        m_crit = message.crit;
        m_critDamage = message.crit_damage;
        m_resist = message.resist;
        m_ductility = message.ductility;
        m_suck = message.suck;
        m_attackSpeed = message.attack_speed;
        m_rebound = message.rebound;
        m_ignoreDef = message.ignore_def;
        m_info.m_fightIngcapacity = message.fight;

		m_info.m_attackSpeed = message.attack_speed;
		// per = 1 / (1 + s / ((s + L*L) * 3 + 1000)), with s the attack speed just copied and L
		// the level. The * 1f forces float division; integer division would truncate the fraction
		// to 0. Example: s 300, L 10 gives (300 + 100) * 3 + 1000 = 2200, 300 / 2200 ≈ 0.136, so
		// per ≈ 0.880. With s 0, per is 1.
		m_info.m_attackSpeedPer = 1f / (1f + (this.m_attackSpeed * 1f / ((this.m_attackSpeed + m_info.m_level * m_info.m_level) * 3 + 1000)));
		// The reciprocal is 1 + s / (...), about 1.136 in the example above, so higher attack
		// speed gives faster animation.
		m_info.m_animationSpeed = 1 / m_info.m_attackSpeedPer;

        SingleInstance<UIEventManager>.instance.OnEvent<PlayerData>(UIEventEnum.MainPlayerPropertyChange, SingleInstance<GameGlobalData>.instance.playerData);
        SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.MainPlayerFightingChange, m_info.m_fightIngcapacity);
    }

    /// <summary>
    /// Type 1 updates coins with no message, 2 gold, 3 bound coins and 4 bound gold; any other type
    /// changes nothing, but MainPlayerMoneyChange still fires at the end.
    /// </summary>
    public void MoneyChange(gs2c_money_changed message)
    {
        string mess = SingleInstance<LanguageManager>.Instance.GetValueById(1023);
        switch (message.money_type)
        {
            case 1://金币
                m_coin = message.money_value;
                break;
            case 2:
                // A positive difference posts the gain text plus the amount. Zero or a drop uses
                // the loss text inside the 1023 format, so 500 to 450 posts a loss of 50 and an
                // unchanged value posts 0. The old value must still be in the field here.
                if(message.money_value - m_gold > 0)
                    SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance<Helpers>.instance.GetLanguageString(950186) + (message.money_value - m_gold));

                else
                    SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, string.Format(mess, SingleInstance<Helpers>.instance.GetLanguageString(950192) + (m_gold - message.money_value)));
                

                m_gold = message.money_value;

                SingleInstance<UITaskBroadcastEvent>.instance.OnEvent<int>(TaskBroadcast.Offer_Spend, 80000010);

                SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.Lottery_GoldUpdate, m_gold);
                break;
            case 3:
                //绑定游戏币
                if (message.money_value - m_bindCoin > 0)
                    SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance<Helpers>.instance.GetLanguageString(950187) + (message.money_value - m_bindCoin));

                else
                    SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, string.Format(mess, SingleInstance<Helpers>.instance.GetLanguageString(950193) + (m_bindCoin - message.money_value)));
                    
                
                // After bound coins change, the upgrade reminders and the gem and skill bottom
                // reminders are re-evaluated.
                m_bindCoin = message.money_value;
                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.WingReminder);
                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.MedalReminder);
                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.IntensifyReminder);
                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.StartUpReminder);
                SingleInstance<UIEventManager>.instance.OnEvent<BottomRemindType, bool>(UIEventEnum.BottomReminds, BottomRemindType.GemCompound, SingleInstance<TipsManager>.instance.HavCanGemCompound);
                SingleInstance<UIEventManager>.instance.OnEvent<BottomRemindType, bool>(UIEventEnum.BottomReminds, BottomRemindType.Skill, SingleInstance<TipsManager>.instance.HavCanSkillUp);
                break;
            case 4:

                if (message.money_value - m_bindGold > 0)
                    SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance<Helpers>.instance.GetLanguageString(950194) + (message.money_value-m_bindGold));

                else
                    SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, string.Format(mess, SingleInstance<Helpers>.instance.GetLanguageString(950188) + (m_bindGold - message.money_value)));
                    
                m_bindGold = message.money_value;
                break;
            default:
                break;

        }
        // Fires for every message, including unknown types and unchanged amounts.
        SingleInstance<UIEventManager>.instance.OnEvent<PlayerData>(UIEventEnum.MainPlayerMoneyChange, this);
    }
}
public class UserData
{
    private long m_userId;
    private string m_sign="";
    public long userId
    {
        get { return m_userId; }
        set { m_userId = value; }
    }
    public string sign
    {
        get { return m_sign; }
        set { m_sign = value; }
    }
}
/// <summary>
/// Local account settings; every bool defaults to true, so keys missing from saved data leave
/// features on.
/// </summary>
public class AccountData
{
    /// <summary>
    /// 不可变量
    /// </summary>
    public long m_hpDrugId;//左血药id
    public long m_mpDrugId;//左蓝药id
    /// <summary>
    /// 可变量
    /// </summary>
    public bool m_sfxOnOff = true;//是否开音效
    public bool m_soundOnOff = true;//是否开音乐
    public float m_sfxVolume = 1f;//音效大小
    public float m_soundVolume = 1f;//音乐大小
    public string m_account = "";//帐号
    public string m_password = "";//密码
    public int m_qualityLevel = 4;//画面质量
    public int m_screenNumLevel = 4;// 画面人数
    public bool m_pushOnOff = true;
    public bool m_bCampKill = true;
	public bool m_drugPick = true;
	public bool m_propPick = true;
	public bool m_moneyPick = true;
	public bool m_equWhitePick = true;
	public bool m_equGreenPick = true;
	public bool m_equBluePick = true;
	public bool m_equPurplePick = true;
	public bool m_equGoldPick = true;
	public bool m_otherPick = true;
    public bool m_bSeeWings = true;

    public bool m_bWhiteSell = true;
    public bool m_bGreenSell = true;
    public bool m_bBlueSell = true;
    public bool m_bPurpleSell = true;
    public bool m_bGoldSell = true;

    public bool m_bWhiteDeco = true;
    public bool m_bGreenDeco = true;
    public bool m_bBlueDeco = true;
    public bool m_bPurpleDeco = true;
    public bool m_bGoldDeco = true;

    public string pickup = string.Empty;
    public string sells = string.Empty;
    public string decos = string.Empty;

    public AccountData()
    {
    }
    /// <summary>
    /// Keys read without a Contains check must be present in the data. The later optional keys keep
    /// their defaults when absent, and pickup is read from the "picks" key.
    /// </summary>
    public AccountData(JsonData data)
    {
		// 这里简化，用string就好了
		System.Collections.IDictionary dic = data;
        // Values are parsed from strings because GetData writes every field with ToString;
        // bool.Parse reads the "True"/"False" that bool.ToString produces.
        m_sfxOnOff = bool.Parse(data["m_sfxOnOff"].ToString());
        m_soundOnOff = bool.Parse(data["m_soundOnOff"].ToString());
        m_sfxVolume = float.Parse(data["m_sfxVolume"].ToString());
        m_soundVolume = float.Parse(data["m_soundVolume"].ToString());
        m_account = data["m_account"].ToString();
        m_password = data["m_password"].ToString();
        m_qualityLevel = int.Parse(data["m_qualityLevel"].ToString());
        m_screenNumLevel = int.Parse(data["m_screenNumLevel"].ToString());
		m_hpDrugId = long.Parse(data["m_hpDrugId"].ToString());
		m_mpDrugId = long.Parse(data["m_mpDrugId"].ToString());

        m_pushOnOff = bool.Parse(data["m_pushOnOff"].ToString());
		if (dic.Contains("m_bCampKill"))
		{
			m_bCampKill = bool.Parse(data["m_bCampKill"].ToString());
		}

		if (dic.Contains("m_bSeeWings"))
		{
			m_bSeeWings = bool.Parse(data["m_bSeeWings"].ToString());
		}
        if (dic.Contains("picks"))
        {
            pickup = data["picks"].ToString();
        }
		if (dic.Contains("sells"))
		{
			sells = data["sells"].ToString();
		}
		if (dic.Contains("decos"))
		{
			decos = data["decos"].ToString();
		}
    }
    /// <summary>
    /// Inverse of the JsonData constructor: every field is written as a string under the same key,
    /// except pickup, which goes under "picks".
    /// </summary>
    public string GetData()
    {
        // 这里简化，用string就好了
		JsonData data = new JsonData();
        data["m_sfxOnOff"] = m_sfxOnOff.ToString();
        data["m_soundOnOff"] = m_soundOnOff.ToString();
        data["m_sfxVolume"] = m_sfxVolume.ToString();
        data["m_soundVolume"] = m_soundVolume.ToString();
        data["m_account"] = m_account.ToString();
        data["m_password"] = m_password.ToString();
        data["m_qualityLevel"] = m_qualityLevel.ToString();
        data["m_screenNumLevel"] = m_screenNumLevel.ToString();
        data["m_hpDrugId"] = m_hpDrugId.ToString();
        data["m_mpDrugId"] = m_mpDrugId.ToString();
        data["m_pushOnOff"] = m_pushOnOff.ToString();
		data["m_bCampKill"] = m_bCampKill.ToString();
        data["m_bSeeWings"] = m_bSeeWings.ToString();
        data["sells"] = sells.ToString();
        data["picks"] = pickup.ToString();
        data["decos"] = decos.ToString();
        return data.ToJson();
    }
}
public class SystemData
{
    public string m_seleteAcc = "";
    public int m_resvec;//暂时不用，预留坐标值
}

public class LocallySaveData : SingleInstance<LocallySaveFile>
{
    
}
