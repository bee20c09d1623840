// Stand-in for the mail server that 006's SmtpSender sends to: a plain SMTP receiver (RFC 5321
// subset: HELO/EHLO, MAIL, RCPT, DATA, RSET, NOOP, QUIT) on 127.0.0.1 that keeps every message it
// accepts. No relaying, no authentication, no STARTTLS.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Stubs.SmtpServer
{
    /// <summary>A message as it was handed over: envelope and raw DATA text (dot-unstuffed).</summary>
    public sealed class ReceivedMail
    {
        public string From { get; set; }

        public List<string> Recipients { get; } = new List<string>();

        public string Data { get; set; }
    }

    public sealed class SmtpServer : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly List<ReceivedMail> _messages = new List<ReceivedMail>();

        public SmtpServer(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        /// <summary>Called for every accepted message, on the connection's thread.</summary>
        public event Action<ReceivedMail> MessageReceived;

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        /// <summary>The accepted messages, oldest first (a copy).</summary>
        public List<ReceivedMail> Messages
        {
            get { lock (_messages) return new List<ReceivedMail>(_messages); }
        }

        public void Start()
        {
            _listener.Start();
            new Thread(AcceptLoop) { IsBackground = true, Name = "smtp stand-in" }.Start();
        }

        public void Dispose()
        {
            _listener.Stop();
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            using (var reader = new StreamReader(stream, new UTF8Encoding(false)))
            using (var writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true })
            {
                try
                {
                    Converse(reader, writer);
                }
                catch (IOException)
                {
                    // the client went away
                }
            }
        }

        private void Converse(StreamReader reader, StreamWriter writer)
        {
            writer.WriteLine("220 127.0.0.1 SMTP stand-in ready");
            ReceivedMail mail = null;
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string verb = (line.Length >= 4 ? line.Substring(0, 4) : line).ToUpperInvariant();
                string argument = line.Length > 4 ? line.Substring(4).Trim() : "";
                switch (verb)
                {
                    case "HELO":
                        writer.WriteLine("250 127.0.0.1");
                        break;
                    case "EHLO":
                        writer.WriteLine("250-127.0.0.1");
                        writer.WriteLine("250 8BITMIME");
                        break;
                    case "MAIL":
                        mail = new ReceivedMail { From = Address(argument, "FROM:") };
                        writer.WriteLine(mail.From == null ? "501 Syntax: MAIL FROM:<address>" : "250 OK");
                        if (mail.From == null) mail = null;
                        break;
                    case "RCPT":
                        string to = Address(argument, "TO:");
                        if (mail == null)
                            writer.WriteLine("503 MAIL first");
                        else if (to == null)
                            writer.WriteLine("501 Syntax: RCPT TO:<address>");
                        else
                        {
                            mail.Recipients.Add(to);
                            writer.WriteLine("250 OK");
                        }
                        break;
                    case "DATA":
                        if (mail == null || mail.Recipients.Count == 0)
                        {
                            writer.WriteLine("503 RCPT first");
                            break;
                        }
                        writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                        mail.Data = ReadData(reader);
                        lock (_messages) _messages.Add(mail);
                        MessageReceived?.Invoke(mail);
                        writer.WriteLine("250 OK queued");
                        mail = null;
                        break;
                    case "RSET":
                        mail = null;
                        writer.WriteLine("250 OK");
                        break;
                    case "NOOP":
                        writer.WriteLine("250 OK");
                        break;
                    case "QUIT":
                        writer.WriteLine("221 Bye");
                        return;
                    default:
                        writer.WriteLine("502 Command not implemented");
                        break;
                }
            }
        }

        /// <summary>"FROM:&lt;a@b&gt; SIZE=1" → "a@b"; null when the prefix or the brackets are missing.</summary>
        private static string Address(string argument, string prefix)
        {
            if (!argument.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                return null;
            string rest = argument.Substring(prefix.Length).Trim();
            int open = rest.IndexOf('<');
            int close = rest.IndexOf('>');
            return open == 0 && close > open ? rest.Substring(1, close - 1) : null;
        }

        private static string ReadData(StreamReader reader)
        {
            var data = new StringBuilder();
            string line;
            // A stream that ends before the lone dot still stores the message here. RFC 5321
            // counts a message as received only after that dot.
            while ((line = reader.ReadLine()) != null && line != ".")
            {
                // A leading dot was doubled by the sender (dot-stuffing).
                data.Append(line.StartsWith("..", StringComparison.Ordinal) ? line.Substring(1) : line).Append("\r\n");
            }
            return data.ToString();
        }
    }
}
