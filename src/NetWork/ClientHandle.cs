/*
 * Manages one TCP client connection with an asynchronous connect and read and a synchronous send.
 * ConnectionServer starts the connect. The Connect callback completes it, starts the first read,
 * and then calls ConnectFail or ConnectSucceed. ReceiveClientData passes each received chunk to
 * the shared MessageCreater and then starts the next read, which forms a chain of callbacks. Send
 * puts an 8-byte header in front of a protobuf-net body and refuses to send while m_isConnected is
 * false.
 */
namespace NetWork
{
    using ProtoBuf;
    using ProtoNetWorkMessage;
    using System;
    using System.IO;
    using System.Net.Sockets;
    using UnityCommon.DebugTools;
    
    public class ClientHandle
    {
        private TcpClient m_handle;
        private byte[] m_data;
        private MessageCreater m_creater;
        private bool m_isConnected;
        private bool m_IsConnection;
        private Exception m_exception;
        private int m_port;
        private MemoryStream m_sendStream;
        private byte[] m_sendData;
        private bool m_isReceive;
        private IAsyncResult m_result;
        
        public ClientHandle()
        {
            // Every ClientHandle feeds the same MessageCreater, which is the m_worker of the
            // MessageCreaterThread singleton.
            this.m_creater = SingleInstance.SingleInstance<MessageCreaterThread>.GetInstance().m_worker;
            this.m_isConnected = false;
            this.m_sendStream = new MemoryStream();
            // This 4096-byte frame buffer is reused by every Send. The 8 header bytes leave room
            // for a body of at most 4088 bytes. A larger body makes CopyTo throw, Send catches and
            // logs the exception, and nothing is sent.
            this.m_sendData = new byte[0x1000];
        }
        
        public bool Connection
        {
            get
            {
                return this.m_IsConnection;
            }
            set
            {
                this.m_IsConnection = value;
            }
        }
        
        /// <summary>
        /// Exceptions raised while starting the connect are caught here, such as a null host or a
        /// port outside 0 to 65535. A failure of the connect itself arrives later in Connect.
        /// </summary>
        public void ConnectionServer(string IPString, int port)
        {
            try
            {
                if (this.m_isConnected)
                {
                    this.DisConnect();
                }
                this.m_handle = new TcpClient();
                this.m_handle.BeginConnect(IPString, port, new AsyncCallback(this.Connect), this.m_handle);
                DebugHelper.Log(DebugTypeEnum.Network, "开始链接", true);
            }
            catch (Exception exception1)
            {
                Exception ex = exception1;
                this.m_exception = ex;
                this.m_isConnected = false;
                DebugHelper.Log(DebugTypeEnum.Network, ex.ToString(), true);
            }
        }
        
        private void Connect(IAsyncResult ar)
        {
            try
            {
                this.m_handle.EndConnect(ar);
                // 0x3e8 is 1000 ms, so a Write in SendClientData that stays blocked throws after
                // about a second, and Send catches it.
                this.m_handle.SendTimeout = 0x3e8;
                this.m_data = new byte[this.m_handle.ReceiveBufferSize];
                // The read starts before m_isConnected is set, so Send keeps refusing until the
                // receive chain is running.
                this.m_result = this.m_handle.GetStream().BeginRead(this.m_data, 0, Convert.ToInt32(this.m_handle.ReceiveBufferSize), new AsyncCallback(this.ReceiveClientData), null);
                this.m_isConnected = true;
                DebugHelper.Log(DebugTypeEnum.Network, "链接完毕", true);
            }
            catch (Exception ex)
            {
                this.m_exception = ex;
                this.m_isConnected = false;
                this.ConnectFail();
                DebugHelper.Log(DebugTypeEnum.Exception, ex.ToString(), true);
                return;
            }
            // This call sits outside the try, so an exception thrown by an override is neither
            // caught here nor turned into ConnectFail.
            this.ConnectSucceed();
        }
        
        public void DisConnect()
        {
            DebugHelper.Log(DebugTypeEnum.Network, "断开链接", true);
            if (this.m_handle != null)
            {
                // Closing the client completes the pending read. Its callback then fails on the
                // closed or null handle, the re-arm in the inner catch fails too, and the read
                // chain stops.
                this.m_handle.Close();
                this.m_handle = null;
            }
            this.m_isConnected = false;
        }
        
