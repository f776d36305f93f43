/*
 * Holds player-specific character data on top of the base character info. It can be filled by
 * copying another GamePlayerInfo or from either of two network messages. Both message overloads
 * derive an attack-speed multiplier and its reciprocal animation speed from attack speed and
 * level.
 */
using UnityEngine;
using ProtoNetWorkMessage;

public class GamePlayerInfo : GameCharacterInfo
{
    public int m_weaponConfigID;

    public int m_weaponStrong;

    public int m_weaponStart;

    public long m_exp;

    public int m_attackSpeed;

    public int m_wings;

    public int m_camp;

    public bool m_bInSafeArea = false;

    /// <summary>
    /// Both speed factors default to 1, which is neutral, until a message sets them.
    /// </summary>
    public float m_animationSpeed = 1.0f;

    public float m_attackSpeedPer = 1.0f;

    /// <summary>
    /// The copy overload takes the derived speeds as they are instead of recomputing them.
    /// </summary>
    public override void SetInfo(GamePlayerInfo info)
    {
        m_weaponConfigID = info.m_weaponConfigID;
        m_exp = info.m_exp;
        m_camp = info.m_camp;
        m_wings = info.m_wings;
        m_weaponStrong = info.m_weaponStrong;
        m_weaponStart = info.m_weaponStart;
        m_attackSpeed = info.m_attackSpeed;
        m_attackSpeedPer = info.m_attackSpeedPer;
        m_animationSpeed = info.m_animationSpeed;
        base.SetInfo(info);
    }

    public override void SetInfo(gs2c_player_property info)
    {
        m_wings = info.wing;
        m_exp = info.exp;
        m_camp = info.camp_id;
        base.SetInfo(info);
        m_attackSpeed = info.attack_speed;
        // Computed after base.SetInfo, so it reads m_level as that call leaves it. For attack
        // speed 200 at level 10: (200+100)*3+1000 = 1900, 200/1900 ≈ 0.105, per ≈ 1/1.105 ≈ 0.905,
        // animation speed ≈ 1.105. Attack speed 0 gives exactly 1 for both.
        m_attackSpeedPer = 1.0f / (1.0f + m_attackSpeed * 1.0f / ((m_attackSpeed + m_level * m_level) *3 + 1000));
        m_animationSpeed = 1.0f / m_attackSpeedPer;
    }

    public override void SetInfo(gs2c_look_info_player playerInfo)
    {
        m_weaponConfigID = playerInfo.weapon;
        m_weaponStrong = playerInfo.weapon_strong;
        m_weaponStart = playerInfo.equip_star;
        m_wings = playerInfo.wing;
        m_camp = playerInfo.camp;
        base.SetInfo(playerInfo);
        m_attackSpeed = playerInfo.attack_speed;
        // Same formula as the property message, again evaluated after base.SetInfo.
        m_attackSpeedPer = 1.0f / (1.0f + m_attackSpeed * 1.0f / ((m_attackSpeed + m_level * m_level)*3 + 1000));
        m_animationSpeed = 1.0f / m_attackSpeedPer;
    }
}
