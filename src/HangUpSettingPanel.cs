/*
 * Keeps a panel of sell and decompose check boxes, one of each per equipment quality, in step with
 * per-quality flags on the shared LocallySaveFile instance. Start reads the flags into the boxes,
 * hooks click handlers to every object in m_sells and m_decomposes, and subscribes SaveState to
 * the SellDecom settings broadcast. A click flips the matching flag and redraws the box. If that
 * leaves both boxes of one quality checked, the other flag is flipped back, so a click never ends
 * with both boxes of a pair checked. Every Set call here shows a box checked when its flag is
 * false. SaveState later turns the checked boxes into the lists of quality numbers on
 * LocallySaveFile.
 */
using UnityEngine;

public class HangUpSettingPanel : MonoBehaviour {
    /// <summary>
    /// The ten named fields are read only by InitPanel, which sets each box from its own flag; the
    /// click handlers reach the boxes through the two arrays instead.
    /// </summary>
    [SerializeField]
    private GameObject m_equWhiteSell;
    [SerializeField]
    private GameObject m_equGreenSell;
    [SerializeField]
    private GameObject m_equBlueSell;
    [SerializeField]
    private GameObject m_equPurpleSell;
    [SerializeField]
    private GameObject m_equGoldSell;
    [SerializeField]
    private GameObject m_equWhiteDecompose;
    [SerializeField]
    private GameObject m_equGreenDecompose;
    [SerializeField]
    private GameObject m_equBlueDecompose;
    [SerializeField]
    private GameObject m_equPurpleDecompose;
    [SerializeField]
    private GameObject m_equGoldDecompose;

    /// <summary>
    /// Sell boxes by number: each object's name must parse as an int that is both its index here
    /// and a SellDecomType value, because SellToggle uses the one parsed number for the enum switch
    /// and for indexing m_sells and m_decomposes.
    /// </summary>
    [SerializeField]
    private GameObject[] m_sells;
    /// <summary>
    /// Decompose boxes, named and ordered under the same rule as m_sells, so index n in both arrays
    /// is the same quality.
    /// </summary>
    [SerializeField]
    private GameObject[] m_decomposes;

    void Start () {
        // Runs on the SystemSettingManager before InitPanel reads the LocallySaveFile flags, so
        // anything it changes in those flags is what the boxes show.
        SingleInstance.SingleInstance<SystemSettingManager>.instance.GetSellDecoState();
        InitPanel();
        // SaveState is not called on start; it runs when the SellDecom broadcast fires, and
        // OnDestroy removes the same pairing.
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.AddEvent(SettingBroadcast.SellDecom, SaveState);

        foreach (GameObject _go in m_sells)
        {
            // Handlers are added with += rather than assigned, so other click listeners already on
            // these objects keep firing; each box gets one SellToggle because Start runs once per
            // component.
            UIEventListener.Get(_go).onClick += SellToggle;
        }

        foreach (GameObject _go in m_decomposes)
        {
            // Same wiring for the decompose boxes, each calling DecoToggle with its own
            // GameObject.
            UIEventListener.Get(_go).onClick += DecoToggle;
        }
    }

    void OnDestroy()
    {
        // Unhooks only the broadcast; the click listeners live on the box objects and are not
        // touched here.
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.RemoveEvent(SettingBroadcast.SellDecom, SaveState);
    }

    public void OnShow(bool b)
    {
        // NGUITools.SetActive switches the whole panel on or off; Start runs the first time the
        // panel is active.
        NGUITools.SetActive(gameObject, b);
    }

