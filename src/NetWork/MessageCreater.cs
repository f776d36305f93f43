/*
 * Turns the received byte stream into messages. Socket callbacks append raw chunks to a
 * 409600-byte buffer with AddMessage. Work holds the same lock while Process cuts out every
 * complete frame and AfterProcess shifts any incomplete tail to the front. A frame is a 2-byte
 * length that counts itself, then a 2-byte message type, then a payload, all read in host byte
 * order. The type selects a builder from the table that Init fills, and each built message goes to
 * the MessageProcesser queue. Init must run before AddMessage or Work, because it creates the
 * buffers and the lock.
 */
namespace NetWork
{
    using NetWorkMessage;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using UnityCommon.DebugTools;
    
    public class MessageCreaterInstance : SingleInstance.SingleInstance<MessageCreaterThread>
    {
        public MessageCreaterInstance()
        {
        }
    }
    
    public class MessageCreaterThread : ThreadBase<MessageCreater>
    {
        public MessageCreaterThread()
        {
        }
    }
    
    public class MessageCreater : IThreadWorkerBase
    {
        private const int TYPESIZE = 2;
        private Dictionary<int, MessageBase.Builder> m_MessageClassNameTable;
        private int m_messageLength;
        private byte[] m_messageArr;
        private byte[] m_proArr;
        private byte[] m_tempArr;
        private MemoryStream m_stream;
        private object m_lock;
        
        public MessageCreater()
        {
        }
        
        public override void Init()
        {
            // 0x64000 is 409600 bytes of pending input. m_tempArr and m_proArr are each 0xa000, or
            // 40960 bytes.
            this.m_messageArr = new byte[0x64000];
            this.m_tempArr = new byte[0xa000];
            this.m_messageLength = 0;
            ClassFinder.Finder.FindClassByID("NetWorkMessage", out this.m_MessageClassNameTable);
            this.m_lock = new object();
            this.m_proArr = new byte[0xa000];
            this.m_stream = new MemoryStream();
        }
        
        public override void Work()
        {
            // Holding m_lock for the whole pass keeps AddMessage from changing m_messageLength
            // while frames are cut out. Every parse and every hand-off to MessageProcesser
            // therefore also runs inside this lock.
            lock (this.m_lock)
            {
                int processLength = this.Process();
                if (processLength > 0)
                {
                    this.AfterProcess(processLength);
                }
            }
        }
        
        public override void UnInit()
        {
        }
        
        /// <summary>
        /// Called from the socket callback thread, while Work runs on the worker thread; both take
        /// m_lock while they touch m_messageLength and the buffer.
        /// </summary>
        public void AddMessage(byte[] arr, int length)
        {
            if ((arr == null) || (length < 0) || (length > arr.Length))
            {
                return;
            }
            lock (this.m_lock)
            {
                // A chunk that doesn't fit in the remaining space is dropped whole, not partly
                // copied. Example: with 409000 bytes pending, a 1000-byte chunk is refused because
                // only 600 bytes remain.
                if ((this.m_messageLength < 0) || (length > (this.m_messageArr.Length - this.m_messageLength)))
                {
                    DebugHelper.Log(DebugTypeEnum.Network, string.Concat(new object[] { "接收缓冲区已满，丢弃数据 长度 ", length, " 已有数据 ", this.m_messageLength }), true);
                    return;
                }
                Array.Copy(arr, 0, this.m_messageArr, this.m_messageLength, length);
                this.m_messageLength += length;
            }
        }
        
        private void GetData(ref byte[] data, int sinceIndex, int length)
        {
            Array.Copy(this.m_messageArr, sinceIndex, data, 0, length);
        }
        
        private int Process()
        {
            if ((this.m_messageArr == null) || (this.m_messageLength < 2))
            {
                return 0;
            }
            int sinceIndex = 0;
            byte[] data = new byte[2];
            while (true)
            {
                if ((this.m_messageLength - sinceIndex) < 2)
                {
                    return sinceIndex;
                }
                this.GetData(ref data, sinceIndex, 2);
                // The length counts its own 2 bytes, so the type plus payload is num2 - 2 bytes.
                // Because it is read as a signed short, a length of 32768 or more comes out
                // negative and fails the check below.
                short num2 = BitConverter.ToInt16(data, 0);
                if ((num2 < 2) || ((num2 - 2) > this.m_proArr.Length))
                {
                    DebugHelper.Log(DebugTypeEnum.Network, "消息长度无效 " + num2, true);
                    // An invalid length counts the rest of the buffer as consumed, so AfterProcess
                    // empties it. Frames parsed earlier in this pass are already queued.
                    return this.m_messageLength;
                }
                if ((this.m_messageLength - sinceIndex) < num2)
                {
                    // A partial frame ends the pass, and its bytes from sinceIndex onward wait for
                    // the next Work. Example: 13 bytes holding one 10-byte frame and 3 bytes of a
                    // longer frame return 10, and AfterProcess keeps the 3 bytes.
                    return sinceIndex;
                }
                sinceIndex += 2;
                this.GetData(ref this.m_proArr, sinceIndex, num2 - 2);
                this.parse(this.m_proArr, num2 - 2);
                sinceIndex += num2 - 2;
                if ((this.m_messageLength - sinceIndex) <= 0)
                {
                    return sinceIndex;
                }
            }
        }
        
