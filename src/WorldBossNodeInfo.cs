/*
 * Right-hand detail panel for one world boss. SetInfo fills the name, place, description, enter
 * button look, career-specific reward icons and a 3D model, and FixedUpdate keeps the time label
 * current. The enter button runs a chain of checks. If all pass, it sends a pre-transfer request
 * for the boss's map position and line, then closes the panel. Reward slots open item tips, with
 * the index taken from the number in their object name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SingleInstance;

public class WorldBossNodeInfo : MonoBehaviour
{
    [SerializeField]
    UILabel m_name;
    [SerializeField]
    UILabel m_level;
    [SerializeField]
    GameObject m_enterBtn;
    [SerializeField]
    GameObject m_ruleBrn;
    [SerializeField]
    UILabel m_time;

    [SerializeField]
    UILabel m_copyName;

    [SerializeField]
    UILabel m_info;

    [SerializeField]
    GameUnitBase ModelPos;

    [SerializeField]
    GameObject m_ruleInfo;

    [SerializeField]
    List<GameObject> Rewards;
    /// <summary>
    /// Parallel to Rewards: entry i is the item shown in slot i, which RewardItemCallBack looks up.
    /// </summary>
    List<Item> mRewardsItem = new List<Item>();
    WorldBossInfo m_worldBossInfo;

    GameObjectResourceCreater creart;
    void Start()
    {
        UIEventListener.Get(m_enterBtn).onClick = EnterCallBack;
        UIEventListener.Get(m_ruleBrn).onClick = ShowInfo;
        for (int i = 0; i < Rewards.Count; i++)
        {
            // Handlers are added with +=, so any click handler already on the slot is kept.
            UIEventListener.Get(Rewards[i]).onClick += RewardItemCallBack;
        }
    }

    public void SetInfo(WorldBossInfo info)
    {
        m_worldBossInfo = info;
        m_info.text = Helpers.Language(info.m_def.m_info);
        m_copyName.text = string.Format(Helpers.Language(930002), Helpers.Language(info.m_def.m_place));

        MonsterPropertyDef def = MonsterPropertyDefManager.instance.GetDataByID(info.m_def.m_id);

        if (def != null)
        {
            m_name.text = LanguageManager.instance.GetValueById(info.m_def.m_name) + "(" + def.m_level.ToString() + Helpers.instance.GetLanguageString(950065) + ")";
        }
        else
        {
            m_name.text = LanguageManager.instance.GetValueById(info.m_def.m_name) + "(" + (info.m_def.m_id % 100).ToString() + Helpers.instance.GetLanguageString(950065) + ")";
        }



        // A dead boss shows the 1button_fuhuo sprite and hides the ui_qiandao_shengji child. A
        // live boss shows 1button_lv with that child active.
        if (!m_worldBossInfo.m_bAlive)
        {
            m_enterBtn.GetComponentInChildren<UISprite>().spriteName = "1button_fuhuo";
            m_enterBtn.transform.FindChild("ui_qiandao_shengji").gameObject.SetActive(false);
        }
        else
        {
            m_enterBtn.GetComponentInChildren<UISprite>().spriteName = "1button_lv";
            m_enterBtn.transform.FindChild("ui_qiandao_shengji").gameObject.SetActive(true);
        }
        RefRewards();

        // The definition's model scale goes on ModelPos. CreateAction later resets the loaded
        // model's own scale to one, so only this scale applies.
        ModelPos.transform.localScale = new UnityEngine.Vector3((float)info.m_def.m_model_scale, (float)info.m_def.m_model_scale, (float)info.m_def.m_model_scale);
        if (ModelPos.transform.childCount > 0 && null != ModelPos.transform.GetChild(0))
        {
            // DestroyImmediate removes the old model at once rather than at frame end, so
            // childCount and GetChild(0) in CreateAction refer to the new model.
            MonoBehaviour.DestroyImmediate(ModelPos.transform.GetChild(0).gameObject);
        }
        creart = new GameObjectResourceCreater(info.m_def.m_modelname, ModelPos, this.Create, this.CreateAction);

       
    }

    void Create()
    {
        creart.Create();
    }

    void CreateAction(bool b)
    {
        // When the flag is true, the new model's scale is reset to one and the whole ModelPos
        // hierarchy is moved to the UI layer.
        if (b)
        {
            if (ModelPos.transform.childCount > 0 && null != ModelPos.transform.GetChild(0))
            {
                ModelPos.transform.GetChild(0).localScale = Vector3.one;
            }
            UICommon.UICommonMethod.SetLayer(ModelPos.gameObject, LayerMask.NameToLayer("UI"));
        }

    }

    void EnterCallBack(GameObject go)
    {
        // The checks run in order, and each failure returns early: the global isEnterBoss flag,
        // then the boss being alive, then holding at least one of package item 40000004, then the
        // map's minimum level.
        if (!GameGlobalData.instance.isEnterBoss)
        {
            UIEventManager.instance.OnEvent<string>( UIEventEnum.NewMessage , 
                LanguageManager.instance.GetValueById(950075));
            return;
        }
        if (!m_worldBossInfo.m_bAlive)
        {
            UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage,
                LanguageManager.instance.GetValueById(900345));
            return;
        }

        int num = GameGlobalData.instance.playerData.m_items.GetPackageIDItemNum(40000004);

        // With none held, a confirm dialog offers cancel, or a button that pushes the UI state,
        // closes all windows and opens the mall.
        if (num == 0)
        {
            string tipStr = LanguageManager.instance.GetValueById(10061);
            string buy = LanguageManager.instance.GetValueById(70001);
            string cancel = LanguageManager.instance.GetValueById(70002);
            Action buyaction = delegate()
            {   
                UIManager.instance.CloseUI<UICommonHint>();
                
                UIManager.instance.PushState();
                UIManager.instance.CloseAllUI();
                UIManager.instance.OpenUI<UIMall>();
            };
            Action cancelAction = delegate()
            {
                UIManager.instance.CloseUI<UICommonHint>();
            };
            UICommonHint ui =
                 UIManager.instance.OpenUI<UICommonHint>();
            ui.SetHint(
                HintType.ConfirmAndCancel,
                tipStr,
                cancel,
                cancelAction,
                Helpers.instance.GetLanguageString(950062),
                buyaction);

            return;
        }


        // Pathfinding is stopped, and a moving character is teleported, before the level check.
        // Both therefore happen even when that check then fails.
        RoleAutoAction.AutoRealize.instance.StopFindWay();
        CharacterState<CharacterStateType, MainCharacterController> state = MainCharacter.instance.m_control.m_fsmMachine.GetState();

        if (state.KindOf(CharacterStateType.MOVE_STATE))
        {
            MainCharacterMoveState moveState = (object)state as MainCharacterMoveState;
            moveState.Teleport();
        }

        // A failed level check closes the panel after the message, unlike the earlier checks,
        // which leave it open.
        if (Helpers.playerInfo.m_level < MapDefManager.instance.GetDataByID(m_worldBossInfo.m_def.m_mapID).m_minLevel)
        {
            UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage,
                string.Format(Helpers.Language(940601), MapDefManager.instance.GetDataByID(m_worldBossInfo.m_def.m_mapID).m_minLevel));
            UIManager.instance.CloseUI<UIWorldBoss>();
            return;
        }

        ProtoNetWorkMessage.c2gs_pre_transfer_shoes cmd = new ProtoNetWorkMessage.c2gs_pre_transfer_shoes();
        cmd.map_data_id = m_worldBossInfo.m_def.m_mapID;

        int x, y, z;
        // The definition's posX and posY become world x and z with y set to 0. Vector3SCChange.C2S
        // then turns that point into the three integers sent in the request.
        UnityEngine.Vector3 point = new UnityEngine.Vector3(m_worldBossInfo.m_def.m_posX*1f,0f, m_worldBossInfo.m_def.m_posY*1f);

        Vector3SCChange.C2S(point, out x, out y, out z);

        cmd.x = x;
        cmd.y = y;
        cmd.z = z;

        cmd.use_type = 6;
        cmd.use_id = 0;

        // The line comes from the last alive update in ChangeBossState.
        cmd.line_id = m_worldBossInfo.m_line;

        MapServer.instance.Send(cmd, ProtoNetWorkMessage.GameCode.cmd_c2gs_pre_transfer_shoes);

        UIManager.instance.CloseUI<UIWorldBoss>();

        AudioPlayHelper.PlaySFX(4032);
    }

    void FixedUpdate()
    {
        // Runs every fixed step. m_count is read only while the boss is dead, because
        // ChangeBossState sets it to null for a live boss.
        if (m_worldBossInfo != null)
        {
            if (!m_worldBossInfo.m_bAlive)
            {
                m_time.text = m_worldBossInfo.m_count.GetTimeString();
            }
            else
            {
                m_time.text = string.Format(LanguageManager.instance.GetValueById(900346), m_worldBossInfo.m_line);
            }
        }
    }

    public void ShowInfo( GameObject go )
    {
        m_ruleInfo.SetActive(!m_ruleInfo.activeSelf);
    }

    void RefRewards()
    {
        if (m_worldBossInfo.m_def == null)
        {
            return;
        }

        mRewardsItem.Clear();

        int[] itemIds = null;
        // Careers 1, 3 and 2 select m_reward_zs, m_reward_ds and m_reward_fs respectively.
        switch (GameGlobalData.instance.playerData.m_info.m_career)
        {
            case 1:
                {
                    itemIds = Helpers.instance.NormalDecodeToInt(m_worldBossInfo.m_def.m_reward_zs);
                }
                break;
            case 3:
                {
                    itemIds = Helpers.instance.NormalDecodeToInt(m_worldBossInfo.m_def.m_reward_ds);
                }
                break;
            case 2:
                {
                    itemIds = Helpers.instance.NormalDecodeToInt(m_worldBossInfo.m_def.m_reward_fs);
                }
                break;
        }
        for (int i = 0; i < itemIds.Length; i++)
        {
            // Ids beyond the number of reward slots are skipped, so mRewardsItem never outgrows
            // Rewards and stays index-aligned with it.
            if (i < Rewards.Count)
            {
                Item r = new Item(itemIds[i]);
                mRewardsItem.Add(r);
                Rewards[i].transform.FindChild("Icon").GetComponent<UISprite>().spriteName = r.Icon;
                Rewards[i].transform.FindChild("Quality").GetComponent<UISprite>().spriteName = Helpers.instance.GetQualityIconName(r.Quality);
            }
        }
    }
    private void RewardItemCallBack(GameObject sender)
    {
        if (sender.name.StartsWith("Reward"))
        {
            // The part after the first underscore is a 1-based slot number. For example, Reward_2
            // opens tips for mRewardsItem[1]. Slots with no stored item are ignored.
            int i = int.Parse(sender.name.Split('_')[1]) - 1;
            if (i < mRewardsItem.Count)
            {
                UIManager.instance.OpenUI<UIGoodsTips>()
                        .ShowGoodsTips(ShowGoodTipsType.SHOW_OTHER, mRewardsItem[i]);
            }
        }
    }
}
