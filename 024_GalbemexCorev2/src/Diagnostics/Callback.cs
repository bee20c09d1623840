/*
 * Delivers diagnostic messages to registered listeners. Add and Remove combine delegates into one
 * multicast Listener, and Send passes a Data object to each of them in turn. Data carries a
 * subject and a text. Event adds a severity that defaults to log. State encodes a run's phase as
 * an integer: positive values are custom, 0 is start, -1 is stop and anything below -1 is failed.
 * CB is a subclass that adds nothing.
 */
using System;

namespace Galbemex.Core.v2.Diagnostics
{
	public class Callback
	{
		public enum EventType { trace, log, warn, error };

		public delegate void Listener(Data dta);

		public Callback()
		{
		}
		public bool HasListeners
		{
			// Removing the last listener leaves the combined delegate null again, so this turns
			// false once all listeners are gone.
			get {return m_listeners != null;}
		}
		public class Data
		{
			string m_text;
			object m_subject;
			public Data(object subject, string text)
			{
				m_text = text;
				m_subject = subject;
			}
			public string Text
			{
				get { return m_text; }
			}
		
			public object Subject
			{
				get { return m_subject; }
			}
		
			public void ResetSubject(object subject)
			{
				m_subject = subject;
			}
		}

		public class Event : Data
		{
			EventType m_type;
			public Event(
				object subject, 
				EventType type, 
				string text) : base (subject, text)
			{
				m_type = type;
			}
			public Event(object subject, string text) : this(subject, EventType.log, text)
			{}
			
			public EventType Type
			{
				get { return m_type;}
			}
		
			public void ResetType(EventType t)
			{
				m_type = t;
			}

			public override string ToString()
			{
				// Produces for example "warn:\tdisk low" for type warn and text "disk low".
				string res = string.Format("{0}:\t{1}",m_type.ToString(),Text);
				return res;
			}
		}
		public class State : Data
		{
			int m_state;
			public State(object subject, int state, string text): base(subject, text)
			{
				// Zero and negative values are kept for the factories below. They pass 1 to get
				// past this check and then write 0, -1 or -2 straight into the field.
				if (state <= 0)
					throw new ApplicationException("State value <= is illegal / reserved");
				m_state = state;
			}
			public static State Start(object subject, string text)
			{
				State res = new State (subject, 1, text);
				res.m_state = 0;
				return res;
			}
			public static State Start(object subject)
			{
				return Start(subject, null);
			}
			public static State Stop(object subject, string text)
			{
				State res = new State (subject, 1, text);
				res.m_state = -1;
				return res;
			}
			public static State Stop(object subject)
			{
				return Stop(subject, null);
			}
			public static State Failed(object subject, string text)
			{
				State res = new State (subject, 1, text);
				res.m_state = -2;
				return res;
			}
			public static State Failed(object subject)
			{
				return Failed(subject, null);
			}
			public bool CustomState
			{
				get {return m_state > 0;}
			}
			public bool IsStart
			{
				get {return m_state == 0;}
			}
			public bool IsStop
			{
				get {return m_state == -1;}
			}
			public bool IsFailed
			{
				get {return m_state < -1;}
			}
			public int StateVal
			{
				get {return m_state;}
			}
			public virtual string StateName
			{
				get
				{
					string res;
					// A state of 7 is named "s(7)"; Failed stores -2 and so gets "s(failed)".
					if (CustomState)
						res = string.Format("s({0})", m_state);
					else
						if (IsStart)
							res = "s(start)";
						else
							if (IsStop)
								res = "s(stop)";
							else
								if (IsFailed)
									res = "s(failed)";
								else
									throw new ArgumentException(string.Format("Unknown state id {0}", m_state));
					return res;
				}
			}
			public override string ToString()
			{
				string res = string.Format("{0}:\t{1}", StateName, Text);
				return res;
			}
		}
		event Listener m_listeners = null;
		public void Add(Listener listener)
		{
			m_listeners += listener;
		}
		public void Remove(Listener listener)
		{
			m_listeners -= listener;
		}
		public void Send(Data dta)
		{
			m_listeners(dta);
		}
	}
	public	class CB : Callback
	{
		public CB() : base(){}
	}
}
