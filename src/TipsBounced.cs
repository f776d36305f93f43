/*
 * Shows a slide-out tip about a feature the player is working toward, unlocked either by
 * completing tasks or by reaching a level. The shared TipsManager.showDic maps each def's end id
 * to its begin id. Whichever entry enumerates last is the one displayed, with its icon, name and a
 * progress line built from comTaskIDs. Start registers Ref(int,int) for FucReminds events and
 * fills showDic through Ref(). Showing plays the tween in reverse and arms a timer. Update plays
 * the tween forward once the counter passes 10, and BtnCallBack lets the player toggle the tip.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class TipsBounced :MonoBehaviour
{
    [SerializeField]UISprite m_icon;
    [SerializeField] UILabel m_des;
    [SerializeField] UILabel m_tie;

    /// <summary>
    /// Panel that is hidden when showDic is empty and whose local position BtnCallBack checks to
    /// pick a direction.
    /// </summary>
    [SerializeField] GameObject m_go;
    [SerializeField] TweenPosition m_tween;
    [SerializeField] GameObject m_btn;
    private TipsBouncedData m_node;
    /// <summary>
    /// Localized format string taken from def.m_des, kept so that later progress updates can reuse
    /// it with string.Format.
    /// </summary>
    string str_des;
    TimeCounter m_counter;
    /// <summary>
    /// Set whenever the tip is shown. While it is set, Update collapses the tip once the counter
    /// passes 10.
    /// </summary>
    bool m_isFirst = false;
    void Start()
    {
         SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int,int>(UIEventEnum.FucReminds, Ref);
         // Ref() never touches m_counter, so it can run before the counter is created on the next
         // line. Update first reads the counter only after Start has finished.
         Ref();
         m_counter = new TimeCounter();
    }
    void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int,int>(UIEventEnum.FucReminds, Ref);
    }
    /// <summary>
    /// Handles FucReminds events. For type 1, id is a task id that was just completed; for type 2,
    /// id is the player's new level. Any other type does nothing.
    /// </summary>
    public void Ref(int type,int id)
    {

        switch (type)
        {
            case 1://任务
                // showDic keys are end ids, so a hit means id completed the target of a shown tip.
                // That tip is removed, and the new last entry, if there is one, takes its place.
                if (SingleInstance.SingleInstance<TipsManager>.instance.showDic.ContainsKey(id))
                {
                    SingleInstance.SingleInstance<TipsManager>.instance.showDic.Remove(id);
                    if (SingleInstance.SingleInstance<TipsManager>.instance.showDic.Count != 0)
                    {
                        var def = SingleInstance.SingleInstance<TipsManager>.instance.GetDef(SingleInstance.SingleInstance<TipsManager>.instance.showDic.Last().Value);
                        TextureManager.instance.ChangeSpriteByName(m_icon, def.m_icon);
                        m_des.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(def.m_name);
                        str_des = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(def.m_des);
                        // The finished task has just left getList, which may now be empty.
                        if (SingleInstance.SingleInstance<TaskManager>.instance.getList.Count > 0 && SingleInstance.SingleInstance<TipsManager>.Instance.comTaskIDs.ContainsKey(SingleInstance.SingleInstance<TipsManager>.Instance.showDic.Last().Key))
                        {
                            var comIds = SingleInstance.SingleInstance<TipsManager>.Instance.comTaskIDs[SingleInstance.SingleInstance<TipsManager>.Instance.showDic.Last().Key];
                            for (int i = 0; i < comIds.Count; i++)
                            {
                                if (SingleInstance.SingleInstance<TaskManager>.instance.getList[0].def.m_id == comIds[i])
                                {
                                    // Shows comIds.Count - i, which includes the matched current
                                    // task: with 5 ids and a match at index 1 it shows 4. If
                                    // nothing matches, m_tie keeps its previous text.
                                    m_tie.text = string.Format(str_des, comIds.Count - i);
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Nothing is left to show, so the tween collapses and the panel hides.
                        m_tween.PlayForward();
                        m_tween.enabled = true;
                        m_go.SetActive(false);
                    }
                }
                else
                {
                    // Otherwise id may be a begin id. If it unlocks a tip, that tip is displayed
                    // and stored in showDic under its end id.
                    if (SingleInstance.SingleInstance<TipsManager>.instance.IsUnlockByBeginID(id))
                    {
                        var def = SingleInstance.SingleInstance<TipsManager>.instance.GetDef(id);
                        TextureManager.instance.ChangeSpriteByName(m_icon, def.m_icon);
                        m_des.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(def.m_name);
                        str_des = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(def.m_des);
                        m_go.SetActive(true);
                        m_tween.enabled = true;
                        m_tween.PlayReverse();
                        SingleInstance.SingleInstance<TipsManager>.instance.showDic.Add(def.m_endId, id);
                    }
                    else
                    {
                        m_go.SetActive(m_go.activeSelf);
                    }
                    if(m_go.activeSelf)
                    {
                        if(SingleInstance.SingleInstance<TipsManager>.Instance.comTaskIDs.ContainsKey(SingleInstance.SingleInstance<TipsManager>.Instance.showDic.Last().Key))
                        {
                            var comIds = SingleInstance.SingleInstance<TipsManager>.Instance.comTaskIDs[SingleInstance.SingleInstance<TipsManager>.Instance.showDic.Last().Key];
                            for (int i = 0; i < comIds.Count; i++)
                            {
                                if (id == comIds[i])
                                {
                                    // Here id is the task that was just completed, so the extra -
                                    // 1 leaves it out: with 5 ids and id at index 1 it shows 3.
                                    m_tie.text = string.Format(str_des, comIds.Count - i - 1);
                                    break;
                                }
   
                            }
                            // Re-expands the tip and restarts the auto-collapse timer so the
                            // player sees the updated count.
                            m_tween.enabled = true;
                            m_tween.PlayReverse();
                            m_btn.transform.localRotation = Quaternion.Euler(0, 0, 0);
                            m_isFirst = true;
                            m_counter.ResetCounter();
                        }
                    }
                }
                break;
            case 2://等级
                // adds collects def keys at or below the new level, and isShows collects end ids
                // at or below it. Every def is checked here, whatever its m_type.
                List<int> isShows = new List<int>();
                List<int> adds = new List<int>();
                foreach (var item in SingleInstance.SingleInstance<TipsManager>.instance.defDic)
                {
                    if(item.Key <= id)
                    {
                        adds.Add(item.Key);
                    }
                    if(item.Value.m_endId <= id)
                    {
                        isShows.Add(item.Value.m_endId);
                    }
                }

                for (int i = 0; i < adds.Count; i++)
                {

                    // Checks values, which are begin ids, so a def that is already shown is not
                    // added again.
                    if(!SingleInstance.SingleInstance<TipsManager>.instance.showDic.ContainsValue(adds[i]))
                    {
                        SingleInstance.SingleInstance<TipsManager>.instance.showDic.Add(SingleInstance.SingleInstance<TipsManager>.instance.GetDef(adds[i]).m_endId, adds[i]);
                    }
                    
                }

                // Removal runs after the adds, so a def whose end has been reached is gone by the
                // end of the call. At level 20, a def with key 10 and end 20 is added and then
                // removed.
                for (int i = 0; i < isShows.Count; i++)
                {
                    SingleInstance.SingleInstance<TipsManager>.instance.showDic.Remove(isShows[i]);
                }

                if (SingleInstance.SingleInstance<TipsManager>.instance.showDic.Count == 0)
                {
                    m_tween.enabled = true;
                    m_tween.PlayForward();
                    m_go.SetActive(false);
                }
                else
                {
                    var def = SingleInstance.SingleInstance<TipsManager>.instance.GetDef(SingleInstance.SingleInstance<TipsManager>.instance.showDic.Last().Value);
                    TextureManager.instance.ChangeSpriteByName(m_icon, def.m_icon);
                    m_des.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(def.m_name);
                    str_des = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(def.m_des);
                    if(SingleInstance.SingleInstance<TipsManager>.Instance.comTaskIDs.ContainsKey(SingleInstance.SingleInstance<TipsManager>.Instance.showDic.Last().Key))
                    {
                        var comIds =SingleInstance.SingleInstance<TipsManager>.Instance.comTaskIDs[SingleInstance.SingleInstance<TipsManager>.Instance.showDic.Last().Key];
                        for (int i = 0; i < comIds.Count; i++)
                        {
                            // getList[0] is taken as the current task, and the same Count - i
                            // count as in the task branch applies.
                            if (SingleInstance.SingleInstance<TaskManager>.instance.getList[0].def.m_id == comIds[i])
                            {
                                m_tie.text = string.Format(str_des, comIds.Count - i);
                                break;
                            }

                        }
                    }
                    m_go.SetActive(true);
                    m_tween.enabled = true;
                    m_tween.PlayReverse();
                    m_btn.transform.localRotation = Quaternion.Euler(0,0,0);
                    m_isFirst = true;
                    m_counter.ResetCounter();
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Rebuilds showDic from current progress. A type 1 def qualifies when its begin task is
    /// complete, its end task is not, and its end id is not yet a key. Any other type qualifies
    /// when begin &lt;= level &lt; end; for example, begin 10 and end 20 covers levels 10 to 19.
    /// </summary>
    void Ref()
    {
        //刷新界面
        foreach (var item in SingleInstance.SingleInstance<TipsManager>.instance.defDic)
        {
            if (item.Value.m_type == 1)
            {
                if (SingleInstance.SingleInstance<TaskManager>.instance.IsCompleteTask(item.Value.m_beginId) && !SingleInstance.SingleInstance<TaskManager>.instance.IsCompleteTask(item.Value.m_endId) && !SingleInstance.SingleInstance<TipsManager>.instance.showDic.ContainsKey(item.Value.m_endId))
                {
                    SingleInstance.SingleInstance<TipsManager>.instance.showDic.Add(item.Value.m_endId, item.Value.m_beginId);
                }
            }
            else
            {
                if (SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_level >= item.Value.m_beginId && SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_level < item.Value.m_endId && !SingleInstance.SingleInstance<TipsManager>.instance.showDic.ContainsKey(item.Value.m_endId))
                {
                    SingleInstance.SingleInstance<TipsManager>.instance.showDic.Add(item.Value.m_endId, item.Value.m_beginId);
                }
            }
        }

        if (SingleInstance.SingleInstance<TipsManager>.instance.showDic.Count == 0)
        {
            m_tween.enabled = true;
            m_tween.PlayForward();
            m_go.SetActive(false);
        }
        else
        {
            var def = SingleInstance.SingleInstance<TipsManager>.instance.GetDef(SingleInstance.SingleInstance<TipsManager>.instance.showDic.Last().Value);
            TextureManager.instance.ChangeSpriteByName(m_icon, def.m_icon);
            m_des.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(def.m_name);
            str_des = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(def.m_des);

            if (SingleInstance.SingleInstance<TipsManager>.Instance.comTaskIDs.ContainsKey(SingleInstance.SingleInstance<TipsManager>.Instance.showDic.Last().Key))
            {
                var comIds = SingleInstance.SingleInstance<TipsManager>.Instance.comTaskIDs[SingleInstance.SingleInstance<TipsManager>.Instance.showDic.Last().Key];
                for (int i = 0; i < comIds.Count; i++)
                {
                    if (SingleInstance.SingleInstance<TaskManager>.instance.getList[0].def.m_id == comIds[i])
                    {
                        m_tie.text = string.Format(str_des, comIds.Count - i);
                        break;                       
                    }

                }
            }
            m_go.SetActive(true);
            // This path does not reset m_counter, so the timer counts from its creation in Start,
            // which happens right after this call.
            m_tween.PlayReverse();
            m_tween.enabled = true;
            m_btn.transform.localRotation = Quaternion.Euler(0, 0, 0);
            m_isFirst = true;
        }


    }
    void Update()
    {
        if(m_isFirst)
        {
            float countTime = m_counter.GetPassTime();

            // Once the counter has passed 10 since its last reset, the tip collapses once and the
            // arrow turns to 180 degrees. Clearing m_isFirst stops repeats until the tip is shown
            // again.
            if (countTime > 10)
            {
                m_tween.enabled = true;
                m_tween.PlayForward();
                m_btn.transform.localRotation = Quaternion.Euler(0, 0, 180);
                m_isFirst = false;
            }

        }

    }
    /// <summary>
    /// With m_go at the local origin, the tip expands: the tween plays in reverse, the arrow
    /// returns to 0 degrees and the timer restarts. At any other position it calls Play, turns the
    /// arrow to 180 degrees and disarms the auto-collapse.
    /// </summary>
    public void BtnCallBack()
    {
        if (m_go.transform.localPosition == Vector3.zero )
        {
            m_tween.enabled = true;
            m_tween.PlayReverse();
            m_btn.transform.localRotation = Quaternion.Euler(0, 0, 0);
            m_isFirst = true;
            m_counter.ResetCounter();
        }
        else
        {
            m_tween.enabled = true;
            m_tween.Play();
            m_btn.transform.localRotation = Quaternion.Euler(0,0,180);
            m_isFirst = false;
            m_counter.ResetCounter();
        }
    }

}
public class TipsBouncedData
{
    public string m_name;
    public string m_des;
    public string m_iconName;
    public int m_type;
    public void SetData()
    {
        
    }
}
