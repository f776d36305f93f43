/*
 * Shows the copy-map panel. Once its resource loads, it raises CopyMap_Refresh with the list for
 * m_startIndex and the row to select. SetCommand chooses that list and row, either directly or by
 * looking up a map id. Each refresh after loading resets both values to 1. Before loading
 * finishes, values from SetCommand are kept so that MeshInitOver can use them.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoNetWorkMessage;
/// <summary>
/// 副本场景
/// </summary>
public class UICopy : UIPanelBase<UIPanelControl,UIDataInfoBase>
{
    bool m_initOver = false;

    const string Name = "UICopy";
	// Use this for initialization
	void Start () 
    {
        name = Name;
        InitResource(Name,(b)=> { MeshInitOver(b); });                
	}


    //当资源加载完成时执行
    void MeshInitOver(bool b)
    {
        m_initOver = true;
        SingleInstance<UIEventManager>.instance.OnEvent<List<CopyMap>, short, int>(UIEventEnum.CopyMap_Refresh, SingleInstance<CopyMapManager>.instance.GetList(m_startIndex), m_startIndex, m_rowIndex); 
        //还原
        m_startIndex = 1;
        m_rowIndex = 1;
      }

    //刷新页面
    public static int m_rowIndex = 1;
   short m_startIndex = 1;
   public override void Show()
   {
       //刷新数据
       SingleInstance<UIEventManager>.instance.OnEvent<List<CopyMap>, short, int>(UIEventEnum.CopyMap_Refresh, SingleInstance<CopyMapManager>.instance.GetList(m_startIndex), m_startIndex, m_rowIndex); 
       // Before the resource has loaded, the values are kept for MeshInitOver; afterwards they
       // reset, so the next Show opens at list 1, row 1.
       if (m_initOver)
       {
           m_startIndex = 1;
           m_rowIndex = 1; 
       }
       base.Show();
   }

   public override void Hide()
   {
       base.Hide();
   }

   public override void SetCommand(string command)
   {
       // A plain number selects the list and leaves the row unchanged; "list;id" also picks the
       // row holding that map id. Example: "3;1050" searches list 3, keeping only entries with
       // m_days set, and a match at position 4 sets m_rowIndex to 4.
       if (short.TryParse(command,out m_startIndex))
       {
           m_startIndex = short.Parse(command);
       }
       else
       {
            string[] str = command.Split(';');
            if(str.Length == 2)
            { 
                m_startIndex = short.Parse(str[0]);

                List<CopyMap> tmpList = new List<CopyMap>();
                if (m_startIndex == 3)
                {
                    foreach (CopyMap item in SingleInstance<CopyMapManager>.instance.GetList(m_startIndex))
                    {
                        if(!string.IsNullOrEmpty(item.m_info.m_days))
                        { 
                            tmpList.Add(item);
                        }
                    }
                } 
                else
                {
                    tmpList = SingleInstance<CopyMapManager>.instance.GetList(m_startIndex); 
                }

                for (int i = 0; i < tmpList.Count; i++)
                {
                    if(tmpList[i].m_info.m_id == int.Parse(str[1]))
                    {
                        m_rowIndex = i + 1;
                        // If no entry matches, m_rowIndex keeps its previous value.
                        break;
                    }
                }
            }
            else
            {
                // Any other command form falls back to list 1, row 1.
                m_startIndex = 1;
                m_rowIndex = 1;
            }
        }

       if (m_initOver)
       {
           //刷新数据
           SingleInstance<UIEventManager>.instance.OnEvent<List<CopyMap>, short, int>(UIEventEnum.CopyMap_Refresh, SingleInstance<CopyMapManager>.instance.GetList(m_startIndex), m_startIndex, m_rowIndex);
           //还原
           m_startIndex = 1;
           m_rowIndex = 1; 
       }
   }

   public override bool IsShield()
   {
       return true;
   }
}
