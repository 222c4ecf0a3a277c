// Stand-in for the game's server: its TCP side. Each message is a 2-byte big-endian length and the
// sproto-packed package header {type, session} plus body, the framing src/NetMgr.cs speaks; requests
// are answered by ServerLogic, server pushes carry an S2C tag and no session. Also hosts the web API.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using GameNetwork;
using Sproto;
using SprotoType;

namespace GameServerStandIn
{
    /// <summary>
    /// Accepts loopback TCP clients and serves each one on its own task. Serve reads frames until
    /// the client goes. Dispatch decodes each request and asks ServerLogic under a lock on Logic.
    /// It stamps error_code, where a Refused gives its own code and any other exception gives
    /// PARAM_ERROR, and answers only requests that carry a session. A successful login pushes
    /// kick_user to the older connections holding the same account and closes them. The accept
    /// task, every Serve task, KickOlder and Stop all use _sessions, so each use locks it. On exit,
    /// Serve logs the account out, drops the session and closes it.
    /// </summary>
    public class GameServer
    {
        public readonly ServerConfig Config;
        public readonly ServerLogic Logic;
        public readonly WebApi Web;
        public int Port { get; private set; }
        public int WebPort { get; private set; }

        private TcpListener _listener;
        private readonly List<ClientSession> _sessions = new List<ClientSession>();

        public GameServer(ServerConfig config = null)
        {
            Config = config ?? ServerConfig.Load();
            Logic = new ServerLogic(Config, new ServerTables());
            Web = new WebApi(Config);
        }

        /// <summary> Listens on 127.0.0.1: port 0 takes a free port (see Port / WebPort after the call). </summary>
        public void Start(int port, int webPort)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            WebPort = webPort != 0 ? webPort : FreePort();
            Web.Start(WebPort);
            Console.WriteLine($"[server] listening on 127.0.0.1:{Port}, web API on http://127.0.0.1:{WebPort}");
            Task.Run(AcceptLoop);
        }

        public void Stop()
        {
            _listener?.Stop();
            lock (_sessions)
            {
                foreach (ClientSession s in _sessions)
                {
                    s.Close();
                }
                _sessions.Clear();
            }
            Web.Stop();
        }

