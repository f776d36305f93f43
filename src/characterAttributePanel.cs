/*
 * Attribute panel that fills the HP and MP bars, their value labels, the combat stat labels and
 * the server level cap label. It refreshes when enabled through OnShow and whenever the
 * MainPlayerPropertyChange event delivers new PlayerData, and it updates the cap label on the
 * ServerLVLimit event. Init first reads HP and MP from MainCharacter.instance.m_control and then
 * calls PropertyChange with GameGlobalData.instance.playerData, so the shared player data decides
 * what finally shows.
 */
using UnityEngine;
using SingleInstance;

public class characterAttributePanel : MonoBehaviour
{
    [SerializeField]
    private UILabel m_PhysicsAttack;
    [SerializeField]
    private UILabel m_MagicAttack;
    [SerializeField]
    private UILabel m_TaoistAttack;
    [SerializeField]
    private UILabel m_Physicsdefen;
    [SerializeField]
    private UILabel m_Magicdefen;
    [SerializeField]
    private UILabel m_Hit;
    [SerializeField]
    private UILabel m_Crit;
    [SerializeField]
    private UILabel m_Armor;
    [SerializeField]
    private UILabel m_Suck;
    [SerializeField]
    private UILabel m_Lucky;
    [SerializeField]
    private UILabel m_Dodge;
    [SerializeField]
    private UILabel m_Tenacity;
    [SerializeField]
    private UILabel m_Defense;
    [SerializeField]
    private UILabel m_Thorne;
    [SerializeField]
    private UILabel m_Curse;

    [SerializeField]
    private UISlider m_hp;
    [SerializeField]
    private UISlider m_mp;
    [SerializeField]
    private UILabel m_hpvalue;
    [SerializeField]
    private UILabel m_mpvalue;

    //当前服务器最高等级
    [SerializeField]
    private UILabel m_serverLvLimit;

    // Use this for initialization
    void Start()
    {
        Init();
        // OnDestroy removes both subscriptions using the same handlers, so a change on one side
        // needs the matching change on the other.
        UIEventManager.instance.AddEvent(UIEventEnum.ServerLVLimit, SetServerLVLimit);
        UIEventManager.instance.AddEvent<PlayerData>(UIEventEnum.MainPlayerPropertyChange, PropertyChange);
    }
    void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent(UIEventEnum.ServerLVLimit, SetServerLVLimit);
        UIEventManager.instance.RemoveEvent<PlayerData>(UIEventEnum.MainPlayerPropertyChange, PropertyChange);
    }

    public void OnShow(bool b)
    {
        // Passing false only deactivates the object; the labels are refilled only when the panel
        // is shown.
        NGUITools.SetActive(gameObject, b);
        if (b)
        {
            Init();
        }
    }

    private void Init()
    {

        CharacterBase info = MainCharacter.instance.m_control;
        if (info.m_info.m_maxHP == 0 || info.m_info.m_HP / info.m_info.m_maxHP > 1)
        {
            m_hp.value = 1;
        }

        m_hp.value = (float)info.m_info.m_HP / info.m_info.m_maxHP;
        if (info.m_info.m_maxMP == 0 || info.m_info.m_MP / info.m_info.m_maxMP > 1)
        {
            m_mp.value = 1;
        }

        m_mp.value = (float)info.m_info.m_MP / info.m_info.m_maxMP;
        m_hpvalue.text = info.m_info.m_HP + "/" + info.m_info.m_maxHP;
        m_mpvalue.text = info.m_info.m_MP + "/" + info.m_info.m_maxMP;

        PropertyChange(GameGlobalData.instance.playerData);

        SetServerLVLimit();
    }

    private void PropertyChange(PlayerData playerdata)
    {
        if (playerdata.m_info.m_maxHP == 0 || playerdata.m_info.m_HP / playerdata.m_info.m_maxHP > 1)
        {
            m_hp.value = 1;
        }

        // The bar value is HP divided by max HP as a float. For example, 750 of 1000 gives 0.75,
        // and the label reads 750/1000.
        m_hp.value = (float)playerdata.m_info.m_HP / playerdata.m_info.m_maxHP;
        if (playerdata.m_info.m_maxMP == 0 || playerdata.m_info.m_MP / playerdata.m_info.m_maxMP > 1)
        {
            m_mp.value = 1;
        }

        m_mp.value = (float)playerdata.m_info.m_MP / playerdata.m_info.m_maxMP;
        m_hpvalue.text = playerdata.m_info.m_HP + "/" + playerdata.m_info.m_maxHP;
        m_mpvalue.text = playerdata.m_info.m_MP + "/" + playerdata.m_info.m_maxMP;

        m_PhysicsAttack.text = string.Format("{0}-{1}", playerdata.m_minPhyAttack, playerdata.m_maxPhyAttack);
        m_MagicAttack.text = string.Format("{0}-{1}", playerdata.m_minMagAttack, playerdata.m_maxMagAttack);
        m_TaoistAttack.text = string.Format("{0}-{1}", playerdata.m_minDowAttack, playerdata.m_maxDowAttack);
        m_Hit.text = playerdata.m_hit.ToString();
        m_Crit.text = playerdata.m_crit.ToString();
        m_Physicsdefen.text = playerdata.m_phyDefence.ToString();
        m_Magicdefen.text = playerdata.m_magDefence.ToString();
        // Several labels show fields with different names: Tenacity shows m_resist, Armor shows
        // m_critDamage, Defense shows m_ductility, Lucky shows m_attackSpeed, and Curse shows
        // m_info.m_speed.
        m_Tenacity.text = playerdata.m_resist.ToString();
        m_Dodge.text = playerdata.m_dodge.ToString();
        m_Armor.text = playerdata.m_critDamage.ToString();
        m_Defense.text = playerdata.m_ductility.ToString();
        m_Lucky.text = playerdata.m_attackSpeed.ToString();
        m_Suck.text = playerdata.m_suck.ToString();
        m_Thorne.text = playerdata.m_rebound.ToString();
        m_Curse.text = playerdata.m_info.m_speed.ToString();
    }

    /// <summary>
    /// With s = (_speed - 4) / 4, returns floor((level * 6 * s + 1000 * s) / (1 - 3 * s)) using the
    /// player's level. For example, _speed 5 and level 10 give s = 0.25, numerator 15 + 250 = 265,
    /// denominator 0.25, result 1060. A _speed of 4 gives 0, and the denominator reaches zero at
    /// _speed 16/3.
    /// </summary>
    private int Speed(float _speed)
    {
        int speed = Mathf.FloorToInt(
            (Helpers.playerInfo.m_level * 6 * ((_speed - 4) / 4f)
            + 1000 * ((_speed - 4) / 4f))
                        /
            (1 - 3 * ((_speed - 4) / 4f)));
        return speed;
    }

    //设置最高等级
    private void SetServerLVLimit()
    {
        // Fills the localized format string with Helpers.instance.curServerLvLimit as its first
        // argument.
        this.m_serverLvLimit.text = string.Format(Helpers.Language(940606), Helpers.instance.curServerLvLimit);
    }
}
