/*
 * Fills the end-of-copy result panel each time it is enabled, in one of two modes chosen by
 * SceneHelper.s_currentMapType. On FightLand maps it reads the last arena challenge message to
 * show win or lose, stores that outcome in UArenaData.m_currentValue, fills reward slots from
 * UArenaData.MsgReward and centers the confirm button with the level button hidden. Elsewhere it
 * always shows the win effect and fills the slots from CopyMapManager's parallel reward arrays.
 * Click sends a leave request on FightLand and otherwise just hides the panel.
 */
using UnityEngine;
using SingleInstance;

public class UICopyMapFinishFace : MonoBehaviour 
{
	/// <summary>
	/// The four slot arrays work in parallel: slot i uses m_itemNumber[i], m_item[i], m_qua[i] and
	/// m_go[i]. Both fill paths assume four entries in each array.
	/// </summary>
	[SerializeField]
	private UILabel[] m_itemNumber;

	[SerializeField]
	private UISprite[] m_item;

	[SerializeField]
	private UISprite[] m_qua;
	
	[SerializeField]
	private GameObject[] m_go;

	[SerializeField]
	private UILabel title1;

	[SerializeField]
	private UILabel title2;

    [SerializeField]
    private UIGrid m_grid;

    [SerializeField]
    private UILabel addLabel;

	[SerializeField]
	private GameObject winEffect;

	[SerializeField]
	private GameObject loseEffect;

    [SerializeField]
    private GameObject SureBtn;

    [SerializeField]
    private GameObject LevelBtn;

    /// <summary>
    /// Confirm button position: on the left beside the level button in normal copies, and centered
    /// on FightLand, where the level button is hidden.
    /// </summary>
    private Vector3 SuerBtnLeftV = new Vector3(-215f,-204f,0f);

    private Vector3 SuerBtnCenterV = new Vector3(-7f,-204f,0f);

    public void OnEnable()
    {
        if (SceneHelper.s_currentMapType == CommonEnum.Map_Type.FightLand)
        {
            SureBtn.transform.localPosition = SuerBtnCenterV;
            LevelBtn.SetActive(false);
            title1.text = SingleInstance<Helpers>.instance.GetLanguageString(950059);
            title2.text = SingleInstance<Helpers>.instance.GetLanguageString(950060);
            // The last element of Challenge_Msgs is taken as the current result, so the list must
            // not be empty. Any m_win above zero counts as a win.
            Challenge_Msg msg = SingleInstance<UArenaData>.instance.Challenge_Msgs[SingleInstance<UArenaData>.instance.Challenge_Msgs.Count - 1];
            if (msg.m_win > 0)
            {
                winEffect.SetActive(true);
                SingleInstance<UArenaData>.instance.m_currentValue = true;
                AudioPlayHelper.PlaySFX(3401);
            }
            else
            {
                loseEffect.SetActive(true);
                SingleInstance<UArenaData>.instance.m_currentValue = false;
                AudioPlayHelper.PlaySFX(3402);
            }
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.CopyMap_RefreshNumber);
            int i = 0;
            // Slots are filled in the dictionary's enumeration order of item IDs. MsgReward must
            // hold at most four entries to fit the slot arrays.
            foreach (int number in SingleInstance<UArenaData>.instance.MsgReward.Keys)
            {
                m_go[i].SetActive(true);
                m_itemNumber[i].text = "X" + SingleInstance<UArenaData>.instance.MsgReward[number];
                m_item[i].gameObject.SetActive(true);
                m_item[i].spriteName = SingleInstance<ItemDefManager>.instance.GetDataByID(number).m_bagicon;
                m_qua[i].spriteName = SingleInstance<Helpers>.instance.GetQualityIconName(SingleInstance<ItemDefManager>.instance.GetDataByID(number).m_quality);
                i++;
            }
            // Blanks the unused slots. For example, two rewards fill slots 0 and 1 and clear slots
            // 2 and 3.
            for (int j = i; j < 4; j++)
            {
                m_itemNumber[j].text = string.Empty;
                m_item[j].gameObject.SetActive(false);
                m_go[j].SetActive(false);
            }
            // Repositions the grid after slots were toggled, so the visible slots close up.
            m_grid.Reposition();
        }
        else
        {
            title1.text = SingleInstance<Helpers>.instance.GetLanguageString(70313);
            title2.text = SingleInstance<Helpers>.instance.GetLanguageString(70314);
            SureBtn.transform.localPosition = SuerBtnLeftV;
            LevelBtn.SetActive(true);
            for (int i = 0; i < 4; i++)
            {
                // A slot is shown only when its index lies within m_rewardType and its type is
                // non-zero. Its count comes from m_rewardNumber at the same index. This path calls
                // no grid reposition, so a zero in the middle leaves a hidden slot in place.
                if (i < SingleInstance<CopyMapManager>.instance.m_rewardType.Length && SingleInstance<CopyMapManager>.instance.m_rewardType[i] != 0)
                {
                    m_go[i].SetActive(true);
                    m_itemNumber[i].text = "X" + SingleInstance<CopyMapManager>.instance.m_rewardNumber[i];
                    m_item[i].gameObject.SetActive(true);
                    ItemDef def = SingleInstance<ItemDefManager>.instance.GetDataByID(SingleInstance<CopyMapManager>.instance.m_rewardType[i]);
                    m_item[i].spriteName = def.m_bagicon;
                    m_qua[i].spriteName = SingleInstance<Helpers>.instance.GetQualityIconName(def.m_quality);
                }
                else
                {
                    m_itemNumber[i].text = string.Empty;
                    m_item[i].gameObject.SetActive(false);
                    m_go[i].SetActive(false);
                }
            }
            // Outside FightLand the panel always shows the win effect and sound.
            winEffect.SetActive(true);
            AudioPlayHelper.PlaySFX(3401);
        }
    }
    public void Click()
    {
        // Both effects are switched off whatever the outcome, so the next OnEnable starts with
        // neither one active.
        winEffect.SetActive(false);
        loseEffect.SetActive(false);
        if (SceneHelper.s_currentMapType == CommonEnum.Map_Type.FightLand)
        {
            // On FightLand the panel stays active, and the server's response to the leave request
            // drives what follows. The arena flag is reset here.
            ProtoNetWorkMessage.c2gs_pre_leave_copy_map msg = new ProtoNetWorkMessage.c2gs_pre_leave_copy_map();
            SingleInstance<MapServer>.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_pre_leave_copy_map);
            SingleInstance<UArenaData>.instance.m_currentValue = false;
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