        /// <summary>
        /// Moves the unconsumed tail to index 0 by way of m_tempArr. The tail is one partial frame,
        /// under 32768 bytes, so it fits in 40960; m_lock keeps AddMessage from growing it meanwhile.
        /// </summary>
        private void AfterProcess(int ProcessLength)
        {
            this.m_messageLength -= ProcessLength;
            if (this.m_messageLength > 0)
            {
                DebugHelper.Log(DebugTypeEnum.Network, string.Concat(new object[] { "处理数据 长度 ", ProcessLength, "有多余数据", this.m_messageLength }), true);
                Array.Copy(this.m_messageArr, ProcessLength, this.m_tempArr, 0, this.m_messageLength);
                this.m_tempArr.CopyTo(this.m_messageArr, 0);
            }
            else if (this.m_messageLength < 0)
            {
                // This branch is reached when ParseMessage has set m_messageLength to 0 during the
                // pass. Subtracting the consumed count then gives a negative value, which is
                // clamped back to 0.
                DebugHelper.Log(DebugTypeEnum.Network, "m_messageLength 长度 小于 0", true);
                this.m_messageLength = 0;
            }
        }
        
        private void ResetArrLength(int length)
        {
            if (this.m_messageArr.Length < length)
            {
                this.m_messageArr = new byte[length];
            }
        }
        
        /// <summary>
        /// A frame whose body is shorter than 2 bytes (length 2 or 3) has no complete type, and it
        /// is skipped without a log entry.
        /// </summary>
        private void parse(byte[] data, int length)
        {
            if ((length >= 2) && (length <= data.Length))
            {
                byte[] destinationArray = new byte[2];
                Array.Copy(data, destinationArray, 2);
                short msgType = BitConverter.ToInt16(destinationArray, 0);
                byte[] buffer2 = new byte[length - 2];
                Array.ConstrainedCopy(data, 2, buffer2, 0, length - 2);
                // m_stream is reused: the payload is rewritten from position 0, and SetLength
                // trims whatever a longer earlier payload left behind. Example: a 100-byte payload
                // followed by a 20-byte one leaves exactly 20 bytes.
                this.m_stream.Seek(0L, SeekOrigin.Begin);
                this.m_stream.Write(buffer2, 0, length - 2);
                this.m_stream.Seek(0L, SeekOrigin.Begin);
                this.m_stream.SetLength((long) (length - 2));
                this.ParseMessage(msgType, this.m_stream);
            }
        }
        
        private void ParseMessage(int MsgType, MemoryStream stream)
        {
            if (!this.m_MessageClassNameTable.ContainsKey(MsgType))
            {
                DebugHelper.Log(DebugTypeEnum.Network, "获得了客户端未定义的数据 ， MsgType 是 " + MsgType, true);
            }
            else
            {
                MessageBase.Builder builder = this.m_MessageClassNameTable[MsgType];
                MessageBase message = builder.Create();
                if (message == null)
                {
                    DebugHelper.Log(DebugTypeEnum.Network, "MessageBase type Error", true);
                }
                else
                {
                    try
                    {
                        // Create must read everything it needs from the stream before returning,
                        // because the next parse overwrites the same MemoryStream.
                        message.Create(stream);
                        SingleInstance.SingleInstance<MessageProcesser>.GetInstance().AddMessage(message);
                    }
                    catch (Exception exception1)
                    {
                        Exception ex = exception1;
                        DebugHelper.Log(DebugTypeEnum.Network, string.Concat(new object[] { "msg创建出错，msgtype = ", builder, "数据长度 ： ", stream.Length, "   错误内容  ：  ", ex.ToString() }), true);
                        // Setting m_messageLength to 0 discards every buffered byte not yet
                        // parsed. Process sees no data on its next check and returns, and
                        // AfterProcess clamps the negative remainder to 0.
                        this.m_messageLength = 0;
                    }
                }
            }
        }
    }
}
