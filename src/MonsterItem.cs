/*
 * Draws one boss entry in a selectable list and remembers its look so it can be restored when
 * another entry is picked. SetData loads the boss definition for an id and calls UpdateState.
 * UpdateState styles the entry from the guild's level and copy progress, and saves that styling in
 * lastback and lastname. UpdateChoose moves the shared marker onto the entry and applies the
 * chosen styling. SetStateToFalse puts the saved styling back, so UpdateState must run before it.
 */
using UnityEngine;

public class MonsterItem : MonoBehaviour
{
    /// <summary>
    /// Sprite names for the background; the chosen look overrides either of the other two while the
    /// entry is selected.
    /// </summary>
    private const string back_no_lock = "1fra_hong2";
    private const string back_lock = "1fra_hong2";
    private const string back_choose = "1fra_hong1";

    /// <summary>
    /// Name tints: grey when locked, light grey when open, gold while selected.
    /// </summary>
    private UnityEngine.Color name_lock = new UnityEngine.Color(0.5529412f,0.5529412f,0.5529412f,1);
    private UnityEngine.Color name_no_lock = new UnityEngine.Color(0.8470588f, 0.8470588f, 0.8470588f, 1);
    private UnityEngine.Color name_choose = new UnityEngine.Color(0.9960784f, 0.854902f, 0.4509804f, 1);

    [SerializeField]
    protected UISprite Back;
    [SerializeField]
    protected UISprite Icon;
    [SerializeField]
    protected GameObject Lock;
    [SerializeField]
    protected UILabel Name;
    [SerializeField]
    protected GameObject Kill;
    [SerializeField]
    protected GameObject m_remind;

    /// <summary>
    /// Boss definition id; UICopyFace matches on it when a state update arrives for one boss.
    /// </summary>
    public int ID = 0;

    /// <summary>
    /// Background and name colour as UpdateState set them; SetStateToFalse restores these after a
    /// selection ends.
    /// </summary>
    private string  lastback;
    private Color lastname = new Color();
    private string lastkuang;

    /// <summary>
    /// Set by UpdateChoose and cleared by SetStateToFalse; it keeps a second click from repeating
    /// the selection.
    /// </summary>
    private bool bChoose = false;

    /// <summary>
    /// Stays null if the id lookup fails; UpdateState and UICopyFace both read it.
    /// </summary>
    public LeaguebossDef CurrentDef = null;
    /** Use this for initialization
      * 
      * 
      * */
    void Start()
    {

    }
    /** Update is called once per frame 
      * 
      * 
      * */
    void Update()
    {

    }

    public void SetData(int _id)
    {
        // The id is stored even when the lookup finds nothing, so ID and CurrentDef can disagree.
        ID = _id;
            LeaguebossDef temp = SingleInstance.SingleInstance<LeaguebossDefManager>.instance.GetDataByID(ID);
            if (temp != null)
            {
                CurrentDef = temp;
                Name.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(temp.m_copy_monster_name);
            }
        // Runs outside the null check, so it reads CurrentDef even when no definition was found.
        UpdateState();
    }

    public void UpdateState()
    {
        // Unlocked once the guild level reaches the boss's opening level; for example, level 5
        // against an opening level of 5 is open.
        if (SingleInstance.SingleInstance<GuildInfo>.instance.m_level >= CurrentDef.m_opencopy_level)
        {
            Lock.SetActive(false);
            Back.spriteName = back_no_lock;
            Name.color = name_no_lock;
        }
        else
        {
            Lock.SetActive(true);
            Back.spriteName = back_lock;
            Name.color = name_lock;
        }
        // Saved here, before any selection styling, so the locked or unlocked look is what gets
        // restored later.
        lastback = Back.spriteName;
        lastname = Name.color;

        // Copy state 2 marks the boss as killed; an id missing from m_copyInfo counts as not
        // killed.
        if (SingleInstance.SingleInstance<GuildInfo>.instance.m_copyInfo.ContainsKey(ID) && SingleInstance.SingleInstance<GuildInfo>.instance.m_copyInfo[ID]==2)
        {
            Kill.SetActive(true);
            m_remind.SetActive(false);
        }
        else
        {
            Kill.SetActive(false);
            m_remind.SetActive(true);
        }

        // A locked boss never shows the reminder, even when it has not been killed.
        if (SingleInstance.SingleInstance<GuildInfo>.instance.m_level < CurrentDef.m_opencopy_level)
        {
            m_remind.SetActive(false);
        }
    }

    /// <summary>
    /// Returns true only when this call newly selects the entry; the caller uses that to clear the
    /// others.
    /// </summary>
    public bool UpdateChoose(GameObject _choose)
    {
        // Already chosen: the marker stays where it is and the styling is left alone.
        if (bChoose)
        {
            return false;
        }
        // The marker is one shared object, so re-parenting it here takes it off whichever entry
        // held it before.
        _choose.transform.parent = transform;
        _choose.transform.localPosition = new Vector3(-62f,0,0);
        _choose.transform.localScale = Vector3.one;

        // Overrides the look without touching lastback or lastname, so the unselected look can
        // still be restored.
        Back.spriteName = back_choose;
        Name.color = name_choose;

        bChoose = true;
        return true;
    }

    public void SetStateToFalse()
    {
        bChoose = false;
        // If UpdateState has never run, lastback is null and lastname is the default colour.
        Back.spriteName = lastback;
        Name.color = lastname;
    }
}
