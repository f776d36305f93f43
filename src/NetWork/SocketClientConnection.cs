/*
 * Runs a TCP client on a worker thread. Run calls Work repeatedly; Work connects once
 * ConnectServer has stored an address, and while connected it reads available bytes into the
 * message creater, flushes queued outgoing frames, and lets the creater process what it holds.
 * Other threads queue messages with Send, which appends a frame to the shared send buffer under a
 * lock on the socket object, and the flush takes the same lock. UnInit closes the socket and slows
 * the loop until ConnectServer is called again. A lost connection is reported by adding a
 * NetworkException action to the ActionList singleton.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Text;
using System.Net.Sockets;
using System.Net;
using UnityEngine;
using ProtoNetWorkMessage;
using System.Runtime.InteropServices;
using UnityCommon.DebugTools;
using ProtoBuf;

namespace NetWork
{
    #region testsocket
    public class SocketClientConnection : IThreadWorkerBase
    {
        [DllImport("__Internal")]
        private static extern string IOSGetAddressInfo(string host);

        /// <summary>
        /// 数据接受缓存
        /// </summary>
        private byte[] m_result = new byte[20480];
        /// <summary>
        /// 发送缓存
        /// </summary>
        private byte[] m_sendData = new byte[20480];
        /// <summary>
        /// 发送缓存下标
        /// </summary>
        public int m_sendLength = 0;

        /// <summary>
        /// Replaced on each successful Connect and set to null by UnInit.
        /// </summary>
        private System.Net.Sockets.Socket m_socket;
        /// <summary>
        /// Parses incoming bytes into messages. receiveData feeds it, and Work calls its Work on
        /// every connected pass.
        /// </summary>
        private MessageCreater m_creater;
        /// <summary>
        /// True only between a successful Connect and either UnInit or a disconnect detected in
        /// Send. It selects the connected branch of Work.
        /// </summary>
        private bool m_isConnect;

        /// <summary>
        /// Pending connect target, written by ConnectServer and consumed once by Work.
        /// </summary>
        string m_ip = string.Empty;
        int m_port = 0;

        /// <summary>
        /// Set after a successful connect so Work stops trying to connect. ConnectServer clears it.
        /// </summary>
        bool m_isInit = false;

        /// <summary>
        /// Makes SendData raise the connection-lost notification once per connection. Only Connect
        /// sets it back to true.
        /// </summary>
        bool m_isWorking = false;

        /// <summary>
        /// Time of the last heartbeat, or of Init before the first heartbeat.
        /// </summary>
        DateTime m_counter;

        public SocketClientConnection()
        {

        }

        public override void Init()
        {
            try
            {
                m_creater = new MessageCreater();
                m_creater.Init();
                m_counter = DateTime.Now;
            }
            catch (System.Exception e)
            {
                DebugHelper.LogError(DebugTypeEnum.M_UnityCommmon, "socket Create catch Exception ," + e.ToString());
            }
        }


        public override void Work()
        {

            if (m_isConnect)
            {
                try
                {

                    TimeSpan span = DateTime.Now - m_counter;
                    // A heartbeat runs when the Seconds component of the elapsed span exceeds 30
                    // and the socket reports connected. The counter then restarts.
                    if (m_socket.Connected && span.Seconds > 30)
                    {
                        HeartTest();
                        m_counter = DateTime.Now;
                        DebugHelper.Log(DebugTypeEnum.G_NetWork, "HeartTest");

                    }


                    // Order matters here: incoming bytes reach the creater first, then queued
                    // frames are flushed, then the creater handles its buffered data. Exceptions
                    // are only logged, and the next pass tries again.
                    receiveData();
                    SendData();
                    m_creater.Work();
                }
                catch (System.Exception e)
                {

                    DebugHelper.Log(DebugTypeEnum.G_NetWork, e.ToString());
                }


            }
            else
            {
                if (!m_isInit)
                {
                    // Connect is attempted once per ConnectServer call. The address is cleared
                    // whether or not the attempt succeeded, so a failure waits for a new
                    // ConnectServer call.
                    if (m_ip != string.Empty && m_port != 0)
                    {
                        Connect(m_ip, m_port);
                        m_ip = string.Empty;
                        m_port = 0;
                    }
                }
            }

        }


        public override void UnInit()
        {
            if (m_socket != null)
            {
                // Shutdown and Close run only when both flags report connected. Their exceptions
                // are ignored so the reset below always happens.
                if (m_socket.Connected && m_isConnect)
                {
                    try
                    {
                        m_socket.Shutdown(SocketShutdown.Both);
                        m_socket.Close();
                    }
                    catch (System.Exception)
                    {
                    }

                }

            }

            // With m_isConnect cleared, IsConnected returns false without touching the now-null
            // socket.
            m_socket = null;
            m_isConnect = false;
            m_sendLength = 0;

            //设置为10000的时候，其他线程很长时间都跑不上
            //但是却等不到其他线程工作完成
            m_sleepTime = 2000;
        }


        /// <summary>
        /// Stores the target for the worker thread to pick up, and restores the 90 ms loop delay
        /// that UnInit raised to 2000.
        /// </summary>
        public void ConnectServer(string IP, int Port)
        {

            m_ip = IP;
            m_port = Port;
            m_isInit = false;
            m_sleepTime = 90;
        }


        /// <summary>
        /// Sends directly, bypassing the queue and its lock. Any exception, including one from a
        /// null socket, returns false.
        /// </summary>
        public bool SendNow(byte[] data, int length)
        {
            try
            {
                m_socket.Send(data, 0, length, SocketFlags.None);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Probes the link by sending a single zero byte. True means only that the send call did
        /// not throw.
        /// </summary>
        public bool TestConnection()
        {
            byte[] data = new byte[1];
            if (SendNow(data, 1))
                return true;
            else
                return false;
        }

        /// <summary>
        /// 心跳测试实现
        /// </summary>
        protected virtual void HeartTest()
        {
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="data"></param>
        public bool SendData(byte[] data, int length)
        {
            if (!m_socket.Connected)
            {
                if (m_isWorking)
                {
                    m_isWorking = false;
                    SingleInstance.SingleInstance<ActionList>.instance.Add(NetworkHelper.NetworkException, SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(20035));
                }
                return false;
            }

            int sendLength = length;

            int hasSend = 0;
            int sendData = 0;

            bool breakSocket = false;


            // In a frame built by Send, bytes 2 and 3 hold the message code, so this logs the code
            // of the first frame. The data must hold at least 4 bytes.
            byte[] lengthStr = new byte[2];
            Array.Copy(data, 2, lengthStr, 0, 2);


            Debug.LogWarning(BitConverter.ToInt16(lengthStr, 0));

            // Send may write fewer bytes than requested, so the loop resumes at hasSend. Example:
            // length 100 and a first write of 60 means the next call sends bytes 60 to 99.
            while (hasSend != sendLength)
            {
                try
                {
                    sendData = m_socket.Send(data, hasSend, sendLength - hasSend, SocketFlags.None);
                    if (sendData <= 0)
                    {
                        DebugHelper.LogError(DebugTypeEnum.G_NetWork, "send data length is 0");
                    }
                    hasSend = hasSend + sendData;
                }
                catch (System.Net.Sockets.SocketException ee)
                {

                    if (ee.NativeErrorCode.Equals(10035))
                    {
                        //缓冲区满
                        breakSocket = true;

                    }
                    else
                    {
                        Debug.LogError("socket Send data catch Exception, code is " + ee.NativeErrorCode);
                        breakSocket = false;

                    }

                    Debug.LogError("socket Send data catch Exception, code is " + ee);


                    // On failure the bytes already written are dropped from the queue, so the next
                    // flush resumes with the unsent remainder.
                    if (hasSend > 0 && data == m_sendData)
                    {
                        // Example: 100 bytes queued with 60 sent before the failure moves bytes 60
                        // to 99 to index 0 and sets m_sendLength to 40. If nothing was sent, the
                        // queue stays as it was.
                        Array.Copy(m_sendData, hasSend, m_sendData, 0, sendLength - hasSend);
                        m_sendLength = sendLength - hasSend;
                    }
                    SingleInstance.SingleInstance<ActionList>.instance.Add(NetworkHelper.NetworkException, SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(20035));




                    return false;
                }



            }
            // Everything was written, so the queue is emptied. This happens even when the bytes
            // came from a caller's buffer rather than m_sendData.
            m_sendLength = 0;
            return true;


        }

        /// <summary>
        /// 是否连接
        /// </summary>
        /// <returns></returns>
        public bool IsConnected()
        {
            // m_isConnect is checked first, so after UnInit a null socket gives false instead of
            // being dereferenced.
            return m_isConnect && m_socket.Connected;
        }

        public void Send(IExtensible data, GameCode codeID)
        {
            if (!IsConnected())
            {
                DebugHelper.LogError(DebugTypeEnum.G_NetWork, "Connected is false");
                // Only a socket that was connected and has since dropped triggers the reset and
                // the notification. A client that never connected only logs.
                if (m_isConnect && !m_socket.Connected)
                {

                    m_isWorking = false;
                    m_isConnect = false;
                    SingleInstance.SingleInstance<ActionList>.instance.Add(NetworkHelper.NetworkException, SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(20035));
                }




                return;
            }

            System.IO.MemoryStream fs = new System.IO.MemoryStream();


            // Each frame appended to m_sendData is a 2-byte total length (payload plus 4), a
            // 2-byte code, then the payload, with both integers in BitConverter's machine byte
            // order. Example: a 10-byte payload adds 14 bytes, with 14 in the length field.
            Serializer.Serialize(fs, data);

            // GetBuffer returns the stream's backing array, which can be longer than the data.
            // Only fs.Length bytes are counted into m_sendLength.
            byte[] proto = fs.GetBuffer();


            short length = (short)fs.Length;

            byte[] lengthStr = BitConverter.GetBytes((Int16)(length + 4));

            int codeInt = (int)codeID;
            byte[] codeStr = BitConverter.GetBytes((Int16)codeID);



            // The socket is read once into a local so Enter and Exit use the same object. The
            // flush locks that same instance, so a frame is never sent half-appended.
            Socket socket = m_socket;

            Monitor.Enter(socket);
            try
            {
                lengthStr.CopyTo(m_sendData, m_sendLength);
                m_sendLength = m_sendLength + 2;

                codeStr.CopyTo(m_sendData, m_sendLength);

                m_sendLength = m_sendLength + 2;

                proto.CopyTo(m_sendData, m_sendLength);

                m_sendLength = m_sendLength + length;
            }
            finally
            {
                Monitor.Exit(socket);
            }



        }

        private bool Connect(string IP, int Port)
        {

            try
            {
                bool ipv6 = false;

                // Only numeric addresses are accepted. A host name makes Parse throw, which leads
                // to ConnectFail and a false return.
                IPAddress ipAddress = IPAddress.Parse(IP);


                if (ipv6)
                {
                    m_socket = new Socket(AddressFamily.InterNetworkV6,
                                        SocketType.Stream,
                                        ProtocolType.Tcp);
                }
                else
                {
                    m_socket = new Socket(AddressFamily.InterNetwork,
                                         SocketType.Stream,
                                         ProtocolType.Tcp);
                }

                // This is a blocking connect on the worker thread. The timeouts set below apply to
                // later Send and Receive calls.
                m_socket.Connect(ipAddress, Port);

                //设置发送和接收超时时间
                m_socket.SendTimeout = 1000;
                m_socket.ReceiveTimeout = 1000;


                m_shouldStop = false;
            }
            catch (System.Exception e)
            {

                Debug.Log(e.ToString());

                ConnectFail();

                return false;
            }


            m_isConnect = true;
            m_isInit = true;

            m_isWorking = true;
            // A new creater replaces the one from Init or from the previous connection.
            m_creater = new MessageCreater();
            m_creater.Init();



            try
            {
                // ConnectSucceed runs on the thread that called Work. An exception from it is
                // logged, and the connection stays up.
                ConnectSucceed();
            }
            catch (System.Exception e)
            {
                Debug.Log(e.ToString());
                DebugHelper.LogError(DebugTypeEnum.G_NetWork, "异步操作,不要使用unity自带对象");
            }

            return true;
        }

        /// <summary>
        /// Drains the bytes the socket reports as available on entry, in chunks no larger than the
        /// 20480-byte buffer, passing each chunk and its length to the creater. Example: 30000
        /// available gives a 20480-byte read followed by a 9520-byte read.
        /// </summary>
        private bool receiveData()
        {

            try
            {

                if (m_socket != null && m_socket.Connected == true && m_socket.Available > 0)
                {
                    int length = 0;
                    int receiveSize = m_socket.Available;

                    while (true)
                    {

                        int left = (m_result.Length <= m_socket.Available) ? m_result.Length : m_socket.Available;

                        int dataLength = m_socket.Receive(m_result, left, SocketFlags.None);

                        length = length + dataLength;

                        // A zero-byte read means the peer closed the connection. The method
                        // returns false and leaves the connection flags unchanged.
                        if (dataLength == 0)
                        {
                            DebugHelper.LogError(DebugTypeEnum.G_NetWork, "receive Data length is 0");
                            return false;
                        }

                        m_creater.AddMessage(m_result, dataLength);

                        // Bytes that arrive after the Available snapshot can push the total past
                        // receiveSize. That case is logged, but the bytes are still delivered.
                        if (length >= receiveSize)
                        {
                            if (length > receiveSize)
                            {
                                DebugHelper.LogError(DebugTypeEnum.G_NetWork, "receive Data length more than length");
                            }
                            break;
                        }
                    }
                }
                else if (m_socket.Available == 0)
                {
                    return true;
                }
                else
                {
                    DebugHelper.LogError(DebugTypeEnum.G_NetWork, "error ");
                }

            }
            catch (System.Exception e)
            {
                DebugHelper.LogError(DebugTypeEnum.G_NetWork, "socket receive data catch Exception : " + e.ToString());
                return false;
            }


            return true;

        }




        private void ReceiveAsya()
        {

            try
            {

                if (m_socket != null && m_socket.Connected == true)
                {
                }

            }
            catch (System.Exception e)
            {
                DebugHelper.LogError(DebugTypeEnum.G_NetWork, "socket receive data catch Exception : " + e.ToString());
                return;
            }
        }

        private void ReceiveAsyaData(IAsyncResult ar)
        {
            int length = m_socket.EndReceive(ar);
            if (length > 0)
            {
                m_creater.AddMessage(m_result, m_result.Length);
            }
        }



      

        /// <summary>
        /// Flushes the queue under the socket lock shared with Send, so no frame is appended while
        /// a flush is in progress. Nothing happens when the queue is empty.
        /// </summary>
        private void SendData()
        {
            Socket socket = m_socket;

            Monitor.Enter(socket);
            try
            {
                if (m_sendLength > 0)
                {
                    SendData(m_sendData, m_sendLength);
                }
            }
            finally
            {
                Monitor.Exit(socket);
            }
        }

        protected virtual void ConnectFail()
        {
        }

        protected virtual void ConnectSucceed()
        {
        }

        protected virtual string GetConnectType()
        {
            return string.Empty;
        }

        /// <summary>
        /// Flushes the queue, then queues this message and flushes again, so it goes out on the
        /// calling thread without waiting for Work. Zeroing m_sendLength after the first flush
        /// discards any remainder a failed flush left queued.
        /// </summary>
        public void ImmediatelySend(IExtensible data, GameCode codeID)
        {
            if (m_socket != null)
            {
                SendData();
                m_sendLength = 0;
                Send(data, codeID);
                SendData();
            }
        }

        /// <summary>
        /// Sends the caller's raw bytes between two flushes. Like every successful SendData, the
        /// middle send sets m_sendLength to 0.
        /// </summary>
        public void ImmediatelySend(byte[] data, int length)
        {
            if (m_socket != null)
            {
                SendData();
                m_sendLength = 0;
                SendData(data, length);
                SendData();
            }
        }

        /// <summary>
        /// Resolves this host's addresses and keeps the last IPv4 one. Returns an empty string when
        /// there is none.
        /// </summary>
        public static string GetAddressIP()
        {
            string AddressIP = string.Empty;
            foreach (IPAddress _IPAddress in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
            {
                if (_IPAddress.AddressFamily.ToString() == "InterNetwork")
                {
                    AddressIP = _IPAddress.ToString();
                }
            }
            return AddressIP;
        }
        #endregion
    }
}
