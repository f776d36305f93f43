// Stand-in for the game's login server and game server, on 127.0.0.1 only. It speaks the client's framing
// (int16 length = body + 4 | int16 GameCode | protobuf-net body, little-endian) with the client's own message
// classes, logs every message it gets with its fields, answers from a script (Script.cs) and pushes messages
// when told. It keeps what the client tells it on the login path (LoginState.cs), so the role list it sends
// back comes from the client's input:
//   c2ls_login_test     the account; it gets a user id (the same one each time)
//   c2gs_login          the user id (account_id) the game connection belongs to
//   c2gs_create_player  a new role of that user ($role until the next)
//   c2gs_delete_player  the role is removed
//   c2gs_enter_game     the chosen role becomes $role
//   c2gs_reconnect      the new connection belongs to the user of that role (player_id), which becomes $role
// Values a script can take ("$name"): request (the message being answered), account, user_id, roles (the
// user's roles), role, game_ip, game_port, login_port, time_ms and time_s (the time now, since 1970).

using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using System.Threading;
using ProtoBuf.Meta;

namespace GameServer
{
    public enum Channel
    {
        Login,
        Game,
    }

    public enum LogKind
    {
        Received,
        Sent,
        Note,
    }

    /// <summary>
    /// One line of the log: a message got or sent (its name, code and fields as JSON; the body in hex when the
    /// client has no class for the code), or a note (connections, errors).
    /// </summary>
    public class LogEntry
    {
        public DateTime Time;
        public Channel Channel;
        public LogKind Kind;
        public int Code;
        public string Name;
        public object Message;
        public string Text;

        public override string ToString()
        {
            string channel = Channel == Channel.Login ? "login" : "game ";
            if (Kind == LogKind.Note)
            {
                return string.Format("{0:HH:mm:ss.fff} {1} ! {2}", Time, channel, Text);
            }
            return string.Format("{0:HH:mm:ss.fff} {1} {2} {3} ({4}) {5}", Time, channel, Kind == LogKind.Received ? "<" : ">", Name, Code, Text);
        }
    }

    public class Server : IDisposable
    {
        public const int c_defaultLoginPort = 20011;
        public const int c_defaultGamePort = 20012;
        public const string c_address = "127.0.0.1";

        /// <summary>
        /// One client connection and what the server knows of it.
        /// </summary>
        private class Session
        {
            public Channel Channel;
            public TcpClient Client;
            public NetworkStream Stream;
            public object SendLock = new object();
            public long UserID;
            public string Account = string.Empty;
            public JsonObject Role;
        }

        private Script m_script;
        private int m_loginPort;
        private int m_gamePort;
        private TcpListener m_loginListener;
        private TcpListener m_gameListener;
        private List<Session> m_sessions = new List<Session>();
        private List<LogEntry> m_log = new List<LogEntry>();
        private volatile bool m_running;

        /// <summary>
        /// A server that answers from script, on the given ports of 127.0.0.1 (0: any free port; LoginPort and
        /// GamePort tell which after Start).
        /// </summary>
        public Server(Script script, int loginPort = c_defaultLoginPort, int gamePort = c_defaultGamePort)
        {
            m_script = script;
            m_loginPort = loginPort;
            m_gamePort = gamePort;
            Catalog = new MessageCatalog();
            State = new LoginState();
        }

        public MessageCatalog Catalog { get; private set; }

        /// <summary>
        /// The script it answers from; another one may be set while it runs.
        /// </summary>
        public Script Script
        {
            get { return m_script; }
            set { m_script = value; }
        }

        public LoginState State { get; private set; }

        public int LoginPort
        {
            get { return m_loginPort; }
        }

        public int GamePort
        {
            get { return m_gamePort; }
        }

        /// <summary>
        /// Where each log line is also written as it comes (the console program sets standard output).
        /// </summary>
        public TextWriter LogWriter { get; set; }

