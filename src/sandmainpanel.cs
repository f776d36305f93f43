/*
 * Main page of the sandcastle UI. It shows the current holder league's name and one 3D model per
 * parent slot, with a caption label under each slot. The models follow the winning players'
 * careers in list order, and any leftover slots are filled with the class models not yet used. The
 * model names are joined into a ';'-separated key, and the models are rebuilt only when that key
 * changes. The worship button sends a worship request and picks a statue model from the first
 * winner's career. The join button sends a pre-enter request for the activity.
 */
using UnityEngine;
using System.Collections.Generic;

public class sandmainpanel : sandpanelbase
{
    [SerializeField]
    protected GameObject m_ToWorshipBtn;
    [SerializeField]
    protected UILabel m_Nowguild;
    [SerializeField]
    protected List<GameObject> m_ModelPrentPos;
    [SerializeField]
    protected GameObject m_JoinBtn;
    [SerializeField]
    protected GameObject m_JoinEffect;

    private const string WARRIOR_MODEL_NAME = "1ZS01_LV90_KuangLongZhanKai";
    private const string MASTER_MODEL_NAME = "1FS02_LV90_NiHuoYanLongYi";
    private const string TAOIST_MODEL_NAME = "1DS01_LV90_TongTianDiYuJia";
    /// <summary>
    /// One spawned model per slot, indexed like m_ModelPrentPos; the array length limits the panel
    /// to three slots.
    /// </summary>
    private GameObject[] m_ModelList = new GameObject[3];

    /// <summary>
    /// Last model key built by SetData; comparing against it keeps the existing models when nothing
    /// changed.
    /// </summary>
    private string m_ModelSort = string.Empty;

    /// <summary>
    /// Indexed by career minus one, so careers 1, 2 and 3 select entries 0, 1 and 2.
    /// </summary>
    private string[] MoBaiMoldeName = new string[3] {"ZS_DiaoXiang01","FS_DiaoXiang01","DS_DiaoXiang01"};

