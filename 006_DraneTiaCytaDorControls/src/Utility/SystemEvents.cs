/*
 * Runs registered IMessageFilter objects against window messages posted to a hidden form owned by
 * one shared instance. PostMessage reposts a message to that form's window, and the
 * NativeWindowListener attached to it passes each incoming message to SystemEvents.WndProc. That
 * method offers it to each live filter in registration order until one reports it handled. Filters
 * are held by weak references, so registering does not keep a filter alive, and collected entries
 * are pruned after a dispatch that meets one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DraneTia.CytaDor.Controls.Utility
{
	public sealed class SystemEvents
	{
		private MessageForm _messageForm;
		private NativeWindowListener _listener;

		/// <summary>
		/// Created when the type is first used, so the hidden form belongs to that thread and
		/// posted messages arrive through its message loop.
		/// </summary>
		private static SystemEvents _instance = new SystemEvents();

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern bool PostMessage(HandleRef hwnd, int msg, IntPtr wparam, IntPtr lparam);

		private List<WeakReference> _messageFilters = new List<WeakReference>();

		private SystemEvents()
		{
			_messageForm = new MessageForm();
			// The listener subscribes to HandleCreated before Show creates the window, so it
			// adopts the handle before any message can be posted.
			_listener = new NativeWindowListener(_messageForm, this);
			_messageForm.Show();
			_messageForm.Visible = false;
		}

		public static void AddMessageFilter(IMessageFilter filter)
		{
			_instance.AddMessageFilterInternal(filter);
		}

		private void AddMessageFilterInternal(IMessageFilter filter)
		{
			lock (_messageFilters)
			{
				_messageFilters.Add(new WeakReference(filter));
			}
		}

		public static void RemoveMessageFilter(IMessageFilter filter)
		{
			_instance.RemoveMessageFilterInternal(filter);
		}

		private void RemoveMessageFilterInternal(IMessageFilter filter)
		{
			lock (_messageFilters)
			{
				foreach (WeakReference r in _messageFilters)
				{
					if (r.Target == filter)
					{
						// Returning right after Remove keeps the foreach from advancing over the
						// changed list; only the first registration of the filter is removed.
						_messageFilters.Remove(r);
						return;
					}
				}
			}
		}

		/// <summary>
		/// Only Msg, WParam and LParam are carried over; the HandleRef keeps the instance reachable
		/// until the native call returns.
		/// </summary>
		public static void PostMessage(ref Message message)
		{
			// We cannot use the message target for the handle param.  Why?
			// The message will be processed by another thread and the message target
			// will be invalid.  Instead we use our internal message form
			PostMessage(new HandleRef(_instance, _instance._listener.Handle), message.Msg, message.WParam, message.LParam);
		}

		private bool WndProc(ref Message m)
		{
			if (_messageFilters.Count == 0)
			{
				return false;
			}

			bool handled = false;
			WeakReference[] filters;
			// Create a snapshot in case the list
			// is modified while we're filtering
			lock (_messageFilters)
			{
				filters = new WeakReference[_messageFilters.Count];
				_messageFilters.CopyTo(filters);
			}

			bool cleanNeeded = false;

			foreach (WeakReference r in filters)
			{
				IMessageFilter filter = r.Target as IMessageFilter;
				if (filter == null)
				{
					cleanNeeded = true;
					continue;
				}

				// The first filter returning true stops dispatch, and the listener then skips
				// default processing for that message.
				if (filter.PreFilterMessage(ref m))
				{
					handled = true;
					break;
				}
			}
			if (cleanNeeded)
			{
				CleanupMessageFilters();
			}
			return handled;
		}

		private void CleanupMessageFilters()
		{
			lock (_messageFilters)
			{
				// Walking backwards keeps the indices of unvisited entries valid as dead
				// references are removed.
				for (int i = _messageFilters.Count - 1; i >= 0; i--)
				{
					WeakReference r = _messageFilters[i];
					if (r.Target == null)
					{
						_messageFilters.Remove(r);
					}
				}
			}
		}

		/// <summary>
		/// Private class used to 1) handle WM_ events and
		/// 2) allow this class to function as a thread message loop
		/// handler
		/// </summary>
		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
		private class NativeWindowListener : NativeWindow
		{
			SystemEvents _systemEvents;

			public NativeWindowListener(MessageForm messageForm, SystemEvents systemEvents)
			{
				messageForm.HandleCreated += new EventHandler(messageForm_HandleCreated);
				messageForm.HandleDestroyed += new EventHandler(messageForm_HandleDestroyed);
				_systemEvents = systemEvents;
			}

			private void messageForm_HandleCreated(object sender, EventArgs e)
			{
				AssignHandle(((Form)sender).Handle);
			}

			private void messageForm_HandleDestroyed(object sender, EventArgs e)
			{
				ReleaseHandle();
			}

			[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
			protected override void WndProc(ref Message m)
			{
				if (_systemEvents.WndProc(ref m))
				{
					return;
				}

				base.WndProc(ref m);
			}
		}

		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
		private class MessageForm : Form
		{
			public MessageForm()
				: base()
			{
				this.Text = "messageform";
				this.FormBorderStyle = FormBorderStyle.None;
				this.Size = new Size(0, 0);
			}
		}
	}
}
