// The stand-in program for this project's outside servers, which can't be reached here. Each
// stand-in is in a file of its own and listens on 127.0.0.1 only, on the port its option gives:
//   mono Stubs.exe --geoip PORT --sql PORT --sites PORT
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Stubs
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                Int32 port = Int32.Parse(args[i + 1]);
                switch (args[i])
                {
                    case "--geoip":
                        Listen(port, client => Http.Serve(client, GeoIPChecker.Answer));
                        break;
                    case "--sql":
                        Listen(port, SqlServer.Serve);
                        break;
                    case "--sites":
                        Listen(port, client => Http.Serve(client, AddressSites.Answer));
                        break;
                    default:
                        throw new ArgumentException("unknown option " + args[i]);
                }

                Console.WriteLine(args[i] + " stand-in listening on 127.0.0.1:" + port);
            }

            Console.WriteLine("ready");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Accepts connections on 127.0.0.1:port and serves each on a thread of its own.
        /// </summary>
        private static void Listen(Int32 port, Action<TcpClient> serve)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() =>
                    {
                        try
                        {
                            using (client)
                            {
                                serve(client);
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("connection ended: " + ex.Message);
                        }
                    }) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Fills the buffer from the stream; false when the stream ends first.
        /// </summary>
        internal static Boolean ReadFully(Stream stream, byte[] buffer)
        {
            for (Int32 read = 0; read < buffer.Length; )
            {
                Int32 n = stream.Read(buffer, read, buffer.Length - read);
                if (n == 0)
                {
                    return false;
                }

                read += n;
            }

            return true;
        }
    }
}