        /// <summary>
        /// Raised for each log line, on the connection's thread.
        /// </summary>
        public event Action<LogEntry> Logged;

        public void Start()
        {
            m_loginListener = new TcpListener(IPAddress.Parse(c_address), m_loginPort);
            m_gameListener = new TcpListener(IPAddress.Parse(c_address), m_gamePort);
            m_loginListener.Start();
            m_gameListener.Start();
            m_loginPort = ((IPEndPoint)m_loginListener.LocalEndpoint).Port;
            m_gamePort = ((IPEndPoint)m_gameListener.LocalEndpoint).Port;
            m_running = true;
            StartThread(() => AcceptLoop(m_loginListener, Channel.Login), "login accept");
            StartThread(() => AcceptLoop(m_gameListener, Channel.Game), "game accept");
            Note(Channel.Login, "listening on " + c_address + ":" + m_loginPort);
            Note(Channel.Game, "listening on " + c_address + ":" + m_gamePort);
        }

        public void Stop()
        {
            if (!m_running)
            {
                return;
            }
            m_running = false;
            m_loginListener.Stop();
            m_gameListener.Stop();
            lock (m_sessions)
            {
                foreach (Session session in m_sessions)
                {
                    session.Client.Close();
                }
                m_sessions.Clear();
            }
        }

        public void Dispose()
        {
            Stop();
        }

        /// <summary>
        /// A copy of the log so far.
        /// </summary>
        public List<LogEntry> Log
        {
            get
            {
                lock (m_log)
                {
                    return new List<LogEntry>(m_log);
                }
            }
        }

        /// <summary>
        /// Waits until a message of that name has been received (counting from log line from on), and returns
        /// its log line, or null when the time runs out.
        /// </summary>
        public LogEntry WaitFor(string name, TimeSpan timeout, int from = 0)
        {
            string key = MessageCatalog.Key(MessageCatalog.StripPrefix(name));
            DateTime end = DateTime.UtcNow + timeout;
            lock (m_log)
            {
                while (true)
                {
                    for (int i = from; i < m_log.Count; i++)
                    {
                        if (m_log[i].Kind == LogKind.Received && MessageCatalog.Key(m_log[i].Name) == key)
                        {
                            return m_log[i];
                        }
                    }
                    TimeSpan left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero)
                    {
                        return null;
                    }
                    Monitor.Wait(m_log, left);
                }
            }
        }

        public bool IsConnected(Channel channel)
        {
            lock (m_sessions)
            {
                return m_sessions.Any(s => s.Channel == channel);
            }
        }

        /// <summary>
        /// Closes every client connection on the channel, as a server that drops its clients; returns how many.
        /// </summary>
        public int Disconnect(Channel channel)
        {
            List<Session> sessions;
            lock (m_sessions)
            {
                sessions = m_sessions.Where(s => s.Channel == channel).ToList();
            }
            foreach (Session session in sessions)
            {
                Note(channel, "closing the connection of a client");
                session.Client.Close();
            }
            return sessions.Count;
        }

        /// <summary>
        /// Sends a message, its fields as in a script (with "$" references, filled from that client's session and
        /// no request), to every client connected on the channel; without a channel, ls2c_ messages go to the
        /// login server's clients and the others to the game server's. Returns how many clients got it.
        /// </summary>
        public int Push(string name, JsonObject fields, Channel? channel = null)
        {
            Channel target = channel ?? (MessageCatalog.StripPrefix(name).StartsWith("ls2c", StringComparison.OrdinalIgnoreCase) ? Channel.Login : Channel.Game);
            List<Session> sessions;
            lock (m_sessions)
            {
                sessions = m_sessions.Where(s => s.Channel == target).ToList();
            }
            if (sessions.Count == 0)
            {
                Note(target, "push " + name + ": no client connected");
            }
            foreach (Session session in sessions)
            {
                Send(session, name, fields ?? new JsonObject(), null);
            }
            return sessions.Count;
        }

