/*
 * Holds a lock-guarded queue of parsed messages. Other threads enqueue with AddMessage, and Update
 * runs each message's process and then Release before emptying the queue.
 */
using NetWorkMessage;
using System;
using System.Collections.Generic;
using UnityCommon.DebugTools;

public class MessageProcesser : SingleInstance.SingleInstance<MessageProcesser>
{
    private List<MessageBase> m_list;

    public MessageProcesser()
    {
        this.m_list = new List<MessageBase>();
    }

    public void AddMessage(MessageBase message)
    {
        object obj2 = this.m_list;
        lock (obj2)
        {
            this.m_list.Add(message);
        }
    }

    public void Update()
    {
        object obj2 = this.m_list;
        lock (obj2)
        {
            int index = 0;
            while (index < this.m_list.Count)
            {
                try
                {
                    // If process throws, Release is skipped, but Clear still removes the message.
                    // Count is re-read on each pass and the lock is reentrant, so a message that a
                    // handler adds on this thread is handled within this same call.
                    this.m_list[index].process();
                    this.m_list[index].Release();
                }
                catch (Exception exception1)
                {
                    Exception ex = exception1;
                    DebugHelper.LogError(DebugTypeEnum.Exception, "msg处理遇到错误，msgtype = " + this.m_list[index].GetType().ToString() + "   错误内容  ：  " + ex.ToString(), true);
                }
                index++;
            }
            this.m_list.Clear();
        }
    }
}
