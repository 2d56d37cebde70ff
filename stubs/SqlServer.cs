// Stand-in for the SQL Server that CommonMyIP's ExternalIP.LogFound calls through
// System.Data.SqlClient. It speaks just enough TDS 7.4 for a client to log in (any login, no
// encryption) and run the one stored procedure the project calls, doing its work:
// usp_ExternalIpLogFound(@IPAddress varchar(15), @Identity int OUTPUT) keeps the address and
// hands back identities 1, 2, 3, ... in order. Anything else gets a TDS ERROR token.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace Stubs
{
    internal static class SqlServer
    {
        // SQL_Latin1_General_CP1_CI_AS: LCID 0x0409, case-insensitive, sort id 52 (code page 1252).
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        // The logged addresses; the one at index i has identity i + 1.
        private static readonly List<String> ExternalIpFound = new List<String>();

        public static void Serve(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            for (byte[] message = ReadMessage(stream, out byte type); message != null; message = ReadMessage(stream, out type))
            {
                MemoryStream reply = new MemoryStream();
                BinaryWriter w = new BinaryWriter(reply);
                switch (type)
                {
                    case 0x12: // PRELOGIN: VERSION and ENCRYPTION options, encryption not supported
                        w.Write(new byte[] { 0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF, 15, 0, 0x07, 0xD0, 0, 0, 0x02 });
                        break;
                    case 0x10: // LOGIN7: LOGINACK, the collation ENVCHANGE, DONE
                        String server = "Stubs";
                        w.Write((byte)0xAD);
                        w.Write((UInt16)(10 + server.Length * 2));
                        w.Write((byte)1);
                        w.Write(new byte[] { 0x74, 0, 0, 0x04 });
                        WriteName(w, server);
                        w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
                        w.Write((byte)0xE3);
                        w.Write((UInt16)(3 + Collation.Length));
                        w.Write((byte)7);
                        w.Write((byte)Collation.Length);
                        w.Write(Collation);
                        w.Write((byte)0);
                        WriteDone(w, 0xFD, 0);
                        break;
                    case 0x03:
                        Rpc(message, w);
                        break;
                    default:
                        WriteError(w, 2812, "The stand-in runs only the stored procedure usp_ExternalIpLogFound.");
                        WriteDone(w, 0xFD, 0x02);
                        break;
                }

                byte[] payload = reply.ToArray();
                byte[] packet = new byte[8 + payload.Length];
                packet[0] = 0x04;
                packet[1] = 0x01;
                packet[2] = (byte)(packet.Length >> 8);
                packet[3] = (byte)packet.Length;
                packet[6] = 1;
                payload.CopyTo(packet, 8);
                stream.Write(packet, 0, packet.Length);
            }
        }

        /// <summary>
        /// Runs an RPC request: ALL_HEADERS, the procedure's name, option flags, then the parameters.
        /// </summary>
        private static void Rpc(byte[] message, BinaryWriter w)
        {
            BinaryReader r = new BinaryReader(new MemoryStream(message));
            r.BaseStream.Position = r.ReadUInt32();
            UInt16 nameLength = r.ReadUInt16();
            String procedure = nameLength == 0xFFFF ? "#" + r.ReadUInt16() : Encoding.Unicode.GetString(r.ReadBytes(nameLength * 2));
            r.ReadUInt16();
            List<String> names = new List<String>();
            Dictionary<String, String> values = new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase);
            while (r.BaseStream.Position < message.Length)
            {
                String name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
                names.Add(name);
                r.ReadByte();
                byte type = r.ReadByte();
                if (type == 0xA7) // varchar: max length, collation, length (0xFFFF for NULL), bytes
                {
                    r.ReadUInt16();
                    r.ReadBytes(5);
                    UInt16 length = r.ReadUInt16();
                    values[name] = length == 0xFFFF ? null : Encoding.GetEncoding(1252).GetString(r.ReadBytes(length));
                }
                else if (type == 0x26) // int: size, length (0 for NULL), bytes
                {
                    r.ReadByte();
                    r.ReadBytes(r.ReadByte());
                }
                else
                {
                    throw new NotSupportedException("parameter type 0x" + type.ToString("X2"));
                }
            }

            Int32 identityOrdinal = names.FindIndex(n => n.Equals("@Identity", StringComparison.OrdinalIgnoreCase));
            if (!procedure.Equals("usp_ExternalIpLogFound", StringComparison.OrdinalIgnoreCase))
            {
                WriteError(w, 2812, "Could not find stored procedure '" + procedure + "'.");
                WriteDone(w, 0xFE, 0x02);
                return;
            }

            if (!values.TryGetValue("@IPAddress", out String ipAddress) || identityOrdinal < 0)
            {
                WriteError(w, 201, "Procedure or function 'usp_ExternalIpLogFound' expects parameters '@IPAddress' and '@Identity'.");
                WriteDone(w, 0xFE, 0x02);
                return;
            }

            Int32 identity;
            lock (ExternalIpFound)
            {
                ExternalIpFound.Add(ipAddress);
                identity = ExternalIpFound.Count;
            }

            Console.WriteLine("SqlServer: usp_ExternalIpLogFound @IPAddress=" + ipAddress + " -> @Identity=" + identity);
            w.Write((byte)0x79); // RETURNSTATUS
            w.Write(0);
            w.Write((byte)0xAC); // RETURNVALUE: ordinal, name, status (output), user type, flags, int type and value
            w.Write((UInt16)identityOrdinal);
            WriteName(w, names[identityOrdinal]);
            w.Write((byte)0x01);
            w.Write((UInt32)0);
            w.Write((UInt16)0x0001);
            w.Write(new byte[] { 0x26, 4, 4 });
            w.Write(identity);
            WriteDone(w, 0xFE, 0);
        }

        private static void WriteName(BinaryWriter w, String name)
        {
            w.Write((byte)name.Length);
            w.Write(Encoding.Unicode.GetBytes(name));
        }

        private static void WriteDone(BinaryWriter w, byte token, UInt16 status)
        {
            w.Write(token);
            w.Write(status);
            w.Write((UInt16)0);
            w.Write((UInt64)0);
        }

        private static void WriteError(BinaryWriter w, Int32 number, String text)
        {
            Console.WriteLine("SqlServer: error " + number + ": " + text);
            String server = "Stubs";
            w.Write((byte)0xAA);
            w.Write((UInt16)(4 + 1 + 1 + 2 + text.Length * 2 + 1 + server.Length * 2 + 1 + 4));
            w.Write(number);
            w.Write((byte)1);
            w.Write((byte)16);
            w.Write((UInt16)text.Length);
            w.Write(Encoding.Unicode.GetBytes(text));
            WriteName(w, server);
            w.Write((byte)0);
            w.Write(0);
        }

        /// <summary>
        /// Reads the packets of one message up to the one marked end of message; null when the
        /// client has gone.
        /// </summary>
        private static byte[] ReadMessage(Stream stream, out byte type)
        {
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            do
            {
                if (!Program.ReadFully(stream, header))
                {
                    return null;
                }

                type = header[0];
                byte[] payload = new byte[((header[2] << 8) | header[3]) - 8];
                if (!Program.ReadFully(stream, payload))
                {
                    return null;
                }

                message.Write(payload, 0, payload.Length);
            }
            while ((header[1] & 0x01) == 0);

            return message.ToArray();
        }
    }
}