        public static void Main(string[] args)
        {
            var server = new GameServer(args.Length > 2 ? ServerConfig.Load(args[2]) : null);
            int port = args.Length > 0 ? int.Parse(args[0]) : server.Config.Port;
            int webPort = args.Length > 1 ? int.Parse(args[1]) : server.Config.WebPort;
            server.Start(port, webPort);
            var quit = new ManualResetEventSlim();
            Console.CancelKeyPress += (_, e) =>
            {
                e.Cancel = true;
                quit.Set();
            };
            quit.Wait();
            server.Stop();
        }

        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private async Task AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await _listener.AcceptTcpClientAsync();
                }
                catch (Exception)
                {
                    return;
                }
                var session = new ClientSession(client);
                lock (_sessions)
                {
                    _sessions.Add(session);
                }
                _ = Task.Run(() => Serve(session));
            }
        }

        private void Serve(ClientSession s)
        {
            Console.WriteLine($"[server] client connected {s.Remote}");
            try
            {
                for (byte[] payload = s.ReadFrame(); payload != null; payload = s.ReadFrame())
                {
                    Dispatch(s, payload);
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is SocketException)
            {
            }
            catch (Exception e)
            {
                Console.WriteLine($"[server] bad message from {s.Remote}: {e.Message}");
            }
            lock (Logic)
            {
                Logic.Logout(s);
            }
            lock (_sessions)
            {
                _sessions.Remove(s);
            }
            s.Close();
            Console.WriteLine($"[server] client gone {s.Remote} (account {s.Account?.AccountId ?? "-"})");
        }

        private void Dispatch(ClientSession s, byte[] payload)
        {
            (package head, SprotoTypeBase body) = Wire.DecodeRequest(payload);
            int tag = (int)head.type;
            string name = Wire.C2SName(tag) ?? "?";
            SprotoTypeBase resp;
            long code = (long)ERROR_CODE.SUCCESS;
            lock (Logic)
            {
                try
                {
                    resp = Logic.Handle(s, tag, body);
                }
                catch (Refused r)
                {
                    code = (long)r.Code;
                    resp = Wire.NewResponse(tag);
                }
                catch (Exception e)
                {
                    Console.WriteLine($"[server] {tag} {name} failed: {e}");
                    code = (long)ERROR_CODE.PARAM_ERROR;
                    resp = Wire.NewResponse(tag);
                }
                Wire.SetErrorCode(resp, code);
                if (head.HasSession)
                {
                    s.Send(new package { session = head.session }, resp);
                }
                Console.WriteLine($"[server] #{s.Account?.AccountId ?? "-"} {tag} {name} -> {code}");
                if (tag == C2SProtocol.login.Tag && code == (long)ERROR_CODE.SUCCESS)
                {
                    KickOlder(s);
                }
            }
        }

        /// <summary> The account has logged in on a new connection: the older connections that hold it get kick_user and are closed. </summary>
        private void KickOlder(ClientSession s)
        {
            List<ClientSession> older;
            lock (_sessions)
            {
                older = _sessions.Where(o => o != s && o.Account?.AccountId == s.Account.AccountId).ToList();
            }
            foreach (ClientSession o in older)
            {
                try
                {
                    o.Push(S2CProtocol.kick_user.Tag, new kick_user.request { reason = (long)KickUserReason.login_other_place });
                }
                catch (Exception e) when (e is IOException || e is ObjectDisposedException)
                {
                }
                o.Close();
            }
        }
    }

    /// <summary> One client connection: reads frames, writes frames. </summary>
    public class ClientSession
    {
        private readonly TcpClient _client;
        private readonly NetworkStream _stream;
        public readonly string Remote;

        public Account Account { get; set; }

        public ClientSession(TcpClient client)
        {
            _client = client;
            _client.NoDelay = true;
            _stream = client.GetStream();
            Remote = client.Client.RemoteEndPoint?.ToString();
        }

        /// <summary> The next frame's payload; null when the client has gone. </summary>
        public byte[] ReadFrame()
        {
            return NetPackage.ReadFrame(_stream);
        }

        public void Send(package head, SprotoTypeBase body)
        {
            NetPackage.WriteFrame(_stream, NetPackage.Pack(head, body));
        }

        /// <summary> Sends a push at once, before the answer to the request that made it. </summary>
        public void Push(int s2cTag, SprotoTypeBase body)
        {
            NetPackage.WriteFrame(_stream, NetPackage.Pack(new package { type = s2cTag }, body));
            Console.WriteLine($"[server] #{Account?.AccountId ?? "-"}   push {s2cTag} {body.GetType().DeclaringType?.Name}");
        }

        public void Close()
        {
            _client.Close();
        }
    }

    /// <summary> The message classes of each C2S tag (C2SProtocol's table) and the framing of src/GameNetwork/NetPackage.cs. </summary>
    public static class Wire
    {
        private static ProtocolFunctionDictionary C2S => C2SProtocol.Instance.Protocol;

        // C2SProtocol's marker classes: each Tag names the message whose SprotoType classes it uses.
        private static readonly Dictionary<int, string> _names = typeof(C2SProtocol).GetNestedTypes()
            .Where(t => t.GetField("Tag") != null)
            .ToDictionary(t => (int)t.GetField("Tag").GetValue(null), t => t.Name);

        public static string C2SName(int tag)
        {
            return _names.TryGetValue(tag, out string name) ? name : null;
        }

        public static SprotoTypeBase NewResponse(int tag)
        {
            // Finds the nested response class by the marker's name, so login's tag gives
            // SprotoType.login+response. A message with no response gives null, which SetErrorCode
            // skips.
            Type t = C2S.HasResponse(tag) ? typeof(package).Assembly.GetType($"SprotoType.{C2SName(tag)}+response") : null;
            return t == null ? null : (SprotoTypeBase)Activator.CreateInstance(t);
        }

        /// <summary> Sets error_code when the answer has one: SUCCESS, or the code of the refusal. </summary>
        public static void SetErrorCode(SprotoTypeBase resp, long code)
        {
            resp?.GetType().GetProperty("error_code")?.SetValue(resp, code);
        }

        public static (package head, SprotoTypeBase body) DecodeRequest(byte[] payload)
        {
            package head = NetPackage.Unpack(payload, out byte[] data, out int offset);
            return (head, C2S.GenRequest((int)head.type, data, offset));
        }
    }
}
