/*
 * Filters log entries by a severity window, then either calls the subclass's Log on the calling
 * thread or queues the entry for a background worker. The constructor creates a synchronized queue
 * and starts a thread-pool loop on it for every instance. When Synchronization is false, DoWrite
 * enqueues the entry and tries to pulse the queue's monitor. The loop drains the queue, calling
 * Log for each entry, and then waits for the next pulse. Dispose sets the disposed flag under the
 * queue's lock and wakes the loop so that it can exit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Xml.Serialization;
using Galbemex.Core.v2.Diagnostics.Log.Format;


namespace Galbemex.Core.v2.Diagnostics.Log.Destinations
{
    /// <summary>
    /// Base class for skeleton implementation. 
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "http://www.galbemex.com")]
    public abstract class DestinationSkeleton : IDestination, IDisposable
    {
        private string m_name;
        private bool m_enabled = true;
        /// <summary>
        /// When true, DoWrite calls Log directly; when false, entries go to the queue worker. Which
        /// thread runs Log therefore depends on this flag at the moment of each write.
        /// </summary>
        private bool m_synchronized = true;
        private Queue m_QueueLog;
        private bool disposed = false;
		private string m_logPattern;
        private Formatting	m_logFormat = Formatting.Text;
        /// <summary>
        /// Upper and lower ends of the inclusive severity window tested by IsEnabledForLevel.
        /// </summary>
        private Level m_upperLevel = Level.Off;
        private Level m_lowerLevel = Level.All;

        /// <summary>
        /// Abstract method to stream the message
        /// </summary>
        /// <param name="entry">logEntry</param>
        protected abstract void Log(LogEntry entry);
 
        [XmlElement]
        public virtual string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        [XmlElement]
        public virtual bool Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }

        [XmlElement]
        public bool Synchronization
        {
            get { return m_synchronized; }
            set { m_synchronized = value; }
        }

        [XmlElement]
        public string LogPattern
        {
            get { return m_logPattern; }
            set { m_logPattern = value; }
        }

        [XmlElement]
        public Formatting LogFormat
        {
            get { return m_logFormat; }
            set { m_logFormat = value; }
        }

        [XmlElement]
        public Level UpperServerityLevel
        {
            get { return m_upperLevel; }
            set { m_upperLevel = value; }
        }

        [XmlElement]
        public Level LowerServerityLevel
        {
            get { return m_lowerLevel; }
            set { m_lowerLevel = value; }
        }

        public DestinationSkeleton(string name)
        {
            m_name = name;
            initialize();
        }

        public virtual void DoWrite(LogEntry entry)
        {
            if (IsEnabledForLevel(entry.SeverityLevel))
            {
                if (!m_synchronized)
                {
                    this.m_QueueLog.Enqueue(entry);
                    // TryEnter keeps the logging caller from blocking; if the worker currently
                    // holds the lock, this call sends no pulse.
                    if (Monitor.TryEnter(m_QueueLog))
                    {
                        Monitor.Pulse(m_QueueLog);
                        Monitor.Exit(m_QueueLog);
                    }
                }
                else
                {
                    this.Log(entry);
                }
            }
        }

        protected void initialize()
        {
            m_QueueLog = Queue.Synchronized(new Queue());
            // The worker starts in every instance, even when Synchronization is true; it only runs
            // Log for entries that reach the queue.
            ThreadPool.QueueUserWorkItem(new WaitCallback(_QueueProcessor));
        }

        private void _QueueProcessor(object stateInfo)
        {
            while (!disposed)
            {
                try
                {
                    Monitor.Enter(m_QueueLog);
                    // The whole queue is drained while the monitor is held, and Log runs inside
                    // it, so a slow Log keeps DoWrite's TryEnter from succeeding until the drain
                    // finishes.
                    while (m_QueueLog.Count > 0)
                    {
                        LogEntry entry = (LogEntry)m_QueueLog.Dequeue();
                        Log(entry);
                    }
                    // The flag is checked again under the lock before waiting. Dispose sets it
                    // under the same lock and then calls PulseAll, so the outer loop ends after
                    // this pass.
                    if (!disposed)
                        Monitor.Wait(m_QueueLog);
                }
                catch (ThreadAbortException exc)
                {
                    //Swallow this
                    string message = exc.Message;
                }
                catch (Exception e)
                {
                    string message = "DestinationSkeleton, _QueueProcessor," + Name + ": Error dequeueing:" + m_QueueLog;
                    System.Diagnostics.Debug.WriteLine(message, e.Message + "\r\n" + e.StackTrace);
                }
                finally
                {
                    try
                    {
                        Monitor.Exit(m_QueueLog);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        private bool IsEnabledForLevel(Level level)
        {
            // Both ends are inclusive: an entry passes when LowerServerityLevel <= level <=
            // UpperServerityLevel.
            return m_lowerLevel <= level
                   && level <= m_upperLevel;
        }

        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        // defines a virtual Dispose method that can	
        // also be used by subclasses.
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Holding the queue's lock means the worker is either already waiting, and is
                // woken by PulseAll, or will see disposed before its next Wait.
                lock (m_QueueLog)
                {
                    disposed = true;
                    Monitor.PulseAll(m_QueueLog);
                }
            }
        }

        ~DestinationSkeleton()
        {
            Dispose(false);
        }
        #endregion
    }
}
