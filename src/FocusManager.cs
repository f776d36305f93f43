/*
 * Tracks nearby targets for the main character in the current scene. Check(mapId) must run first
 * on each scene: it fills m_mainRole if missing and loads the FocusDatas that the other methods
 * read. GetFocusList collects monsters and players within focusArea into a list sorted by
 * ascending value. ChangeBtnState turns RightButton's switch button on or off from the configured
 * priority targets and showArea.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using Role;


   public class FocusManager : SingleInstance.SingleInstance<FocusManager>
    {

       private List<MessageCharacterController> m_FocusList;
       private Dictionary<MessageCharacterController, float> m_FocusDic;

       public MessageCharacterController m_seleteChatacterLast;
       public bool m_btnShow;
       public MainCharacterController m_mainRole;
       FocusDatas m_data;//当前场景关注设置
       public FocusManager()
       {
           // The main role is captured only when the MainCharacter singleton and its controller
           // already exist; otherwise Check fills it in later.
           if (SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.GetInstance() != null && SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control != null)
           {
               m_mainRole = SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control;
           }
       }

       public List<MessageCharacterController> focusList
       {
           get
           {
               return m_FocusList;
           }
       }

       public FocusDatas data
       {
           get
           {
               return m_data;
           }
           set
           {
               m_data = value;
           }
       }

        /// <summary>
        /// 场景目标数据初始化
        /// </summary>
        /// <param name="mapId"></param>
       public void Check(int mapId)
        {
            if (SingleInstance.SingleInstance<FocusManager>.instance.m_mainRole == null && SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control != null)
            {
                SingleInstance.SingleInstance<FocusManager>.instance.m_mainRole = SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control;
            }
            // The scene's config is rebuilt on every call, replacing the previous scene's data.
            m_data = new FocusDatas(mapId);
        }

       public void GetFocusList()
       {
           Dictionary<MessageCharacterController, float> nears = new Dictionary<MessageCharacterController, float>();
           SingleInstance.SingleInstance<MonsterManager>.instance.GetNearList(ref nears, m_mainRole.transform.localPosition, m_data.focusArea);
           SingleInstance.SingleInstance<PlayerManager>.instance.GetNearList(ref nears, m_mainRole.transform.localPosition, m_data.focusArea);
           // Both managers write into one dictionary; sorting by value puts the entry with the
           // smallest value first.
           List<KeyValuePair<MessageCharacterController, float>> sortListNear = nears.OrderBy(p => p.Value).ToList();
           // A new list is built on every call, so focusList is null until the first call.
           m_FocusList = new List<MessageCharacterController>();
           foreach (KeyValuePair<MessageCharacterController, float> target in sortListNear)
           {
               m_FocusList.Add(target.Key);
           }
       }

        /// <summary>
        /// 开关关注目标按钮
        /// </summary>
       public void ChangeBtnState()
        {
            if (m_data.def == null)
            {
                RightButton.SetChangeFocusBtnState(false);  //没有配置
                return;
            }
            if (m_data.def != null && m_data.focusIds.Count != 0)
            {
                MonsterBase m = null;
                // The configured ids act as priorities: the first one with a live monster wins,
                // even if a monster for a later id is closer.
                for (int i = 0; i < m_data.focusIds.Count; i++)     //优先级判断
                {
                    m = SingleInstance.SingleInstance<MonsterManager>.instance.Find(FindMonsterID(m_data.focusIds[i]));
                    if (m != null)
                    {
                        break;
                    }
                }

                if (m != null)
                {
                   float distance = Vector3.Distance(m.m_transform.position ,m_mainRole.transform.localPosition);
                   // The button shows only inside showArea. For example, with showArea 10, a
                   // distance of 12 hides it and a distance of 8 shows it.
                   RightButton.SetChangeFocusBtnState(distance < m_data.showArea);
                }
                else
                    RightButton.SetChangeFocusBtnState(false);
            }
            else                //有配置，显示目标为空或者没有关注目标，默认有
            {
                // Reached when a config row exists but lists no target ids; the button is then
                // always shown.
                RightButton.SetChangeFocusBtnState(true);
            }
        }


       /// <summary>
       /// 某类角色，根据ConfgID获取关注目标的唯一ID
       /// </summary>
       /// <returns></returns>
       public long FindMonsterID(int conId)
       {
           // Returns the key of the first match in dictionary enumeration order, or 0 when no
           // monster has that config id. With several monsters sharing a config id, which one is
           // returned is not fixed.
           long id = 0;
           foreach (var item in SingleInstance.SingleInstance<MonsterManager>.instance.dic)
           {
               if (item.Value.m_info.m_configID == conId)
               {
                   id = item.Key;
                   break;
               }
           }
           return id;
       }
    }
