// Stand-in for the maker's on-premises gateway library (Galbemex.Services.OPGateway.Shared), not
// served: its MSMQ queues are held in this process. A queue is known by its local name, so
// "FormatName:Direct=OS:machine\private$\name" and "name" are the same queue. Messages sent to the
// platform go to the queue PlatformQueueName + instance name, where a test or host reads them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Galbemex.Services.OPGateway.Shared
{
    public static class MessageQueues
    {
        public const string PlatformQueueName = "GalbemexNetPlatform";
        private static readonly Dictionary<string, LinkedList<IntegrationMessage>> _queues =
            new Dictionary<string, LinkedList<IntegrationMessage>>(StringComparer.OrdinalIgnoreCase);

        public static string LocalName(string queueName)
        {
            return queueName.Substring(queueName.LastIndexOf('\\') + 1);
        }

        public static bool Exists(string queueName)
        {
            lock (_queues)
            {
                return _queues.ContainsKey(LocalName(queueName));
            }
        }

        public static void Create(string queueName)
        {
            lock (_queues)
            {
                if (!_queues.ContainsKey(LocalName(queueName)))
                {
                    _queues.Add(LocalName(queueName), new LinkedList<IntegrationMessage>());
                }
            }
        }

        public static void Send(string queueName, IntegrationMessage message)
        {
            lock (_queues)
            {
                if (!_queues.TryGetValue(LocalName(queueName), out var queue))
                {
                    throw new InvalidOperationException("Queue " + queueName + " does not exist.");
                }
                queue.AddLast(message);
                Monitor.PulseAll(_queues);
            }
        }

        /// <summary>Takes the first message, waiting up to the timeout; null when none came.</summary>
        public static IntegrationMessage Receive(string queueName, TimeSpan timeout)
        {
            DateTime until = DateTime.UtcNow + timeout;
            lock (_queues)
            {
                while (true)
                {
                    if (_queues.TryGetValue(LocalName(queueName), out var queue) && queue.Count > 0)
                    {
                        IntegrationMessage first = queue.First.Value;
                        queue.RemoveFirst();
                        return first;
                    }
                    TimeSpan left = until - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero || !Monitor.Wait(_queues, left))
                    {
                        return null;
                    }
                }
            }
        }

        /// <summary>Puts a message taken by Receive back at the front.</summary>
        internal static void ReturnToFront(string queueName, IntegrationMessage message)
        {
            lock (_queues)
            {
                _queues[LocalName(queueName)].AddFirst(message);
                Monitor.PulseAll(_queues);
            }
        }

        public static IntegrationMessage[] Peek(string queueName)
        {
            lock (_queues)
            {
                return _queues.TryGetValue(LocalName(queueName), out var queue) ? queue.ToArray() : new IntegrationMessage[0];
            }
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
