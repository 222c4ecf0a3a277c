/*
 * ISocketClient over TCP. SendConnect connects on a background thread, which then reads whole
 * frames (NetPackage) and hands each payload to the receive callback; the owner queues them for
 * the main thread. A connection that fails or is lost without Close reports socketBroken (from
 * that thread). An instance connects once: NetMgr makes a new one for each connect.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace GameNetwork
{
    public class TcpSocketClient : ISocketClient
    {
        private readonly Action<byte[]> _onReceive;
        /// <summary>
        /// Applied to every payload when set; NetMgr passes null for both, and a null function
        /// leaves payloads as they are.
        /// </summary>
        private EncryptFun _encrypt;
        private EncryptFun _decrypt;
        private Action _socketBroken;
        /// <summary>
        /// These are written on the reader thread in Run and read on the calling thread by
        /// IsConnected and SendMessageSync, hence volatile.
        /// </summary>
        private volatile TcpClient _client;
        private volatile NetworkStream _stream;
        private volatile bool _connected;
        /// <summary>
        /// Set only by Close and never cleared, so after Close the instance neither reports a break
        /// nor counts as connected.
        /// </summary>
        private volatile bool _closed;

        /// <param name="onReceive">每收到一条完整消息时在读线程调用</param>
        public TcpSocketClient(Action<byte[]> onReceive)
        {
            _onReceive = onReceive;
        }

        public void OnInit(EncryptFun encrypt, EncryptFun decrypt, Action socketBroken)
        {
            _encrypt = encrypt;
            _decrypt = decrypt;
            _socketBroken = socketBroken;
        }

        public void OnRemove()
        {
            // Dropping the break callback as well as closing means no late report can reach the
            // owner after removal.
            _socketBroken = null;
            Close();
        }

        public void SetRecvMaxSize(int maxSize)
        {
        }

        public void SendConnect(string ip, string port)
        {
            // The client is stored before the thread starts, so a Close that comes while Connect
            // is still running closes it and Run then sees _closed.
            TcpClient client = new TcpClient { NoDelay = true };
            _client = client;
            Thread thread = new Thread(() => Run(client, ip, int.Parse(port)));
            thread.IsBackground = true;
            thread.Name = "TcpSocketClient";
            thread.Start();
        }

        private void Run(TcpClient client, string ip, int port)
        {
            NetworkStream stream;
            try
            {
                client.Connect(ip, port);
                stream = client.GetStream();
            }
            catch (Exception)
            {
                // 连接失败也算断开，由使用者决定是否重连
                if (!_closed)
                    _socketBroken?.Invoke();
                return;
            }
            if (_closed)
            {
                client.Close();
                return;
            }
            _stream = stream;
            _connected = true;

            try
            {
                byte[] payload;
                // ReadFrame gives null when the peer ends the stream; a failure from a closed or
                // reset socket lands in the catch below.
                while ((payload = NetPackage.ReadFrame(stream)) != null)
                {
                    _onReceive(_decrypt != null ? _decrypt(payload) : payload);
                }
            }
            catch (Exception)
            {
                // 连接断开或消息读取失败
            }

            _connected = false;
            if (!_closed)
            {
                client.Close();
                _socketBroken?.Invoke();
            }
        }

        public void Close()
        {
            // _closed is set first so the reader thread, woken by the closed client, takes the
            // silent exit.
            _closed = true;
            _connected = false;
            if (_client != null)
            {
                _client.Close();
                _client = null;
                _stream = null;
            }
        }

        public void SendMessageSync(byte[] bytes)
        {
            // Read once so the null check and the write use the same stream even if the field
            // changes meanwhile.
            NetworkStream stream = _stream;
            if (!_connected || stream == null)
                return;
            try
            {
                NetPackage.WriteFrame(stream, _encrypt != null ? _encrypt(bytes) : bytes);
            }
            catch (IOException)
            {
                // 读线程会发现断开并通知
            }
        }

        public bool IsConnected()
        {
            // False as soon as Close runs, before the reader thread has cleared _connected.
            return _connected && !_closed;
        }
    }
}
