/*
 * Sub-panel that shows the sandcastle rules from localized strings and has a back button to the
 * main panel.
 */
using UnityEngine;

public class sandrulepanel : sandpanelbase
{
    [SerializeField]
    protected GameObject BackBtn;
    [SerializeField]
    protected UILabel ruleLabel;

    void Start()
    {
        UIEventListener.Get(BackBtn).onClick += BackHandler;
    }

    void OnDestroy()
    {
        UIEventListener.Get(BackBtn).onClick -= BackHandler;
    }

	public override void OnInit(UISandcastle _sand)
	{
		base.OnInit (_sand);
	}

	public override void OnShow()
	{		
		base.OnShow ();
        // Joins four localized strings into one rule text; each literal /n sequence is then
        // replaced with a real newline.
        string str = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(901109) + SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(901311) + SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(901371) + SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(901372);
        ruleLabel.text = str.Replace("/n", "\n"); ;
        // Lets the label's box collider resize to the new text, so the longer rule text stays
        // fully covered.
        ruleLabel.autoResizeBoxCollider = true;
	}

    public override void OnHide()
    {
        base.OnHide();
    }

    void BackHandler(GameObject go)
    {
        m_sandBase.RecaverMainPanel();
    }
}
