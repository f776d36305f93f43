/// <summary>
/// Tab of UIForge.ShowThisPanel, as ForgeCurrent.OpenThisPanel and NpcTalk use it: 1 strengthen,
/// 2 baptize, 3 inlay, 4 compound.
/// </summary>
public enum UIForgePanelType
{
    Reinforce = 1,
    Refine = 2,
    EmbedGem = 3,
    SyntheticGem = 4,
}
