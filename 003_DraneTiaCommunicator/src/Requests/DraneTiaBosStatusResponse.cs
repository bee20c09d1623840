using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using DraneTia.Communicator.Utility;

namespace DraneTia.Communicator.Requests
{
	/// <summary>
	/// Response from checking the current DraneTia BOS status.
	/// </summary>
	public class DraneTiaBosStatusResponse : ResponseBase
	{
		private string _serialNr;
		private DateTime _dateTimeServer;
		private TimeSpan _uptimeServer;
		private int _messageCount;
		private int _errorCount;
		private int _warningCount;
		private int _applicationMessageCount;
		private int _applicationErrorCount;
		private int _applicationWarningCount;
		private UserFromMessage _userFromMessage;
		private AdminFromMessage _adminFromMessage;
		private bool _useBosImpersonation;

		private DraneTiaBosStatusResponse()
		{}
		/// <summary>
		/// Gets or sets the 4 character serial number of the installation.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId="Nr")]
		public string SerialNr
		{
			get { return _serialNr; }
			set { _serialNr = value; }
		}

		/// <summary>
		/// Gets or sets the current time on the server to stamp the response message.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId="TimeServer")]
		public DateTime DateTimeServer
		{
			get { return _dateTimeServer; }
			set { _dateTimeServer = value; }
		}

		/// <summary>
		/// Gets or sets the elapsed time since the server started in seconds.
		/// </summary>
		public TimeSpan UptimeServer
		{
			get { return _uptimeServer; }
			set { _uptimeServer = value; }
		}

		/// <summary>
		/// Gets or sets the total count of BOS messages logged since server started.
		/// </summary>
		public int MessageCount
		{
			get { return _messageCount; }
			set { _messageCount = value; }
		}

		/// <summary>
		/// Gets or sets the total count of BOS server errors logged since server started.
		/// </summary>
		public int ErrorCount
		{
			get { return _errorCount; }
			set { _errorCount = value; }
		}

		/// <summary>
		/// Gets or sets the total count of BOS server warnings logged since server started.
		/// </summary>
		public int WarningCount
		{
			get { return _warningCount; }
			set { _warningCount = value; }
		}

		/// <summary>
		/// Gets or sets the total count of application messages logged since server started.
		/// </summary>
		public int ApplicationMessageCount
		{
			get { return _applicationMessageCount; }
			set { _applicationMessageCount = value; }
		}

		/// <summary>
		/// Gets or sets the current count of application errors on the server.
		/// </summary>
		public int ApplicationErrorCount
		{
			get { return _applicationErrorCount; }
			set { _applicationErrorCount = value; }
		}

		/// <summary>
		/// Gets or sets the current count of application warnings on the server.
		/// </summary>
		public int ApplicationWarningCount
		{
			get { return _applicationWarningCount; }
			set { _applicationWarningCount = value; }
		}

		/// <summary>
		/// Whether specification whether the BOS allows USER_FROM in the message or not.
		/// </summary>
		public UserFromMessage UserFromMessage
		{
			get { return _userFromMessage; }
			set { _userFromMessage = value; }
		}

		/// <summary>
		/// Whether specification whether the BOS allows ADMIN_FROM in the message or not.
		/// </summary>
		public AdminFromMessage AdminFromMessage
		{
			get { return _adminFromMessage; }
			set { _adminFromMessage = value; }
		}

		/// <summary>
		/// Whether specification whether the BOS allows impersonation or not.
		/// </summary>
		public bool UseBosImpersonation
		{
			get { return _useBosImpersonation; }
			set { _useBosImpersonation = value; }
		}

		/// <summary>
		/// Takes the raw response XML and populates all the properties accordingly.
		/// </summary>
		/// <param name="response">The complete response XmlDocument.</param>
		/// <exception cref="ArgumentNullException"><paramref name="response"/> is null</exception>
		protected override void LoadBody(XmlNode response)
		{
			string xpath;

			// Every field below falls back to a default when its element is missing, so a partial
			// response never throws merely for absent data.
			xpath = "/AVXML/EBUSSTATRS/LICENSE";
			_serialNr = XmlUtility.QueryXPath(response, xpath, String.Empty);

			xpath = "/AVXML/EBUSSTATRS/DTSERVER";
			// DateTime.MinValue marks a missing server time; callers can compare against it to
			// detect that case.
			_dateTimeServer = XmlUtility.QueryXPath(response, xpath, DateTime.MinValue);

			xpath = "/AVXML/EBUSSTATRS/UPTIME";
			// The server reports uptime as whole seconds, for example 3600 becomes a TimeSpan of
			// one hour.
			int uptime = XmlUtility.QueryXPath(response, xpath, 0);
			_uptimeServer = TimeSpan.FromSeconds(uptime);

			xpath = "/AVXML/EBUSSTATRS/MESSAGECOUNT";
			_messageCount = XmlUtility.QueryXPath(response, xpath, 0);

			xpath = "/AVXML/EBUSSTATRS/ERRORCOUNT";
			_errorCount = XmlUtility.QueryXPath(response, xpath, 0);

			xpath = "/AVXML/EBUSSTATRS/WARNINGCOUNT";
			_warningCount = XmlUtility.QueryXPath(response, xpath, 0);

			xpath = "/AVXML/EBUSSTATRS/APP_MESSAGECOUNT";
			_applicationMessageCount = XmlUtility.QueryXPath(response, xpath, 0);

			xpath = "/AVXML/EBUSSTATRS/APP_ERRORCOUNT";
			_applicationErrorCount = XmlUtility.QueryXPath(response, xpath, 0);

			xpath = "/AVXML/EBUSSTATRS/APP_WARNINGCOUNT";
			_applicationWarningCount = XmlUtility.QueryXPath(response, xpath, 0);

			xpath = "/AVXML/EBUSSTATRS/USER_FROM_MESSAGE";
			// Ignore is the fallback when the element is absent; an unrecognised value still
			// throws from Enum.Parse.
			_userFromMessage = XmlUtility.QueryXPath(response, xpath, UserFromMessage.Ignore);

			xpath = "/AVXML/EBUSSTATRS/ADMIN_FROM_MESSAGE";
			_adminFromMessage = XmlUtility.QueryXPath(response, xpath, AdminFromMessage.Ignore);

			xpath = "/AVXML/EBUSSTATRS/USE_BOS_IMPERSONATION";
			// A missing element is treated as impersonation disabled.
			_useBosImpersonation = XmlUtility.QueryXPath(response, xpath, false);
		}
	}
}