    /// <summary>
    /// Shows every flag inverted: a false flag gives a checked box. Example: bWhiteSell false and
    /// bWhiteDeco true give a checked white sell box and an empty white decompose box. Nothing here
    /// applies the one-of-two rule, so stored flags that are both false show both boxes checked
    /// until one is clicked.
    /// </summary>
    void InitPanel()
    {


        m_equWhiteSell.GetComponent<UIToggle>().Set( !SingleInstance.SingleInstance<LocallySaveFile>.instance.bWhiteSell );
        m_equGreenSell.GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.bGreenSell);
        m_equBlueSell.GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.bBlueSell);
        m_equPurpleSell.GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.bPurpleSell);
        m_equGoldSell.GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.bGoldSell);

        // Decompose boxes follow the same inverted reading of the Deco flags.
        m_equWhiteDecompose.GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.bWhiteDeco);
        m_equGreenDecompose.GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.bGreenDeco);
        m_equBlueDecompose.GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.bBlueDeco);
        m_equPurpleDecompose.GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.bPurpleDeco);
        m_equGoldDecompose.GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.bGoldDeco);
    }

    /// <summary>
    /// 设置出售状态
    /// </summary>
    public void SellToggle(GameObject go)
    {
        

        // Handles a sell box click. The box name is parsed once for the switch and again for each
        // array index; a name that is not a whole number makes int.Parse throw, and a number that
        // matches no listed quality falls to default and changes nothing. Each case repeats the
        // same three steps for its own pair of flags.
        switch ((SellDecomType)int.Parse(go.name))
        {
            case SellDecomType.EquWhite:
                { 

                    // Flip first; the box and the test below both read the new value.
                    SingleInstance.SingleInstance<LocallySaveFile>.instance.bWhiteSell = !SingleInstance.SingleInstance<LocallySaveFile>.instance.bWhiteSell;
                    // The box is set from the flag after the click, so whatever the toggle did on
                    // its own, it ends showing the inverted flag.
                    m_sells[int.Parse(go.name)].GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.bWhiteSell);
                    // Both flags false would mean both boxes checked, so the decompose flag is
                    // flipped to true and its box cleared. Trace: sell true, deco false (decompose
                    // checked); a sell click gives sell false, the test holds, deco becomes true
                    // and only the sell box stays checked. Clicking a checked sell box gives sell
                    // true, the test fails and decompose is left alone.
                    if (( SingleInstance.SingleInstance<LocallySaveFile>.instance.bWhiteDeco == SingleInstance.SingleInstance<LocallySaveFile>.instance.bWhiteSell) && !SingleInstance.SingleInstance<LocallySaveFile>.instance.bWhiteSell)
                    {
                        SingleInstance.SingleInstance<LocallySaveFile>.instance.bWhiteDeco = !SingleInstance.SingleInstance<LocallySaveFile>.instance.bWhiteDeco;
                        m_decomposes[int.Parse(go.name)].GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.bWhiteDeco);
                    }
                    break;
                }
            // Green, blue, purple and gold repeat the white steps with their own flags and the
            // same array index taken from the name.
            case SellDecomType.EquGreen:
                { 
                
                    SingleInstance.SingleInstance<LocallySaveFile>.instance.bGreenSell = !SingleInstance.SingleInstance<LocallySaveFile>.instance.bGreenSell;
                    m_sells[int.Parse(go.name)].GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.bGreenSell);
                    if (( SingleInstance.SingleInstance<LocallySaveFile>.instance.bGreenDeco == SingleInstance.SingleInstance<LocallySaveFile>.instance.bGreenSell) && !SingleInstance.SingleInstance<LocallySaveFile>.instance.bGreenSell)
                    {
                        SingleInstance.SingleInstance<LocallySaveFile>.instance.bGreenDeco = !SingleInstance.SingleInstance<LocallySaveFile>.instance.bGreenDeco;
                        m_decomposes[int.Parse(go.name)].GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.bGreenDeco);
                    }
                    break;
                }
            case SellDecomType.EquBlue:
                {

                    SingleInstance.SingleInstance<LocallySaveFile>.instance.bBlueSell = !SingleInstance.SingleInstance<LocallySaveFile>.instance.bBlueSell;
                    m_sells[int.Parse(go.name)].GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.bBlueSell);
                    if (( SingleInstance.SingleInstance<LocallySaveFile>.instance.bBlueDeco == SingleInstance.SingleInstance<LocallySaveFile>.instance.bBlueSell) && !SingleInstance.SingleInstance<LocallySaveFile>.instance.bBlueSell)
                    {
                        SingleInstance.SingleInstance<LocallySaveFile>.instance.bBlueDeco = !SingleInstance.SingleInstance<LocallySaveFile>.instance.bBlueDeco;
                        m_decomposes[int.Parse(go.name)].GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.bBlueDeco);
                    }
                    break;
                }
            case SellDecomType.EquPurple:
                {

                    SingleInstance.SingleInstance<LocallySaveFile>.instance.bPurpleSell = !SingleInstance.SingleInstance<LocallySaveFile>.instance.bPurpleSell;
                    m_sells[int.Parse(go.name)].GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.bPurpleSell);
                    if (( SingleInstance.SingleInstance<LocallySaveFile>.instance.bPurpleDeco == SingleInstance.SingleInstance<LocallySaveFile>.instance.bPurpleSell) && !SingleInstance.SingleInstance<LocallySaveFile>.instance.bPurpleSell)
                    {
                        SingleInstance.SingleInstance<LocallySaveFile>.instance.bPurpleDeco = !SingleInstance.SingleInstance<LocallySaveFile>.instance.bPurpleDeco;
                        m_decomposes[int.Parse(go.name)].GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.bPurpleDeco);
                    }
                    break;
                }
            case SellDecomType.EquGold:
                {
                    SingleInstance.SingleInstance<LocallySaveFile>.instance.bGoldSell = !SingleInstance.SingleInstance<LocallySaveFile>.instance.bGoldSell;
                    m_sells[int.Parse(go.name)].GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.bGoldSell);
                    if (( SingleInstance.SingleInstance<LocallySaveFile>.instance.bGoldDeco == SingleInstance.SingleInstance<LocallySaveFile>.instance.bGoldSell) && !SingleInstance.SingleInstance<LocallySaveFile>.instance.bGoldSell)
                    {
                        SingleInstance.SingleInstance<LocallySaveFile>.instance.bGoldDeco = !SingleInstance.SingleInstance<LocallySaveFile>.instance.bGoldDeco;
                        m_decomposes[int.Parse(go.name)].GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.bGoldDeco);

                    }
                    break;
                }    
            // Unmatched numbers are ignored; no flag or box changes.
            default:
                break;
        }
    }

    /// <summary>
    /// 设置一键分解状态
    /// </summary>
    public void DecoToggle(GameObject go)
    {

        // Mirror of SellToggle for decompose clicks: the Deco flag is flipped and shown, and if
        // that leaves both flags false the Sell flag is flipped and its box cleared. Name parsing
        // and index rules are the same.
        switch ((SellDecomType)int.Parse(go.name))
        {
            case SellDecomType.EquWhite:
                {
                    
                    SingleInstance.SingleInstance<LocallySaveFile>.instance.bWhiteDeco = !SingleInstance.SingleInstance<LocallySaveFile>.instance.bWhiteDeco;
                    m_decomposes[int.Parse(go.name)].GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.bWhiteDeco);
                    // Trace: white sell false (sell checked), deco true; a decompose click gives
                    // deco false, both flags are false, so sell becomes true and the sell box
                    // empties, leaving decompose the only checked box.
                    if (( SingleInstance.SingleInstance<LocallySaveFile>.instance.bWhiteDeco == SingleInstance.SingleInstance<LocallySaveFile>.instance.bWhiteSell) && !SingleInstance.SingleInstance<LocallySaveFile>.instance.bWhiteDeco)
                    {
                        SingleInstance.SingleInstance<LocallySaveFile>.instance.bWhiteSell = !SingleInstance.SingleInstance<LocallySaveFile>.instance.bWhiteSell;
                        m_sells[int.Parse(go.name)].GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.bWhiteSell);
                    }
                    break;
                }
            case SellDecomType.EquGreen:
                {         
                                   
                    SingleInstance.SingleInstance<LocallySaveFile>.instance.bGreenDeco = !SingleInstance.SingleInstance<LocallySaveFile>.instance.bGreenDeco;
                    m_decomposes[int.Parse(go.name)].GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.bGreenDeco);
                    if (( SingleInstance.SingleInstance<LocallySaveFile>.instance.bGreenDeco == SingleInstance.SingleInstance<LocallySaveFile>.instance.bGreenSell) && !SingleInstance.SingleInstance<LocallySaveFile>.instance.bGreenDeco)
                    {
                        SingleInstance.SingleInstance<LocallySaveFile>.instance.bGreenSell = !SingleInstance.SingleInstance<LocallySaveFile>.instance.bGreenSell;
                        m_sells[int.Parse(go.name)].GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.bGreenSell);
                    }
                    break;
                }
            case SellDecomType.EquBlue:
                {

                    SingleInstance.SingleInstance<LocallySaveFile>.instance.bBlueDeco = !SingleInstance.SingleInstance<LocallySaveFile>.instance.bBlueDeco;
                    m_decomposes[int.Parse(go.name)].GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.bBlueDeco);
                    if (( SingleInstance.SingleInstance<LocallySaveFile>.instance.bBlueDeco == SingleInstance.SingleInstance<LocallySaveFile>.instance.bBlueSell) && !SingleInstance.SingleInstance<LocallySaveFile>.instance.bBlueDeco)
                    {
                        SingleInstance.SingleInstance<LocallySaveFile>.instance.bBlueSell = !SingleInstance.SingleInstance<LocallySaveFile>.instance.bBlueSell;
                        m_sells[int.Parse(go.name)].GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.bBlueSell);
                    }
                    break;
                }
            case SellDecomType.EquPurple:
                {

                    SingleInstance.SingleInstance<LocallySaveFile>.instance.bPurpleDeco = !SingleInstance.SingleInstance<LocallySaveFile>.instance.bPurpleDeco;
                    m_decomposes[int.Parse(go.name)].GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.bPurpleDeco);
                    if (( SingleInstance.SingleInstance<LocallySaveFile>.instance.bPurpleDeco == SingleInstance.SingleInstance<LocallySaveFile>.instance.bPurpleSell) && !SingleInstance.SingleInstance<LocallySaveFile>.instance.bPurpleDeco)
                    {
                        SingleInstance.SingleInstance<LocallySaveFile>.instance.bPurpleSell = !SingleInstance.SingleInstance<LocallySaveFile>.instance.bPurpleSell;
                        m_sells[int.Parse(go.name)].GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.bPurpleSell);
                    }
                    break;
                }
            case SellDecomType.EquGold:
                {
                    SingleInstance.SingleInstance<LocallySaveFile>.instance.bGoldDeco = !SingleInstance.SingleInstance<LocallySaveFile>.instance.bGoldDeco;
                    m_decomposes[int.Parse(go.name)].GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.bGoldDeco);
                    if (( SingleInstance.SingleInstance<LocallySaveFile>.instance.bGoldDeco == SingleInstance.SingleInstance<LocallySaveFile>.instance.bGoldSell) && !SingleInstance.SingleInstance<LocallySaveFile>.instance.bGoldDeco)
                    {
                        SingleInstance.SingleInstance<LocallySaveFile>.instance.bGoldSell = !SingleInstance.SingleInstance<LocallySaveFile>.instance.bGoldSell;
                        m_sells[int.Parse(go.name)].GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.bGoldSell);
                    }
                    break;
                }    
            // Any other number leaves every flag and box as it was.
            default:
                break;
        }
      
    }


    /// <summary>
    /// Rebuilds m_SellList and m_DecoList from what the boxes show, not from the b flags, adding
    /// the parsed name of each checked box. Example: checked sell boxes named 0 and 2 and one
    /// checked decompose box named 3 give m_SellList {0, 2} and m_DecoList {3}.
    /// </summary>
    private void SaveState()
    {
        // Cleared first so a box unchecked since the last save drops out instead of staying in the
        // list.
        SingleInstance.SingleInstance<LocallySaveFile>.instance.m_SellList.Clear();
        foreach (GameObject _go in m_sells)
        {
            // Unchecked boxes are skipped; list order follows array order.
            if (!_go.GetComponent<UIToggle>().value) continue;
             SingleInstance.SingleInstance<LocallySaveFile>.instance.m_SellList.Add(int.Parse(_go.name));
        }

        // Same rebuild for the decompose boxes; the two lists are filled independently.
        SingleInstance.SingleInstance<LocallySaveFile>.instance.m_DecoList.Clear();
        foreach (GameObject _go in m_decomposes)
        {
            if (!_go.GetComponent<UIToggle>().value) continue;
            SingleInstance.SingleInstance<LocallySaveFile>.instance.m_DecoList.Add(int.Parse(_go.name));
        }

        
    }

    
}