        public void Send(IExtensible data, GameCode codeID)
        {
            try
            {
                if (!this.m_isConnected)
                {
                    DebugHelper.Log(DebugTypeEnum.Exception, "Connected is false", true);
                }
                else
                {
                    MemoryStream memoryStream = new MemoryStream();
                    Serializer.Serialize<IExtensible>(memoryStream, data);
                    // ToArray returns only the serialized bytes, so length here is the body length.
                    byte[] buffer = memoryStream.ToArray();
                    int length = buffer.Length;
                    // The header is written with each 4-byte group reversed from BitConverter's
                    // host order. The first group is the body length plus 4, and the second is
                    // codeID. Example: a 10-byte body gives a length field of 14 and sends 18
                    // bytes.
                    byte[] bytes = BitConverter.GetBytes(length + 4);
                    byte[] buffer3 = BitConverter.GetBytes((int) codeID);
                    Array.Reverse(bytes);
                    Array.Reverse(buffer3);
                    bytes.CopyTo(this.m_sendData, 0);
                    buffer3.CopyTo(this.m_sendData, 4);
                    buffer.CopyTo(this.m_sendData, 8);
                    this.SendClientData(this.m_sendData, 8 + length);
                }
            }
            catch (Exception exception1)
            {
                Exception ex = exception1;
                DebugHelper.Log(DebugTypeEnum.Network, "send message error is " + ex.ToString(), true);
            }
        }
        
        public bool IsConnected()
        {
            return this.m_isConnected;
        }
        
        /// <summary>
        /// Writes synchronously on the caller's thread, bounded by the 1000 ms SendTimeout. Any
        /// exception goes up to the catch in Send.
        /// </summary>
        private void SendClientData(byte[] data, int length)
        {
            NetworkStream stream = this.m_handle.GetStream();
            stream.Write(data, 0, length);
            stream.Flush();
        }
        
        private void ReceiveClientData(IAsyncResult ar)
        {
            int length = 0;
            try
            {
                length = this.m_handle.GetStream().EndRead(ar);
                this.m_isReceive = false;
                // A zero-byte read means the peer has closed the connection; it is logged, the
                // connection is closed, and reading stops.
                if (length == 0)
                {
                    DebugHelper.Log(DebugTypeEnum.Network, "接收到字符串长度为 0 ", true);
                    this.DisConnect();
                    return;
                }
                // AddMessage copies the bytes into its own buffer, which is why the BeginRead
                // below can safely reuse m_data.
                this.m_creater.AddMessage(this.m_data, length);
            }
            catch (Exception exception1)
            {
                Exception ex = exception1;
                this.m_exception = ex;
                DebugHelper.Log(DebugTypeEnum.Exception, ex.ToString(), true);
                // Re-arms the read even after a failure. If the stream is gone, the connection is
                // marked as not connected.
                try
                {
                    this.m_result = this.m_handle.GetStream().BeginRead(this.m_data, 0, Convert.ToInt32(this.m_handle.ReceiveBufferSize), new AsyncCallback(this.ReceiveClientData), null);
                }
                catch (Exception ex2)
                {
                    this.m_isConnected = false;
                    DebugHelper.Log(DebugTypeEnum.Exception, ex2.ToString(), true);
                }
                return;
            }
            this.m_result = this.m_handle.GetStream().BeginRead(this.m_data, 0, Convert.ToInt32(this.m_handle.ReceiveBufferSize), new AsyncCallback(this.ReceiveClientData), null);
            this.m_isReceive = true;
        }
        
        /// <summary>
        /// Runs on the Connect callback thread, not on the thread that called ConnectionServer, and
        /// an override must allow for that.
        /// </summary>
        protected virtual void ConnectFail()
        {
            DebugHelper.Log(DebugTypeEnum.Network, "登陆失败", true);
        }
        
        protected virtual void ConnectSucceed()
        {
            DebugHelper.Log(DebugTypeEnum.Network, "登陆成功", true);
        }
    }
}
