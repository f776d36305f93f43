/*
 * Loads lottery draw results into the activity's resultData list and raises a result refresh
 * event. Each result's numbers arrive as one comma-separated string and are parsed into a
 * five-element int array. The flag rules match the personal result handler: 1 replaces the list, 2
 * puts the batch at the front in its own order, and any other value stores nothing.
 */
using UnityEngine;
using NetWorkMessage;
using ProtoNetWorkMessage;
namespace NetWorkMessage
{
    public class Processergs2c_open_result : ProcesserBase<gs2c_open_result, Processergs2c_open_result>
    {
        public const int ID = 0x7d3b;
        public Processergs2c_open_result()
        {
        }
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.MsgLog, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            LotteryActivityData data = SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.Lottery) as LotteryActivityData;
            if (null != data)
            {
                if (m_ProtoObj.flag == 1)
                {
                    data.resultData.Clear();
                }
                else if (m_ProtoObj.flag == 2)
                {
                    // The list is reversed because each item is inserted at index 0 below, which
                    // restores the batch's own order at the front.
                    m_ProtoObj.open_results.Reverse();
                }
                LotteryResultItemData resultItemData =null;
                foreach (open_result_info tmp in m_ProtoObj.open_results)
                {
                    resultItemData = new LotteryResultItemData();
                    resultItemData.periods = tmp.period_number;
                    resultItemData.time = tmp.time;
                    // The array always has five slots. A string that does not split into exactly
                    // five parts leaves all five at zero, so "3,1,4" gives {0,0,0,0,0} while
                    // "3,1,4,1,5" gives {3,1,4,1,5}.
                    resultItemData.number = new int[5];
                    string[] tmpArray = tmp.numbers.Split(new char[1] { ','} );
                    if(tmpArray.Length ==5)
                    {
                        // Each of the five parts must be integer text for int.Parse to succeed.
                        resultItemData.number[0] = int.Parse(tmpArray[0]);
                        resultItemData.number[1] = int.Parse(tmpArray[1]);
                        resultItemData.number[2] = int.Parse(tmpArray[2]);
                        resultItemData.number[3] = int.Parse(tmpArray[3]);
                        resultItemData.number[4] = int.Parse(tmpArray[4]);
                    }
                    if (m_ProtoObj.flag == 1)
                    {
                        data.resultData.Add(resultItemData);
                    }
                    else if (m_ProtoObj.flag == 2)
                    {
                        data.resultData.Insert(0,resultItemData);
                    }
  
                }
            }

            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Lottery_ResultRefresh);
        }
    }
}
