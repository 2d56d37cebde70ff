// The HTTP side shared by the web stand-ins: one request a connection, its body read by
// Content-Length; an exception from the answer becomes a 500 reply holding its message.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Stubs
{
    internal sealed class HttpRequest
    {
        public String Method;
        public Uri Url;
        public String Body;
        public IPAddress Remote;
    }

    internal static class Http
    {
        public static void Serve(TcpClient client, Func<HttpRequest, (Int32 Status, String ContentType, String Body)> answer)
        {
            NetworkStream stream = client.GetStream();
            String[] lines = ReadHead(stream).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            String[] requestLine = lines[0].Split(' ');
            Dictionary<String, String> headers = new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase);
            for (Int32 i = 1; i < lines.Length; i++)
            {
                Int32 colon = lines[i].IndexOf(':');
                headers[lines[i].Substring(0, colon).Trim()] = lines[i].Substring(colon + 1).Trim();
            }

            if (headers.TryGetValue("Expect", out String expect) && expect.Equals("100-continue", StringComparison.OrdinalIgnoreCase))
            {
                Write(stream, Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
            }

            // Only Content-Length sets the body; a chunked request body, which HTTP/1.1 servers
            // must accept, is read here as empty.
            byte[] body = new byte[headers.TryGetValue("Content-Length", out String length) ? Int32.Parse(length) : 0];
            if (!Program.ReadFully(stream, body))
            {
                throw new EndOfStreamException();
            }

            HttpRequest request = new HttpRequest
            {
                Method = requestLine[0],
                // A proxy request names the whole URL; a plain one names the path and a Host header.
                Url = new Uri(requestLine[1].StartsWith("/") ? "http://" + headers["Host"] + requestLine[1] : requestLine[1]),
                Body = Encoding.UTF8.GetString(body),
                Remote = ((IPEndPoint)client.Client.RemoteEndPoint).Address,
            };

            (Int32 Status, String ContentType, String Body) reply;
            try
            {
                reply = answer(request);
            }
            catch (Exception ex)
            {
                reply = (500, "text/plain", ex.Message);
            }

            byte[] replyBody = Encoding.UTF8.GetBytes(reply.Body);
            Write(stream, Encoding.ASCII.GetBytes("HTTP/1.1 " + reply.Status + " " + (HttpStatusCode)reply.Status + "\r\nContent-Type: " + reply.ContentType
                + "\r\nContent-Length: " + replyBody.Length + "\r\nConnection: close\r\n\r\n"));
            Write(stream, replyBody);
        }

        private static String ReadHead(Stream stream)
        {
            StringBuilder head = new StringBuilder();
            while (head.Length < 4 || head.ToString(head.Length - 4, 4) != "\r\n\r\n")
            {
                Int32 b = stream.ReadByte();
                if (b < 0) throw new EndOfStreamException();
                head.Append((char)b);
            }

            return head.ToString();
        }

        private static void Write(Stream stream, byte[] bytes)
        {
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
