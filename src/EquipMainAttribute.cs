/// <summary>
/// Attribute ids of equipment main attributes; Properties builds its list as UIUnlockFunctionShow does
/// with these ids written out.
/// </summary>
public enum EquipMainAttribute
{
    m_hp_max = 2,
    m_atk_min = 6,
    m_atk_max = 7,
    m_c_atk_min = 8,
    m_c_atk_max = 9,
    m_d_atk_min = 10,
    m_d_atk_max = 11,
    m_def = 12,
    m_c_def = 13,
    m_cri_attack_value = 14,
    m_cri_defence_value = 15,
    m_atk_speed = 16,
    m_hp_rec_rate = 17,
    m_cri_rate = 26,
    m_cri_res_value = 28,
}
