// Stand-in for the maker's on-premises gateway library (Galbemex.Services.OPGateway.Shared), not
// served: its MSMQ queues, which are machine-wide, are folders under one root (the environment
// variable OPGATEWAY_QUEUES, by default "opgateway-queues" in the temp folder), and each message is
// one XML file in the queue's folder ("<IntegrationMessage>": its "MsgContext" with an element per
// context field and "ApplicationDefinedProperties" of "<CustomProperty Key=..>value</..>", then
// "MessageBody" and the base64 "BinaryMessageBody"). Files are taken in the order they were written
// (then of their names); another process puts a message on a queue by dropping such a file into its
// folder. A queue is known by its local name, so "FormatName:Direct=OS:machine\private$\name" and
// "name" are the same queue. Messages sent to the platform go to the queue PlatformQueueName +
// instance name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Xml.Linq;

namespace Galbemex.Services.OPGateway.Shared
{
    public static class MessageQueues
    {
        public const string PlatformQueueName = "GalbemexNetPlatform";
        private static readonly ConditionalWeakTable<IntegrationMessage, FileInfo> _takenFrom = new ConditionalWeakTable<IntegrationMessage, FileInfo>();
        private static long _sequence;

        private static string Root => Environment.GetEnvironmentVariable("OPGATEWAY_QUEUES") ?? Path.Combine(Path.GetTempPath(), "opgateway-queues");

        public static string LocalName(string queueName)
        {
            return queueName.Substring(queueName.LastIndexOf('\\') + 1);
        }

        private static string Folder(string queueName)
        {
            return Path.Combine(Root, LocalName(queueName));
        }

        public static bool Exists(string queueName)
        {
            return Directory.Exists(Folder(queueName));
        }

        public static void Create(string queueName)
        {
            Directory.CreateDirectory(Folder(queueName));
        }

        public static void Send(string queueName, IntegrationMessage message)
        {
            if (!Exists(queueName))
            {
                throw new InvalidOperationException("Queue " + queueName + " does not exist.");
            }
            DateTime now = DateTime.UtcNow;
            Write(queueName, now.Ticks.ToString("D19", CultureInfo.InvariantCulture) + "-"
                + Interlocked.Increment(ref _sequence).ToString("D9", CultureInfo.InvariantCulture) + "-" + Guid.NewGuid().ToString("N") + ".xml", message, now);
        }

        // Written under another name first, so that no reader sees half a message.
        private static void Write(string queueName, string fileName, IntegrationMessage message, DateTime written)
        {
            string path = Path.Combine(Folder(queueName), fileName);
            ToXml(message).Save(path + ".tmp");
            File.SetLastWriteTimeUtc(path + ".tmp", written);
            File.Move(path + ".tmp", path);
        }

        /// <summary>Takes the first message, waiting up to the timeout; null when none came.</summary>
        public static IntegrationMessage Receive(string queueName, TimeSpan timeout)
        {
            DateTime until = DateTime.UtcNow + timeout;
            while (true)
            {
                foreach (FileInfo file in Files(queueName))
                {
                    string path = file.FullName;
                    // the rename takes the file: of several readers only one succeeds
                    string taken = path + "." + Guid.NewGuid().ToString("N");
                    try
                    {
                        File.Move(path, taken);
                    }
                    catch (IOException)
                    {
                        continue;
                    }
                    try
                    {
                        IntegrationMessage message = Read(taken);
                        File.Delete(taken);
                        _takenFrom.Add(message, file);
                        return message;
                    }
                    catch (Exception)
                    {
                        // not (yet) a whole message, e.g. a file still being copied in: left for later
                        File.Move(taken, path);
                    }
                }
                TimeSpan left = until - DateTime.UtcNow;
                if (left <= TimeSpan.Zero)
                {
                    return null;
                }
                Thread.Sleep(left < TimeSpan.FromMilliseconds(50) ? left : TimeSpan.FromMilliseconds(50));
            }
        }

        /// <summary>Puts a message taken by Receive back at the front, as the file it was.</summary>
        internal static void ReturnToFront(string queueName, IntegrationMessage message)
        {
            _takenFrom.TryGetValue(message, out FileInfo file);
            Write(queueName, file.Name, message, file.LastWriteTimeUtc);
        }

        public static IntegrationMessage[] Peek(string queueName)
        {
            var messages = new List<IntegrationMessage>();
            foreach (FileInfo file in Files(queueName))
            {
                try
                {
                    messages.Add(Read(file.FullName));
                }
                catch (Exception)
                {
                    // taken by a reader meanwhile, or not yet whole
                }
            }
            return messages.ToArray();
        }

        private static IEnumerable<FileInfo> Files(string queueName)
        {
            return Exists(queueName)
                ? new DirectoryInfo(Folder(queueName)).GetFiles("*.xml").OrderBy(f => f.LastWriteTimeUtc).ThenBy(f => f.Name, StringComparer.Ordinal)
                : Enumerable.Empty<FileInfo>();
        }

