// Stand-in for SQL Server, for running the site where there is none. A small TDS server on
// 127.0.0.1:1433 that speaks just enough of the protocol for Mono's System.Data.SqlClient: PRELOGIN
// (encryption not supported), LOGIN7 (any login) and RPC requests with xml parameters. It knows the
// procedures that the schema script named by its argument creates; it writes each call to one of them
// to its output (the name, then each parameter with its value as text) and answers return status 0,
// and it refuses any other procedure with SQL Server's error 2812. It stores nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace ValsaNo.Practices.Stubs.SqlServer {
    static class Program {
        const byte RpcRequest = 0x03, TabularResult = 0x04, Login7 = 0x10, PreLogin = 0x12, XmlType = 0xF1;
        static HashSet<string> _procedures;

        static void Main(string[] args) {
            var created = Regex.Matches(File.ReadAllText(args[0]), @"CREATE\s+PROC(?:EDURE)?\s+([\w.\[\]]+)", RegexOptions.IgnoreCase);
            _procedures = new HashSet<string>(created.Select(m => BareName(m.Groups[1].Value)), StringComparer.OrdinalIgnoreCase);
            var listener = new TcpListener(IPAddress.Loopback, 1433);
            listener.Start();
            Console.WriteLine("Listening on 127.0.0.1:1433; procedures: " + string.Join(", ", _procedures));
            while (true) {
                var client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static string BareName(string name) {
            return name.Split('.').Last().Trim('[', ']');
        }

        static void Serve(TcpClient client) {
            using (client)
            using (var stream = client.GetStream()) {
                try {
                    byte type;
                    for (byte[] message; (message = ReadMessage(stream, out type)) != null; ) {
                        if (type == PreLogin) Send(stream, PreLoginResponse());
                        else if (type == Login7) Send(stream, LoginResponse());
                        else if (type == RpcRequest) Send(stream, Call(message));
                        else throw new NotSupportedException("TDS message type 0x" + type.ToString("X2") + " is not supported.");
                    }
                }
                catch (Exception anEx) {
                    Console.WriteLine("Connection dropped: " + anEx.Message);
                }
            }
        }

        /// <summary>
        /// Reads the packets of one message; null when the client has closed the connection.
        /// </summary>
        static byte[] ReadMessage(Stream stream, out byte type) {
            var message = new MemoryStream();
            var header = new byte[8];
            do {
                if (stream.ReadAtLeast(header, header.Length, false) < header.Length) {
                    type = 0;
                    return null;
                }
                var payload = new byte[((header[2] << 8) | header[3]) - header.Length];
                stream.ReadExactly(payload);
                message.Write(payload);
            } while ((header[1] & 0x01) == 0);
            type = header[0];
            return message.ToArray();
        }

        static void Send(Stream stream, byte[] body) {
            int length = body.Length + 8;
            stream.Write(new byte[] { TabularResult, 0x01, (byte)(length >> 8), (byte)length, 0, 0, 1, 0 });
            stream.Write(body);
        }

        static byte[] PreLoginResponse() {
            // VERSION, ENCRYPTION (0x02: not supported), INSTOPT (0: the instance matches), MARS (off).
            byte[] options = { 0x00, 0x01, 0x02, 0x04 };
            byte[][] values = { new byte[] { 16, 0, 0, 0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[] { 0 } };
            var body = new MemoryStream();
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; offset += values[i].Length, i++)
                body.Write(new byte[] { options[i], (byte)(offset >> 8), (byte)offset, 0, (byte)values[i].Length });
            body.WriteByte(0xFF);
            foreach (var value in values) body.Write(value);
            return body.ToArray();
        }

        static byte[] LoginResponse() {
            return Tokens(w => {
                Token(w, 0xAD, t => { // LOGINACK: T-SQL, TDS 7.4, program name and version
                    t.Write((byte)1);
                    t.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                    BVarChar(t, "SqlServer stand-in");
                    t.Write(new byte[] { 16, 0, 0, 0 });
                });
                Done(w, 0xFD, 0);
            });
        }

        /// <summary>
        /// Reads an RPC request: ALL_HEADERS, the procedure's name, its option flags, then the
        /// parameters.
        /// </summary>
        static byte[] Call(byte[] m) {
            int pos = BitConverter.ToInt32(m, 0);
            int nameLength = BitConverter.ToUInt16(m, pos);
            var name = Encoding.Unicode.GetString(m, pos + 2, nameLength * 2);
            pos += 2 + nameLength * 2 + 2;
            var parameters = new List<string>();
            while (pos < m.Length) {
                int length = m[pos++];
                var parameter = Encoding.Unicode.GetString(m, pos, length * 2);
                pos += length * 2 + 1;
                if (m[pos++] != XmlType || m[pos++] != 0)
                    throw new NotSupportedException("Parameter " + parameter + " is not of type xml without a schema.");
                parameters.Add(parameter + " = " + ReadPlpText(m, ref pos));
            }

            if (!_procedures.Contains(BareName(name))) {
                Console.WriteLine("Refused " + name);
                return Tokens(w => {
                    Token(w, 0xAA, t => { // ERROR: number, state, class, message, server, procedure, line
                        t.Write(2812);
                        t.Write((byte)62);
                        t.Write((byte)16);
                        UsVarChar(t, string.Format("Could not find stored procedure '{0}'.", name));
                        BVarChar(t, "127.0.0.1");
                        BVarChar(t, string.Empty);
                        t.Write(1);
                    });
                    Done(w, 0xFE, 0x0002);
                });
            }
            Console.WriteLine(name + Environment.NewLine + string.Join(Environment.NewLine, parameters));
            return Tokens(w => {
                w.Write((byte)0x79); // RETURNSTATUS
                w.Write(0);
                Done(w, 0xFE, 0);
            });
        }

        /// <summary>
        /// A PLP value in UTF-16: its total length, then chunks until one of length 0.
        /// </summary>
        static string ReadPlpText(byte[] m, ref int pos) {
            var total = BitConverter.ToUInt64(m, pos);
            pos += 8;
            if (total == ulong.MaxValue) return "NULL";
            var text = new MemoryStream();
            for (int chunk; (chunk = BitConverter.ToInt32(m, pos)) != 0; pos += chunk) {
                pos += 4;
                text.Write(m, pos, chunk);
            }
            pos += 4;
            return Encoding.Unicode.GetString(text.ToArray()).TrimStart('\uFEFF');
        }

        static byte[] Tokens(Action<BinaryWriter> write) {
            var body = new MemoryStream();
            using (var writer = new BinaryWriter(body)) write(writer);
            return body.ToArray();
        }

        static void Token(BinaryWriter w, byte type, Action<BinaryWriter> write) {
            var body = Tokens(write);
            w.Write(type);
            w.Write((ushort)body.Length);
            w.Write(body);
        }

        /// <summary>
        /// DONE (0xFD) or DONEPROC (0xFE): status, current command, row count.
        /// </summary>
        static void Done(BinaryWriter w, byte type, ushort status) {
            w.Write(type);
            w.Write(status);
            w.Write((ushort)0);
            w.Write(0UL);
        }

        static void BVarChar(BinaryWriter w, string value) {
            w.Write((byte)value.Length);
            w.Write(Encoding.Unicode.GetBytes(value));
        }

        static void UsVarChar(BinaryWriter w, string value) {
            w.Write((ushort)value.Length);
            w.Write(Encoding.Unicode.GetBytes(value));
        }
    }
}
