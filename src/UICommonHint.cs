/*
 * Panel front end for the common hint. Each public SetHint overload fills the parts it does not
 * take with empty strings, null callbacks and a false toggle, then passes them on to one of two
 * private SetHint methods. Those methods copy everything into CommonHint's static fields and raise
 * BLL_UI_HintRefresh so CommonHint redraws. Start loads the panel resource and raises the same
 * event once loading succeeds, so a hint set before the resource exists is drawn when it arrives.
 */
using System;
using UnityEngine;

public class UICommonHint : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = "UICommonHint";

    private void Start()
    {
        name = UICommonHint.Name;
        InitResource(Name, InitMeshFinish);
    }

    private void InitMeshFinish(bool state)
    {
        // When loading fails the event is not raised and nothing is drawn.
        if (state)
        {
            UIEventManager.instance.OnEvent(UIEventEnum.BLL_UI_HintRefresh);
        }
    }

    /// <summary>
    /// Single centre button; note that text is the second argument here but the last one of the
    /// private SetHint.
    /// </summary>
    public void SetHint(HintType type, string text, string centerLabel, Action center)
    {
        SetHint(type, string.Empty, null, centerLabel, center, string.Empty, null, false, string.Empty, null, text);
    }
    public void SetHint(HintType type, string text, string centerLabel, Action center, bool state, string toggleLabel, Action<bool> toggle)
    {
        SetHint(type, string.Empty, null, centerLabel, center, string.Empty, null, state, toggleLabel, toggle, text);
    }

    /// <summary>
    /// Left and right buttons only; the centre label is empty and its callback null.
    /// </summary>
    public void SetHint(HintType type, string text, string leftLabel, Action left, string rightLabel, Action right)
    {
        SetHint(type, leftLabel, left, string.Empty, null, rightLabel, right, false, string.Empty, null, text);
    }
    public void SetHint(HintType type, string text, string leftLabel, Action left, string rightLabel, Action right, bool state, string toggleLabel, Action<bool> toggle)
    {
        SetHint(type, leftLabel, left, string.Empty, null, rightLabel, right, state, toggleLabel, toggle, text);
    }

    /// <summary>
    /// Three buttons without sprite choice; sprite colors keep whatever an earlier full SetHint
    /// stored.
    /// </summary>
    public void SetHint(HintType type, string text, string leftLabel, Action left, string centerLabel,Action center, string rightLabel, Action right)
    {
        SetHint(type, leftLabel, left, centerLabel, center, rightLabel, right, false, string.Empty, null, text);
    }

	/// <summary>
	/// Full form with toggle; buff icon and info are set empty, so the Buff section of CommonHint
	/// is skipped.
	/// </summary>
	public void SetHint(HintType type, string text, string leftLabel, Action left, UICommonHintSprite leftSpriteName ,string centerLabel,Action center, UICommonHintSprite centerSpriteName ,string rightLabel, Action right, UICommonHintSprite rightSpriteName ,bool state, string toggleLabel, Action<bool> toggle)
	{
        SetHint(type, leftLabel, left , leftSpriteName , centerLabel, center, centerSpriteName , rightLabel, right, rightSpriteName , state, toggleLabel, toggle, text,string.Empty,string.Empty);
	}

    public void SetHint(HintType type, string text, string leftLabel, Action left, UICommonHintSprite leftSpriteName, string centerLabel, Action center, UICommonHintSprite centerSpriteName, string rightLabel, Action right, UICommonHintSprite rightSpriteName)
    {
        SetHint(type, leftLabel, left, leftSpriteName, centerLabel, center, centerSpriteName, rightLabel, right, rightSpriteName, false, string.Empty, null, text, string.Empty, string.Empty);
    }

	/// <summary>
	/// The only public form that sets buff data; the toggle is off and its callback null.
	/// </summary>
	public void SetHint(HintType type, string text, string leftLabel, Action left, UICommonHintSprite leftSpriteName, string centerLabel, Action center, UICommonHintSprite centerSpriteName, string rightLabel, Action right, UICommonHintSprite rightSpriteName , string buffIcon , string buffInfo)
	{
		SetHint(type, leftLabel, left, leftSpriteName, centerLabel, center, centerSpriteName, rightLabel, right, rightSpriteName, false, string.Empty, null, text ,buffIcon , buffInfo);
    }


    /// <summary>
    /// Leaves s_buffIcon, s_buffInfo and the three sprite colors untouched, so values from an
    /// earlier hint stay; they matter only if type has the Buff or LeftCenterRightSpriteName bit.
    /// </summary>
    private void SetHint(HintType type, string leftLabel, Action left, string centerLabel, Action center, string rightLabel, Action right, bool state, string toggleLabel, Action<bool> toggle, string text)
    {
        CommonHint.g_type = type;
        CommonHint.g_leftLabel = leftLabel;
        CommonHint.g_leftEvent = left;
        CommonHint.g_centerLabel = centerLabel;
        CommonHint.g_centerEvent = center;
        CommonHint.g_rightLabel = rightLabel;
        CommonHint.g_rightEvent = right;
        CommonHint.g_toggle = state;
        CommonHint.g_toggleLabel = toggleLabel;
        CommonHint.g_toggleEvent = toggle;
        CommonHint.g_text = text;
        UIEventManager.instance.OnEvent(UIEventEnum.BLL_UI_HintRefresh);
    }

    /// <summary>
    /// Writes every static, then raises the refresh; the sprite colors are used only when type has
    /// the LeftCenterRightSpriteName bit.
    /// </summary>
    private void SetHint(HintType type, string leftLabel, Action left , UICommonHintSprite leftSpriteName , string centerLabel, Action center, UICommonHintSprite centerSpriteName , string rightLabel, Action right , UICommonHintSprite rightSpriteName , bool state, string toggleLabel, Action<bool> toggle, string text , string buffIcon , string buffInfo)
    {
        CommonHint.g_type = type;
        CommonHint.g_leftLabel = leftLabel;
        CommonHint.g_leftEvent = left;
        CommonHint.g_centerLabel = centerLabel;
        CommonHint.g_centerEvent = center;
        CommonHint.g_rightLabel = rightLabel;
        CommonHint.g_rightEvent = right;
        CommonHint.g_toggle = state;
        CommonHint.g_toggleLabel = toggleLabel;
        CommonHint.g_toggleEvent = toggle;
        CommonHint.g_text = text;
		CommonHint.s_buffIcon = buffIcon;
		CommonHint.s_buffInfo = buffInfo;

        // 左中右的  spritename
        CommonHint.g_centerSpriteColor = centerSpriteName;
        CommonHint.g_rightSpriteColor = rightSpriteName;
        CommonHint.g_leftSpriteColor = leftSpriteName;

        UIEventManager.instance.OnEvent(UIEventEnum.BLL_UI_HintRefresh);
    }
}