        private static XElement ToXml(IntegrationMessage message)
        {
            var context = new XElement("MsgContext");
            foreach (PropertyInfo property in typeof(MessageContext).GetProperties())
            {
                object value = property.GetValue(message.MsgContext);
                if (value is ApplicationCustomProperties properties)
                {
                    context.Add(new XElement(property.Name, properties.Select(p => new XElement("CustomProperty", new XAttribute("Key", p.Key), p.Value))));
                }
                else if (value != null)
                {
                    context.Add(new XElement(property.Name, value));
                }
            }
            return new XElement("IntegrationMessage", context,
                message.MessageBody == null ? null : new XElement("MessageBody", message.MessageBody),
                message.BinaryMessageBody == null ? null : new XElement("BinaryMessageBody", Convert.ToBase64String(message.BinaryMessageBody)));
        }

        private static IntegrationMessage Read(string path)
        {
            XElement element = XElement.Load(path, LoadOptions.PreserveWhitespace);
            var context = new MessageContext { ApplicationDefinedProperties = new ApplicationCustomProperties() };
            foreach (XElement field in element.Element("MsgContext").Elements())
            {
                PropertyInfo property = typeof(MessageContext).GetProperty(field.Name.LocalName);
                if (property.PropertyType == typeof(ApplicationCustomProperties))
                {
                    context.ApplicationDefinedProperties.AddRange(field.Elements("CustomProperty").Select(p => new CustomProperty((string)p.Attribute("Key"), p.Value)));
                }
                else
                {
                    property.SetValue(context, Convert.ChangeType(field.Value, property.PropertyType, CultureInfo.InvariantCulture));
                }
            }
            string binary = (string)element.Element("BinaryMessageBody");
            return new IntegrationMessage(context, (string)element.Element("MessageBody"), binary == null ? null : Convert.FromBase64String(binary));
        }
    }

    public static class MSMQUtil
    {
        public static void SendTransactedMessages(IntegrationMessage[] messages, string[] messageIds, string queueName, double timeToBeReceived)
        {
            foreach (IntegrationMessage message in messages)
            {
                MessageQueues.Send(queueName, message);
            }
        }
    }

    public class IPPReceiveMSMQUtility
    {
        private readonly string _queueName;

        public IPPReceiveMSMQUtility(string queueName)
        {
            _queueName = queueName;
        }

        public bool CheckQueueExist()
        {
            return MessageQueues.Exists(_queueName);
        }
    }

    /// <summary>Sends to the platform through the gateway's message router queue.</summary>
    public class IPPSendToMRUtility
    {
        private string _queueName;

        public string InstanceName { get; set; }

        public void FormatQueueNameByOS(string machineName)
        {
            _queueName = "FormatName:Direct=OS:" + machineName + "\\private$\\" + MessageQueues.PlatformQueueName + InstanceName;
        }

        public string[] SendTransactedMessages(IntegrationMessage[] messages)
        {
            MessageQueues.Create(_queueName);
            foreach (IntegrationMessage message in messages)
            {
                MessageQueues.Send(_queueName, message);
            }
            return messages.Select(m => m.MsgContext.MessageID).ToArray();
        }
    }

    /// <summary>Listens on a queue and hands each message to Process; a message whose Process
    /// throws stays at the front of the queue and is tried again.</summary>
    public abstract class MessageProcessor<T> where T : IntegrationMessage
    {
        private readonly string _queueName;
        private readonly List<Thread> _listeners = new List<Thread>();
        private int _listenerCount = 1;
        private volatile bool _open;

        protected MessageProcessor(string queueName)
        {
            _queueName = queueName;
        }

        public bool IsOpen => _open;

        public bool CheckQueueExist()
        {
            return MessageQueues.Exists(_queueName);
        }

        public void CreateQueue()
        {
            MessageQueues.Create(_queueName);
        }

        public void SetListeners(int count)
        {
            _listenerCount = count;
        }

        public void Open()
        {
            if (!MessageQueues.Exists(_queueName))
            {
                throw new InvalidOperationException("Queue " + _queueName + " does not exist.");
            }
            _open = true;
            for (int i = 0; i < _listenerCount; i++)
            {
                var listener = new Thread(Listen) { IsBackground = true, Name = "Listener " + _queueName };
                _listeners.Add(listener);
                listener.Start();
            }
        }

        public void Close()
        {
            _open = false;
            foreach (Thread listener in _listeners)
            {
                listener.Join(5000);
            }
            _listeners.Clear();
        }

        protected abstract void Process(T msg);

        private void Listen()
        {
            while (_open)
            {
                var message = (T)MessageQueues.Receive(_queueName, TimeSpan.FromMilliseconds(200));
                if (message == null)
                {
                    continue;
                }
                try
                {
                    Process(message);
                }
                catch (Exception)
                {
                    MessageQueues.ReturnToFront(_queueName, message);
                    Thread.Sleep(200);
                }
            }
        }
    }
}
