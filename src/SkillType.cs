public enum SkillType 
{
    /// <summary>
    /// Set is listed with the skill kinds but stands for the quick bar setting.
    /// </summary>
    Actively = 0 ,		//主动技能
    Passivity,			//被动技能
    Set,                //设置快捷栏
}
