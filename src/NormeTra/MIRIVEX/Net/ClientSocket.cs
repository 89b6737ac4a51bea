/*
 * Frames a TCP connection into length-prefixed packets. Connect or Start stores the TcpClient and
 * starts a background thread that reads a 2-byte length, then the rest of the packet, and hands
 * each whole packet to OnReceive. Send writes packets the caller has already built, under a lock.
 * Close detaches the client before closing it. The shared client field tells the receive thread
 * whether its connection ended by itself, and only then is OnClose raised, so a Close or a new
 * Connect never reports the old connection as dropped.
 */
namespace NormeTra.MIRIVEX.Net
{
    using System;
    using System.Net.Sockets;
    using System.Threading;
    using NormeTra.MIRIVEX.Protocol.Data;
    using NormeTra.Net.Unit;

    /// <summary>
    /// 在线咨询的TCP连接：按包头前2字节的长度收发整包，收包在后台线程中触发OnReceive
    /// </summary>
    public class ClientSocket
    {
        public delegate void ReceiveHandler(ClientSocket sender, byte[] packet);
        public event ReceiveHandler OnReceive;
        public event EventHandler OnClose;

        private TcpClient client;
        private readonly object sendLock = new object();

        public bool Connected
        {
            // The field is read once into a local because Close or the receive thread can set it
            // to null between the check and the use.
            get { TcpClient c = client; return c != null && c.Connected; }
        }

        public void Connect(string ip, int port)
        {
            // Detaches any earlier connection first, so its receive loop ends without raising
            // OnClose.
            Close();
            TcpClient c = new TcpClient();
            c.Connect(ip, port);
            Start(c);
        }

        /// <summary>
        /// 开始收包（服务端接受的连接直接调用）
        /// </summary>
        public void Start(TcpClient c)
        {
            client = c;
            // A background thread does not keep the process alive once the foreground threads have
            // exited.
            Thread thread = new Thread(ReceiveLoop);
            thread.IsBackground = true;
            thread.Start(c);
        }

        public bool Send(byte[] packet)
        {
            try
            {
                // The lock keeps two callers' packets from interleaving on the stream. If Close
                // has already cleared the field, GetStream throws a NullReferenceException, which
                // lands in the catch and returns false.
                lock (sendLock)
                {
                    client.GetStream().Write(packet, 0, packet.Length);
                }
                return true;
            }
            catch (Exception ex)
            {
                NetLog.WriteSystemLog(LogLevel.Error, ex.Message);
                // Any write error closes the connection, and because Close clears the field first,
                // the receive loop then ends without raising OnClose.
                Close();
                return false;
            }
        }

        public void Close()
        {
            TcpClient c = client;
            client = null;
            if (c != null)
            {
                c.Close();
            }
        }

        private void ReceiveLoop(object state)
        {
            TcpClient c = (TcpClient)state;
            try
            {
                NetworkStream stream = c.GetStream();
                byte[] lengthBytes = new byte[2];
                while (Read(stream, lengthBytes, 0, 2))
                {
                    // The length counts the whole packet, including these two bytes. A value of 30
                    // allocates 30 bytes, keeps the two length bytes at 0-1 and reads 28 more. Any
                    // value below the 24-byte header ends the connection.
                    int length = PDCommonFunc.ConvertLength(lengthBytes);
                    if (length < ProtocolHeader.Length)
                    {
                        break;
                    }
                    byte[] packet = new byte[length];
                    lengthBytes.CopyTo(packet, 0);
                    if (!Read(stream, packet, 2, length - 2))
                    {
                        break;
                    }
                    if (OnReceive != null)
                    {
                        OnReceive(this, packet);
                    }
                }
            }
            catch (Exception ex)
            {
                NetLog.WriteSystemLog(LogLevel.Warning, ex.Message);
            }
            c.Close();
            // The swap succeeds only if the field still holds this thread's client. After Close or
            // a new Connect it holds null or another client, so OnClose is skipped.
            if (Interlocked.CompareExchange(ref client, null, c) == c && OnClose != null)
            {
                OnClose(this, EventArgs.Empty);
            }
        }

        private static bool Read(NetworkStream stream, byte[] buffer, int offset, int count)
        {
            // NetworkStream.Read may return fewer bytes than asked for, so this loops until count
            // bytes have arrived. A return of 0 means the peer closed, and that yields false.
            while (count > 0)
            {
                int n = stream.Read(buffer, offset, count);
                if (n <= 0)
                {
                    return false;
                }
                offset += n;
                count -= n;
            }
            return true;
        }
    }
}
