/*
 * Checks the client's network framing from both ends. One test runs a real MapServer against a
 * local TcpListener; the others feed bytes to MessageCreater by hand. Frame builds what the server
 * would send, and ReadFully reads what the client sent. Replies reach their handlers only when the
 * test pumps MessageProcesser.Update. The handlers' effects are read back from the ChoiceRoleData
 * and TeamManager singletons, whose fields each test saves and restores in finally. The last test
 * uses reflection to match each processer's ID to the GameCode of its message.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using NetWork;
using NetWorkMessage;
using ProtoNetWorkMessage;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The client's framing, int16 length (body + 4) | int16 GameCode | protobuf body, little-endian,
    /// through the game's MapServer connection and MessageCreater, and the processers' message ids.
    /// </summary>
    public class ProtocolFrameTests
    {
        /// <summary>
        /// Serializes with protobuf-net into a fresh buffer; the bytes are a frame's body and give
        /// the expected length.
        /// </summary>
        private static byte[] Body<T>(T message)
        {
            MemoryStream body = new MemoryStream();
            ProtoBuf.Serializer.Serialize(body, message);
            return body.ToArray();
        }

        private static byte[] Frame<T>(GameCode code, T message)
        {
            byte[] body = Body(message);
            // The length field counts the 4 header bytes too, so a 10-byte body gives 14. Both
            // fields are int16 in BitConverter's machine byte order, so a body fits only up to
            // 32763 bytes.
            return BitConverter.GetBytes((short)(body.Length + 4)).Concat(BitConverter.GetBytes((short)code)).Concat(body).ToArray();
        }

        private static void ReadFully(Stream stream, byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                // Read may return fewer bytes than asked, so the loop goes on from the offset
                // reached. A return of 0 means the peer closed before the buffer was full.
                int n = stream.Read(buffer, read, buffer.Length - read);
                Assert.True(n > 0, "the connection closed inside a frame");
                read += n;
            }
        }

        private static void WaitFor(Func<bool> condition)
        {
            // Polls every 10 ms and fails after 5 seconds instead of hanging the run.
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 5000, "timed out");
                System.Threading.Thread.Sleep(10);
            }
        }

        private static TeamManager Team
        {
            get { return SingleInstance.SingleInstance<TeamManager>.instance; }
        }

        private static ChoiceRoleData Roles
        {
            get { return SingleInstance.SingleInstance<ChoiceRoleData>.instance; }
        }

        [Fact]
        public void MapServerSendsARequestFrameAndItsReplyFrameReachesTheProcesser()
        {
            // Port 0 lets the system pick a free port, read back from LocalEndpoint below.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // A MapServer of its own: the game's one may be in use by a game session in this process.
            MapServer server = new MapServer();
            // useKey is the field the reconnect-key handler writes; it is saved here and restored
            // in finally.
            long useKey = Roles.useKey;
            try
            {
                // As GS_Init and NetworkHelper do: start the connection's thread, then give it the address.
                server.Start();
                server.ConnectionServer("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
                // Waiting for a pending connection first keeps AcceptTcpClient from blocking
                // forever if the client never connects.
                WaitFor(listener.Pending);
                using (TcpClient peer = listener.AcceptTcpClient())
                {
                    // Reads on the peer throw after 5 seconds instead of blocking if the frame
                    // never comes.
                    peer.ReceiveTimeout = 5000;
                    NetworkStream stream = peer.GetStream();
                    // Send is called only once the client side reports the connection up.
                    WaitFor(server.IsConnected);

                    c2gs_login login = new c2gs_login();
                    login.account_id = 1234567890123L;
                    login.sign = "signature";
                    login.version = 1;
                    server.Send(login, GameCode.cmd_c2gs_login);

                    byte[] header = new byte[4];
                    ReadFully(stream, header);
                    Assert.Equal(Body(login).Length + 4, BitConverter.ToInt16(header, 0));
                    // The body length is the header's length minus the 4 header bytes.
                    byte[] body = new byte[BitConverter.ToInt16(header, 0) - 4];
                    ReadFully(stream, body);
                    Assert.Equal((short)GameCode.cmd_c2gs_login, BitConverter.ToInt16(header, 2));
                    c2gs_login sent = ProtoBuf.Serializer.Deserialize<c2gs_login>(new MemoryStream(body));
                    Assert.Equal(1234567890123L, sent.account_id);
                    Assert.Equal("signature", sent.sign);
                    Assert.Equal(1, sent.version);

                    // Written as the game server would; nothing handles it until
                    // MessageProcesser.Update runs.
                    gs2c_reconnect_key reply = new gs2c_reconnect_key();
                    reply.key = 987654321L;
                    byte[] frame = Frame(GameCode.cmd_gs2c_reconnect_key, reply);
                    stream.Write(frame, 0, frame.Length);
                    // As Game.Update does each frame.
                    WaitFor(() =>
                    {
                        SingleInstance.SingleInstance<MessageProcesser>.instance.Update();
                        return Roles.useKey == 987654321L;
                    });
                }
            }
            finally
            {
                // As Game.GameDestroy does. The connection queued GameServiceConnectionSuccessful on
                // the ActionList, which a game session in this process would run: drop it (a session
                // at rest has drained that list).
                server.Over();
                SingleInstance.SingleInstance<ActionList>.instance.Destroy();
                Roles.useKey = useKey;
                listener.Stop();
            }
        }

        [Fact]
        public void MessageCreaterWaitsForTheRestOfAFrameSplitAcrossReads()
        {
            gs2c_reconnect_key reply = new gs2c_reconnect_key();
            reply.key = 42L;
            byte[] frame = Frame(GameCode.cmd_gs2c_reconnect_key, reply);
            MessageCreater creater = new MessageCreater();
            creater.Init();
            long useKey = Roles.useKey;
            // -1 marks the key as unset, so any handled key would change it.
            Roles.useKey = -1;
            try
            {
                // Three bytes do not complete the 4-byte header, so Work must keep them and yield
                // no message; useKey stays -1.
                creater.AddMessage(frame.Take(3).ToArray(), 3);
                creater.Work();
                SingleInstance.SingleInstance<MessageProcesser>.instance.Update();
                Assert.Equal(-1L, Roles.useKey);

                // The kept 3 bytes and the rest decode as one frame, and its handler sets 42.
                creater.AddMessage(frame.Skip(3).ToArray(), frame.Length - 3);
                creater.Work();
                SingleInstance.SingleInstance<MessageProcesser>.instance.Update();
                Assert.Equal(42L, Roles.useKey);
            }
            finally
            {
                Roles.useKey = useKey;
            }
        }

        [Fact]
        public void MessageCreaterParsesTwoFramesOfOneReadAndKeepsTheRest()
        {
            gs2c_change_team_set off = new gs2c_change_team_set();
            off.team_set = 0;
            gs2c_reconnect_key key = new gs2c_reconnect_key();
            key.key = 77L;
            gs2c_change_team_set on = new gs2c_change_team_set();
            on.team_set = 1;
            byte[] third = Frame(GameCode.cmd_gs2c_change_team_set, on);
            // One read with two whole frames and the first 3 bytes of a third.
            byte[] read = Frame(GameCode.cmd_gs2c_change_team_set, off)
                .Concat(Frame(GameCode.cmd_gs2c_reconnect_key, key))
                .Concat(third.Take(3)).ToArray();
            MessageCreater creater = new MessageCreater();
            creater.Init();
            bool autoTeam = Team.m_autoTeam;
            long useKey = Roles.useKey;
            // Set to true first, so handling the team_set 0 frame shows up as a change to false.
            Team.m_autoTeam = true;
            try
            {
                creater.AddMessage(read, read.Length);
                creater.Work();
                SingleInstance.SingleInstance<MessageProcesser>.instance.Update();
                // Both whole frames were handled by a single Work and Update.
                Assert.False(Team.m_autoTeam);
                Assert.Equal(77L, Roles.useKey);

                // The kept 3 bytes join the rest of the third frame, whose team_set 1 turns the
                // flag back on.
                creater.AddMessage(third.Skip(3).ToArray(), third.Length - 3);
                creater.Work();
                SingleInstance.SingleInstance<MessageProcesser>.instance.Update();
                Assert.True(Team.m_autoTeam);
            }
            finally
            {
                Team.m_autoTeam = autoTeam;
                Roles.useKey = useKey;
            }
        }

        private static string Plain(string name)
        {
            // Drops underscores and case so spellings compare equal: CMD_LS2C_SelGameServer_Ret
            // and cmd_ls2c_sel_gameserver_ret both become cmdls2cselgameserverret.
            return name.Replace("_", "").ToLowerInvariant();
        }

        /// <summary>
        /// MessageCreater.Init registers each processer of the namespace NetWorkMessage under its ID
        /// field; that ID must be the GameCode of the message the processer decodes, and no two share it.
        /// </summary>
        [Fact]
        public void EachProcesserListensOnTheGameCodeOfItsMessage()
        {
            List<string> wrong = new List<string>();
            Dictionary<int, string> owners = new Dictionary<int, string>();
            foreach (Type type in typeof(MessageBase).Assembly.GetTypes())
            {
                FieldInfo id = type.GetField("ID");
                // Only concrete types of NetWorkMessage with a public ID field are taken as
                // processers.
                if (type.Namespace != "NetWorkMessage" || type.IsAbstract || id == null)
                {
                    continue;
                }
                // The decoded message type is the first generic argument of the processer's base
                // class.
                Type message = type.BaseType.GetGenericArguments()[0];
                int value = (int)id.GetValue(null);
                // GameCode spells a few names otherwise (CMD_LS2C_SelGameServer_Ret for ls2c_sel_gameserver_ret).
                string name = Plain("cmd_" + message.Name);
                // Passes only when a GameCode name matches the message name and that member's
                // value equals the ID.
                if (!Enum.GetNames(typeof(GameCode)).Any(n => Plain(n) == name && (int)Enum.Parse(typeof(GameCode), n) == value))
                {
                    wrong.Add(type.Name + " listens on " + value + " for " + message.Name);
                }
                // A second processer on an ID is reported; owners keeps the last one seen.
                if (owners.ContainsKey(value))
                {
                    wrong.Add(type.Name + " and " + owners[value] + " share " + value);
                }
                owners[value] = type.Name;
            }

            // Requiring more than 150 processers keeps an empty scan from passing. The last line
            // pins one known pairing.
            Assert.True(owners.Count > 150);
            Assert.True(wrong.Count == 0, string.Join("\n", wrong));
            Assert.Equal("processergs2c_change_team_set", owners[23014]);
        }
    }
}
