using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using UnityEngine;

namespace Network
{
    /// <summary>
    /// The connection to the game server. A frame, both ways, is: int32 big-endian length of the
    /// rest, int32 cmd, int32 serial, int32 errorCode, then the protobuf body. A reply carries its
    /// request's serial; a push has serial 0. Frames are read by a coroutine each frame, so every
    /// handler runs on the main thread.
    /// </summary>
    public class SocketConnect
    {
        /// <summary>
        /// The game's connection, once LoginManager has connected.
        /// </summary>
        public static SocketConnect Instance;

        private const int HeaderSize = 12;

        private Socket m_socket;
        private int m_serial;
        private Dictionary<int, OnReceiveServerMsgHandler> m_handlers = new Dictionary<int, OnReceiveServerMsgHandler>();
        private MemoryStream m_received = new MemoryStream();

        public bool Connect(string host, int port)
        {
            try
            {
                m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                m_socket.Connect(host, port);
                return true;
            }
            catch (SocketException e)
            {
                Debug.LogError("connect to " + host + ":" + port + " failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Sends a request; cb, if any, gets the reply with the same serial.
        /// </summary>
        public void Send(int cmd, byte[] body, OnReceiveServerMsgHandler cb)
        {
            int serial = ++m_serial;
            if (cb != null)
            {
                m_handlers[serial] = cb;
            }
            byte[] frame = new byte[4 + HeaderSize + body.Length];
            WriteInt(frame, 0, HeaderSize + body.Length);
            WriteInt(frame, 4, cmd);
            WriteInt(frame, 8, serial);
            WriteInt(frame, 12, 0);
            Array.Copy(body, 0, frame, 4 + HeaderSize, body.Length);
            m_socket.Send(frame);
        }

        /// <summary>
        /// Reads what has arrived each frame and hands out every whole frame.
        /// </summary>
        public IEnumerator Poll()
        {
            byte[] buffer = new byte[8192];
            while (m_socket != null && m_socket.Connected)
            {
                while (m_socket.Available > 0)
                {
                    int read = m_socket.Receive(buffer);
                    m_received.Write(buffer, 0, read);
                }
                Dispatch();
                yield return null;
            }
        }

        private void Dispatch()
        {
            byte[] data = m_received.ToArray();
            int offset = 0;
            while (data.Length - offset >= 4 && data.Length - offset - 4 >= ReadInt(data, offset))
            {
                int length = ReadInt(data, offset);
                int cmd = ReadInt(data, offset + 4);
                int serial = ReadInt(data, offset + 8);
                SocketConnectEventArgs e = new SocketConnectEventArgs();
                e.ErrorCode = ReadInt(data, offset + 12);
                if (e.ErrorCode == 0)
                {
                    e.bytesSize = length - HeaderSize;
                    e.bytesData = new byte[e.bytesSize];
                    Array.Copy(data, offset + 4 + HeaderSize, e.bytesData, 0, e.bytesSize);
                }
                offset += 4 + length;
                Handle(cmd, serial, e);
            }
            m_received = new MemoryStream();
            m_received.Write(data, offset, data.Length - offset);
        }

        private void Handle(int cmd, int serial, SocketConnectEventArgs e)
        {
            if (serial == 0)
            {
                PlayerNetwork.OnPush(cmd, e);
                return;
            }
            if (e.ErrorCode != 0)
            {
                MessageBox.ErroCodeFix(cmd, e.ErrorCode);
            }
            OnReceiveServerMsgHandler cb;
            if (m_handlers.TryGetValue(serial, out cb))
            {
                m_handlers.Remove(serial);
                cb(e);
            }
        }

        private static void WriteInt(byte[] data, int offset, int value)
        {
            data[offset] = (byte)(value >> 24);
            data[offset + 1] = (byte)(value >> 16);
            data[offset + 2] = (byte)(value >> 8);
            data[offset + 3] = (byte)value;
        }

        private static int ReadInt(byte[] data, int offset)
        {
            return data[offset] << 24 | data[offset + 1] << 16 | data[offset + 2] << 8 | data[offset + 3];
        }
    }
}