        /// <summary>
        /// Push of a message written as in a script: { "name": { fields } }.
        /// </summary>
        public int Push(string message, Channel? channel = null)
        {
            Reply reply = Script.ParseReply(JsonNode.Parse(message), "push");
            return Push(reply.Name, reply.Fields, channel);
        }

        private static void StartThread(ThreadStart work, string name)
        {
            Thread thread = new Thread(work);
            thread.IsBackground = true;
            thread.Name = name;
            thread.Start();
        }

        private void AcceptLoop(TcpListener listener, Channel channel)
        {
            while (m_running)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                client.NoDelay = true;
                Session session = new Session();
                session.Channel = channel;
                session.Client = client;
                session.Stream = client.GetStream();
                lock (m_sessions)
                {
                    m_sessions.Add(session);
                }
                Note(channel, "client connected from " + client.Client.RemoteEndPoint);
                StartThread(() => ReadLoop(session), channel + " client");
            }
        }

        private void ReadLoop(Session session)
        {
            byte[] header = new byte[4];
            try
            {
                while (m_running)
                {
                    if (!ReadFully(session.Stream, header))
                    {
                        break;
                    }
                    int length = BinaryPrimitives.ReadInt16LittleEndian(header);
                    int code = BinaryPrimitives.ReadInt16LittleEndian(header.AsSpan(2));
                    if (length < 4)
                    {
                        Note(session.Channel, "frame length " + length + " is less than 4: closing the connection");
                        break;
                    }
                    byte[] body = new byte[length - 4];
                    if (!ReadFully(session.Stream, body))
                    {
                        break;
                    }
                    Receive(session, code, body);
                }
            }
            catch (Exception e)
            {
                if (m_running)
                {
                    Note(session.Channel, "connection error: " + e.Message);
                }
            }
            lock (m_sessions)
            {
                m_sessions.Remove(session);
            }
            session.Client.Close();
            Note(session.Channel, "client disconnected");
        }

        private static bool ReadFully(Stream stream, byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = stream.Read(buffer, read, buffer.Length - read);
                if (n <= 0)
                {
                    return false;
                }
                read += n;
            }
            return true;
        }

        private void Receive(Session session, int code, byte[] body)
        {
            MessageKind kind = Catalog.FindCode(code);
            LogEntry entry = new LogEntry();
            entry.Channel = session.Channel;
            entry.Kind = LogKind.Received;
            entry.Code = code;
            entry.Name = kind != null ? kind.Name : "unknown";
            JsonObject request = new JsonObject();
            if (kind != null && kind.Type != null)
            {
                try
                {
                    entry.Message = RuntimeTypeModel.Default.Deserialize(new MemoryStream(body), null, kind.Type);
                    request = (JsonObject)MessageValues.ToNode(entry.Message);
                    entry.Text = MessageValues.Print(request);
                }
                catch (Exception e)
                {
                    entry.Text = "cannot decode (" + e.Message + "): " + Convert.ToHexString(body);
                }
            }
            else
            {
                entry.Text = "no message class: " + Convert.ToHexString(body);
            }
            Add(entry);

            Keep(session, entry.Name, request);
            foreach (Reply reply in m_script.RepliesTo(entry.Name))
            {
                Send(session, reply.Name, reply.Fields, request);
            }
        }

        /// <summary>
        /// What the login path tells the server, kept before the script's answer is made.
        /// </summary>
        private void Keep(Session session, string name, JsonObject request)
        {
            switch (MessageCatalog.Key(name))
            {
                case "c2lslogintest":
                    session.Account = Text(request, "account");
                    session.UserID = State.UserID(session.Account);
                    break;
                case "c2gslogin":
                    session.UserID = Number(request, "account_id");
                    session.Account = State.Account(session.UserID) ?? string.Empty;
                    break;
                case "c2gscreateplayer":
                    session.Role = State.CreateRole(session.UserID, request);
                    break;
                case "c2gsdeleteplayer":
                    State.DeleteRole(session.UserID, Number(request, "player_id"));
                    break;
                case "c2gsentergame":
                    session.Role = State.FindRole(session.UserID, Number(request, "player_id"));
                    break;
                case "c2gsreconnect":
                    session.UserID = State.Owner(Number(request, "player_id"));
                    session.Account = State.Account(session.UserID) ?? string.Empty;
                    session.Role = State.FindRole(session.UserID, Number(request, "player_id"));
                    break;
            }
        }

        private JsonNode Variable(Session session, JsonObject request, string name)
        {
            switch (name)
            {
                case "request":
                    return request;
                case "account":
                    return session.Account;
                case "user_id":
                    return session.UserID;
                case "roles":
                    return State.Roles(session.UserID);
                case "role":
                    return session.Role;
                case "game_ip":
                    return c_address;
                case "game_port":
                    return m_gamePort;
                case "login_port":
                    return m_loginPort;
                case "time_ms":
                    return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                case "time_s":
                    return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            }
            return null;
        }

        private void Send(Session session, string name, JsonObject template, JsonObject request)
        {
            MessageKind kind = Catalog.FindName(name);
            if (kind == null || kind.Type == null)
            {
                Note(session.Channel, "cannot send " + name + ": the client has no message class of that name");
                return;
            }
            byte[] frame;
            object message;
            try
            {
                JsonObject fields = Script.Fill(template, v => Variable(session, request, v));
                message = MessageValues.FromNode(fields, kind.Type, warning => Note(session.Channel, "send: " + warning));
                MemoryStream body = new MemoryStream();
                RuntimeTypeModel.Default.Serialize(body, message);
                if (body.Length + 4 > short.MaxValue)
                {
                    Note(session.Channel, "cannot send " + name + ": the body is too long for the frame (" + body.Length + " bytes)");
                    return;
                }
                frame = new byte[body.Length + 4];
                BinaryPrimitives.WriteInt16LittleEndian(frame, (short)frame.Length);
                BinaryPrimitives.WriteInt16LittleEndian(frame.AsSpan(2), (short)kind.Code);
                body.ToArray().CopyTo(frame, 4);
            }
            catch (Exception e)
            {
                Note(session.Channel, "cannot send " + name + ": " + e.Message);
                return;
            }
            try
            {
                lock (session.SendLock)
                {
                    session.Stream.Write(frame, 0, frame.Length);
                }
            }
            catch (Exception e)
            {
                Note(session.Channel, "cannot send " + name + ": " + e.Message);
                return;
            }
            LogEntry entry = new LogEntry();
            entry.Channel = session.Channel;
            entry.Kind = LogKind.Sent;
            entry.Code = kind.Code;
            entry.Name = kind.Name;
            entry.Message = message;
            entry.Text = MessageValues.Print(MessageValues.ToNode(message));
            Add(entry);
        }

        private void Note(Channel channel, string text)
        {
            LogEntry entry = new LogEntry();
            entry.Channel = channel;
            entry.Kind = LogKind.Note;
            entry.Text = text;
            Add(entry);
        }

        private void Add(LogEntry entry)
        {
            entry.Time = DateTime.Now;
            lock (m_log)
            {
                m_log.Add(entry);
                Monitor.PulseAll(m_log);
            }
            TextWriter writer = LogWriter;
            if (writer != null)
            {
                lock (writer)
                {
                    writer.WriteLine(entry.ToString());
                    writer.Flush();
                }
            }
            if (Logged != null)
            {
                Logged(entry);
            }
        }

        private static string Text(JsonObject request, string field)
        {
            JsonNode node;
            return request.TryGetPropertyValue(field, out node) && node != null ? node.ToString() : string.Empty;
        }

        private static long Number(JsonObject request, string field)
        {
            JsonNode node;
            return request.TryGetPropertyValue(field, out node) && node != null ? node.GetValue<long>() : 0;
        }
    }
}
