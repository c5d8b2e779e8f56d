// Stand-in for the HPSM integration SQL Server database. SQL Server can't run here, so this answers
// the TDS protocol on loopback, as much as Microsoft.Data.SqlClient needs: pre-login (encryption not
// supported), login, and a batch "exec <name>" answered with the rows of <name>.json from the data
// folder (an array of objects; keys are NVARCHAR columns, null is NULL). Anything else gets an error.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace HpsmDb
{
    /// <summary>
    /// TDS-сервер, отвечающий на вызов процедур данными из JSON-файлов
    /// </summary>
    public sealed class TdsServer : IDisposable
    {
        private const int PacketSize = 4096;
        private static readonly Regex Exec = new Regex(@"^\s*exec\s+([\w.]+)\s*;?\s*$", RegexOptions.IgnoreCase);

        private readonly TcpListener _listener;
        private readonly string _dataFolder;

        /// <summary>
        /// Запускает сервер на 127.0.0.1 (порт 0 - любой свободный).
        /// </summary>
        public TdsServer(int port, string dataFolder)
        {
            _dataFolder = dataFolder;
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            _ = Accept();
        }

        /// <summary>
        /// Порт сервера
        /// </summary>
        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        /// <inheritdoc/>
        public void Dispose() => _listener.Stop();

        private async Task Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await _listener.AcceptTcpClientAsync();
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
                {
                    return;
                }

                _ = Task.Run(() => Serve(client));
            }
        }

        private async Task Serve(TcpClient client)
        {
            using (client)
            {
                var stream = client.GetStream();
                try
                {
                    while (true)
                    {
                        var (type, payload) = await ReadMessage(stream);
                        var reply = type switch
                        {
                            0x12 => PreLogin(),
                            0x10 => Concat(LoginAck(), Done(0x0000, 0, 0)),
                            0x01 => Batch(payload),
                            _ => null
                        };
                        if (reply == null)
                            return;

                        await WriteMessage(stream, reply);
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        private static async Task<(byte Type, byte[] Payload)> ReadMessage(Stream stream)
        {
            var payload = new MemoryStream();
            var header = new byte[8];
            byte type, status;
            do
            {
                await stream.ReadExactlyAsync(header);
                type = header[0];
                status = header[1];
                var body = new byte[(header[2] << 8 | header[3]) - 8];
                await stream.ReadExactlyAsync(body);
                payload.Write(body);
            }
            while ((status & 0x01) == 0);

            return (type, payload.ToArray());
        }

        private static async Task WriteMessage(Stream stream, byte[] message)
        {
            byte packetId = 1;
            var offset = 0;
            do
            {
                var length = Math.Min(PacketSize - 8, message.Length - offset);
                var packet = new byte[length + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(offset + length == message.Length ? 0x01 : 0x00);
                packet[2] = (byte)(packet.Length >> 8);
                packet[3] = (byte)packet.Length;
                packet[6] = packetId++;
                Array.Copy(message, offset, packet, 8, length);
                await stream.WriteAsync(packet);
                offset += length;
            }
            while (offset < message.Length);
        }

        private static byte[] PreLogin()
        {
            // VERSION (6 bytes at offset 11) and ENCRYPTION (1 byte at offset 17): 0x02, not supported.
            return new byte[] { 0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF, 16, 0, 0, 0, 0, 0, 0x02 };
        }

        private static byte[] LoginAck()
        {
            var body = Token(w =>
            {
                w.Write((byte)0x01);
                w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                WriteBVarChar(w, "HpsmDb");
                w.Write(new byte[] { 16, 0, 0, 0 });
            });
            return Concat(new byte[] { 0xAD }, BitConverter.GetBytes((ushort)body.Length), body);
        }

        private byte[] Batch(byte[] payload)
        {
            var headersLength = BitConverter.ToInt32(payload, 0);
            var text = Encoding.Unicode.GetString(payload, headersLength, payload.Length - headersLength);
            var match = Exec.Match(text);
            if (!match.Success)
                return Error(102, $"Only 'exec <name>' is supported: {text.Trim()}");

            var name = match.Groups[1].Value;
            var path = Path.Combine(_dataFolder, name + ".json");
            if (!File.Exists(path))
                return Error(2812, $"Could not find stored procedure '{name}'.");

            var rows = JArray.Parse(File.ReadAllText(path)).Cast<JObject>().ToList();
            var columns = rows.SelectMany(r => r.Properties().Select(p => p.Name)).Distinct().ToList();
            if (columns.Count == 0)
                return Done(0x0010, 0x00C1, 0);

            var result = Token(w =>
            {
                w.Write((byte)0x81);
                w.Write((ushort)columns.Count);
                foreach (var column in columns)
                {
                    w.Write(0);
                    w.Write((ushort)0x0001);
                    w.Write((byte)0xE7);
                    w.Write((ushort)8000);
                    w.Write(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 });
                    WriteBVarChar(w, column);
                }

                foreach (var row in rows)
                {
                    w.Write((byte)0xD1);
                    foreach (var column in columns)
                    {
                        var value = row[column];
                        if (value == null || value.Type == JTokenType.Null)
                        {
                            w.Write((ushort)0xFFFF);
                            continue;
                        }

                        var bytes = Encoding.Unicode.GetBytes(value.ToString());
                        w.Write((ushort)bytes.Length);
                        w.Write(bytes);
                    }
                }
            });
            return Concat(result, Done(0x0010, 0x00C1, rows.Count));
        }

        private static byte[] Error(int number, string message)
        {
            var body = Token(w =>
            {
                w.Write(number);
                w.Write((byte)1);
                w.Write((byte)16);
                w.Write((ushort)message.Length);
                w.Write(Encoding.Unicode.GetBytes(message));
                WriteBVarChar(w, "HpsmDb");
                WriteBVarChar(w, "");
                w.Write(1);
            });
            return Concat(new byte[] { 0xAA }, BitConverter.GetBytes((ushort)body.Length), body, Done(0x0002, 0, 0));
        }

        private static byte[] Done(ushort status, ushort command, long rowCount)
        {
            return Token(w =>
            {
                w.Write((byte)0xFD);
                w.Write(status);
                w.Write(command);
                w.Write(rowCount);
            });
        }

        private static void WriteBVarChar(BinaryWriter writer, string value)
        {
            writer.Write((byte)value.Length);
            writer.Write(Encoding.Unicode.GetBytes(value));
        }

        private static byte[] Token(Action<BinaryWriter> write)
        {
            var stream = new MemoryStream();
            using (var writer = new BinaryWriter(stream))
                write(writer);
            return stream.ToArray();
        }

        private static byte[] Concat(params byte[][] parts) => parts.SelectMany(x => x).ToArray();
    }
}