    private void Awake()
    {
        // Keeps the join effect in step with m_ActivityState while the panel exists, not only when
        // it is shown.
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Guild_ShabakeJoinEffect, new System.Action(Effect));
    }

    void Start()
    {
        UIEventListener.Get(m_ToWorshipBtn).onClick += ToWorshipHandler;
        UIEventListener.Get(m_JoinBtn).onClick += JoinHandler;
	}

    void OnDestroy()
    {
        UIEventListener.Get(m_ToWorshipBtn).onClick -= ToWorshipHandler;
        UIEventListener.Get(m_JoinBtn).onClick -= JoinHandler;
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Guild_ShabakeJoinEffect, new System.Action(Effect));
    }

	public override void OnInit(UISandcastle _sand)
	{
		base.OnInit (_sand);
	}

	public override void OnShow()
	{
		base.OnShow ();
        // Effect runs before SetData so the join highlight is right even when the models are not
        // rebuilt.
        Effect();
        SetData();
	}

    public override void OnHide()
    {
        base.OnHide();
    }

    private void ToWorshipHandler(GameObject go)
    {
        // An empty host player name shows a localized message and stops before any request is sent
        // or the model is chosen.
        if (SingleInstance.SingleInstance<GuildInfo>.instance.host_player_name == string.Empty)
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(910206));
            return;
        }
        ProtoNetWorkMessage.c2gs_worship_info req = new ProtoNetWorkMessage.c2gs_worship_info();
        SingleInstance.SingleInstance<MapServer>.instance.Send(req, ProtoNetWorkMessage.GameCode.cmd_c2gs_worship_info);


        // The statue comes from the first winner's career; career 2, for example, selects
        // MoBaiMoldeName[1].
        SingleInstance.SingleInstance<WorshipSystemManager>.instance.modelName = MoBaiMoldeName[SingleInstance.SingleInstance<GuildInfo>.instance.m_Winer_Players[0].career - 1];
    }

    private void JoinHandler(GameObject go)
    {
        // When the activity state is 1 the sandcastle control UI is closed first; the enter
        // request is sent either way.
        if (SingleInstance.SingleInstance<GuildInfo>.instance.m_ActivityState == 1)
        {
            SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UISandcastleControll>(PanelShowStyle.Nomal);
        }
        ProtoNetWorkMessage.c2gs_pre_enter_map_activity req = new ProtoNetWorkMessage.c2gs_pre_enter_map_activity();
        req.activity_id = (int)ProtoNetWorkMessage.ActivityType.ACTIVITY_CMSW;
        SingleInstance.SingleInstance<MapServer>.instance.Send(req, ProtoNetWorkMessage.GameCode.cmd_c2gs_pre_enter_map_activity);
    }

    void SetData()
    {
        // With no winners every slot gets the default caption, and the models are the three class
        // models in fixed order.
        if (SingleInstance.SingleInstance<GuildInfo>.instance.m_Winer_Players.Count < 1)
        {
            UpdateName(false);
            string sort = string.Format("{0};{1};{2}", WARRIOR_MODEL_NAME, MASTER_MODEL_NAME, TAOIST_MODEL_NAME);
            if (!m_ModelSort.Equals(sort))
            {
                m_ModelSort = sort;
                CreateModelBySort();
            }
        }
        else
        {
            UpdateName(true);
            string sort = string.Empty;
            // Slots with a winner use that winner's career model. Each other slot takes the first
            // of warrior, master and taoist that is not already in the key. For three slots and
            // one winner of career 2 the key becomes master;warrior;taoist.
            for (int i = 0; i < m_ModelPrentPos.Count; i++)
            {
                if (i < SingleInstance.SingleInstance<GuildInfo>.instance.m_Winer_Players.Count)
                {
                    // The last slot gets no trailing separator, so splitting the key gives one
                    // name per slot.
                    if (i == m_ModelPrentPos.Count - 1)
                    {
                        sort += CarrerModelName(SingleInstance.SingleInstance<GuildInfo>.instance.m_Winer_Players[i].career);
                    }
                    else
                    {
                        sort += (CarrerModelName(SingleInstance.SingleInstance<GuildInfo>.instance.m_Winer_Players[i].career) + ";");
                    }
                }
                else
                {
                    if (!sort.Contains(WARRIOR_MODEL_NAME))
                    {
                        if (i == m_ModelPrentPos.Count - 1)
                        {
                            sort += WARRIOR_MODEL_NAME;
                        }
                        else
                        {
                            sort += "1ZS01_LV90_KuangLongZhanKai;";
                        }
                    }
                    else if (!sort.Contains(MASTER_MODEL_NAME))
                    {
                        if (i == m_ModelPrentPos.Count - 1)
                        {
                            sort += MASTER_MODEL_NAME;
                        }
                        else
                        {
                            sort += "1FS02_LV90_NiHuoYanLongYi;";
                        }
                    }
                    else if (!sort.Contains(TAOIST_MODEL_NAME))
                    {
                        if (i == m_ModelPrentPos.Count - 1)
                        {
                            sort += TAOIST_MODEL_NAME;
                        }
                        else
                        {
                            sort += "1DS01_LV90_TongTianDiYuJia;";
                        }
                    }
                }
            }

            // Same check as the no-winner branch: the models are rebuilt only when the key differs
            // from the last one built.
            if (!m_ModelSort.Equals(sort))
            {
                m_ModelSort = sort;
                CreateModelBySort();
            }
        }
    }

    /// <summary>
    /// Maps career 1, 2 and 3 to the warrior, master and taoist models; any other value falls back
    /// to the warrior model.
    /// </summary>
    private string CarrerModelName(int carrer)
    {
        string name = string.Empty;
        switch (carrer)
        {
            case 1:
                name = WARRIOR_MODEL_NAME;
                break;
            case 2:
                name = MASTER_MODEL_NAME;
                break;
            case 3:
                name = TAOIST_MODEL_NAME;
                break;
            default:
                name = WARRIOR_MODEL_NAME;
                break;
        }
        return name;
    }

    void CreateModelBySort()
    {
        // The split count sets how many slots are rebuilt, and it must not go past m_ModelList or
        // m_ModelPrentPos.
        string[] modelName = m_ModelSort.Split(';');
        if (modelName.Length > 0)
        {
            for (int i = 0; i < modelName.Length; i++)
            {
                if (m_ModelList[i] != null)
                {
                    // The previous model in this slot is destroyed immediately, so the old one and
                    // the new one never exist together under the same parent.
                    GameObject.DestroyImmediate(m_ModelList[i]);
                }
                GameObject model = new GameObject();
                model.transform.parent = m_ModelPrentPos[i].transform;
                // SandModel gets its name and effect flag right after AddComponent; the object is
                // given no name of its own.
                SandModel script = model.AddComponent<SandModel>();
                script.modelName = modelName[i];
                script.bEffect = true;
                m_ModelList[i] = model;
            }
        }
    }

    void UpdateName(bool b)
    {
        // An empty host league name shows a localized placeholder instead of a blank label.
        m_Nowguild.text = SingleInstance.SingleInstance<GuildInfo>.instance.host_league_name == string.Empty ? SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(930243) : SingleInstance.SingleInstance<GuildInfo>.instance.host_league_name;
        for (int i = 0; i < m_ModelPrentPos.Count; i++)
        {
            // Each slot must have a child named nowguild_label. The label is checked for null only
            // further down, not here.
            UILabel label = m_ModelPrentPos[i].transform.FindChild("nowguild_label").GetComponent<UILabel>();
            if (b)
            {
                if (i < SingleInstance.SingleInstance<GuildInfo>.instance.m_Winer_Players.Count)
                {
                    ProtoNetWorkMessage.winer_player player = SingleInstance.SingleInstance<GuildInfo>.instance.m_Winer_Players[i];
                    if (label != null && player != null)
                    {
                        string text = string.Empty;
                        // The first winner's caption uses its own format string, and all the other
                        // winners share a second one.
                        if (i == 0)
                        {
                            //{name}
                            text = string.Format(SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(930241), player.name);
                        }
                        else
                        {
                            //{name}
                            text = string.Format(SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(930242), player.name);
                        }
                        label.text =  text;
                    }
                }
                else
                {
                    // A slot with no winner shows the same default caption as the no-winner case.
                    label.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(930233);
                }
            }
            else
            {
                if (label != null)
                {
                    label.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(930233);
                }
            }
        }
    }

    void Effect()
    {
        // The join effect is visible only when m_ActivityState is 1.
        m_JoinEffect.SetActive(SingleInstance.SingleInstance<GuildInfo>.instance.m_ActivityState == 1 ? true : false);
    }
}
