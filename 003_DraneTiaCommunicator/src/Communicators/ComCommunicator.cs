using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Threading.Tasks;
using System.Xml.Serialization;
using DraneTia.Communicator.Properties;
using DraneTia.Communicator.Requests;

namespace DraneTia.Communicator.Communicators
{
    /// <summary>
    /// Communicator for passing requests as string from the Shell to the Business OS DraneTia Com wrapper
    /// </summary>
    public sealed class ComCommunicator : CommunicatorBase, IDisposable
    {
        /// <summary>
        /// This flag, and _allowSingleSignIn, are read from the COM instance each time it is
        /// created in CreateDraneTia. Before the first creation they are false.
        /// </summary>
        private bool _keepUserLoggedInAndAdminOpenSupported;
        private bool _allowSingleSignIn;
        /// <summary>
        /// Stored in UTC so that clock changes such as daylight saving cannot shift the recycle
        /// check. Its default value makes the first NeedsRecycle call return true.
        /// </summary>
        private DateTime _draneTiaStartTime;
        private string _systemTablesLocation;
        /// <summary>
        /// When true, CloseDraneTia keeps _systemTablesLocation. Otherwise the location is cleared
        /// and read again from the next instance.
        /// </summary>
        private bool _systemTablesLocationSetFromConfiguration;

        private const string STR_CytaDorApplication = "CytaDor.Application";
        private const string STR_CytaDorParameterizedApplication = "cytador.ParameterizedApplication";
        /// <summary>
        /// Holds the COM instance used for all calls. When started through the parameterized class,
        /// this is the object that start_dranetia returned.
        /// </summary>
        private object _av;
        private object _avParameterized;
        /// <summary>
        /// A single COM instance is shared by every request. All use of it is serialized on this
        /// lock, in both Execute overloads.
        /// </summary>
        private readonly object _lock = new object();

        /// <summary>
        /// Initializes a new instance of the ComCommunicator class.
        /// </summary>
        public ComCommunicator() { }

        /// <summary>
        /// Initializes a new instance of the ComCommunicator class.
        /// </summary>
		/// <param name="configuration">Configuration for this communicator</param>
        public ComCommunicator(ComCommunicatorConfiguration configuration): base(configuration)
		{
            // The base constructor has already run with the configuration by the time this check
            // happens.
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }

            _systemTablesLocation = configuration.SystemTablesLocation;
			
            // An empty string counts as not configured, so the location is read from the COM
            // instance instead.
            if (!String.IsNullOrEmpty(_systemTablesLocation))
            {
                _systemTablesLocationSetFromConfiguration = true;
            }
        }

		/// <summary>
        /// Name of the administration set on Business OS DraneTia
        /// </summary>
        public string DraneTiaAdministration { get; private set; }

        /// <summary>
        /// Username logged into Business OS DraneTia
        /// </summary>
        public string DraneTiaUserName { get; private set; }

        /// <summary>
        /// The datetime the last request was executed
        /// </summary>
        public DateTime LastExecutedRequest { get; private set; }

        /// <summary>
        /// Path for response attachments; the ComCommunicator uses the temp path.
        /// </summary>
        public override string ResponseAttachmentsPath
        {
            get
            {
                return System.IO.Path.GetTempPath();
            }
        }

        /// <summary>
        /// Can the communicator is available?
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
        public override bool IsValid()
        {
            bool isValid = base.IsValid();

            if (isValid)
            {
                // True only if the CytaDor.Application ProgID is registered on this machine. No
                // instance is created by this check.
                isValid = (Type.GetTypeFromProgID(STR_CytaDorApplication) != null);
            }

            return isValid;
        }

        /// <summary>
        /// Executes a request on Business OS DraneTia
        /// </summary>
        /// <param name="request">Request to execute</param>
        /// <returns>Response from request</returns>
        public override string Execute(IRequest request)
        {
            // The request is serialized before the lock is taken, so concurrent callers do not
            // hold the lock while serializing.
            string requestXml = GetRequest(request);

            lock (_lock)
            {
                var av = CreateDraneTia();
                try
                {
                    // Login and administration switching happen only when the instance supports
                    // keeping them open. Otherwise DoXml is relied on to use the user and
                    // administration from the message.
                    if (_keepUserLoggedInAndAdminOpenSupported)
                    {
                        // The user is logged in before the administration is opened, because a
                        // login resets DraneTiaAdministration to empty.
                        LoginRequestedUser(request, av);

                        SwitchRequestedAdministration(request, av);
                    }

                    string extraParameter = GetDoXmlExtraParameter(request);

                    string response = (string)av.GetType().InvokeMember("DoXml", BindingFlags.InvokeMethod, null, av, new object[] { requestXml, extraParameter }, CultureInfo.InvariantCulture);

                    // This is local time, while the recycle check uses UTC.
                    LastExecutedRequest = DateTime.Now;

                    return response;
                }
                catch (TargetInvocationException ex)
                {
                    // Any failure closes the instance. The next call then starts a fresh one with
                    // no user logged in and no administration open.
                    CloseDraneTia();
                    if (ex.InnerException == null)
                    {
                        // InvokeMember wraps exceptions thrown by the COM method. The inner
                        // exception is unwrapped here so callers see the original cause.
                        throw new BOSComException(Resources.UnableToCallCytadorComXml);
                    }
                    throw new BOSComException(Resources.UnableToCallCytadorComXml, ex.InnerException);

                }
                catch (Exception)
                {
                    CloseDraneTia();
                    throw;
                }
            }
        }
       
        /// <summary>
        /// Asynchronously executes a request on Business OS DraneTia
        /// </summary>
        /// <param name="request">Request to execute</param>
        /// <returns>Task representing the request</returns>
        public async override Task<string> ExecuteAsync(IRequest request)
        {
            // This runs the blocking COM call on a thread-pool thread. The lock still allows only
            // one request at a time.
            return await Task.Run(() => Execute(request));
        }

        /// <summary>
        /// Executes a request on Business OS DraneTia
        /// </summary>
        /// <param name="request">Request as string to execute</param>
        /// <returns>Response from request</returns>
        public string Execute(string request)
        {
			lock (_lock)
			{
                var av = CreateDraneTia();
                try
                {
                    // The message is parsed again for its sign-in part. A null result means no
                    // user or administration switching is done here.
                    SignInMessageRequest signonMessageRequest = GetSignInMessageRequest(request);

                    LoginCorrectUserAndOpenCorrectAdministration(signonMessageRequest, av);

                    string extraParameter = GetDoXmlExtraParameter(signonMessageRequest);

                    string response = (string)av.GetType().InvokeMember("DoXml", BindingFlags.InvokeMethod, null, av, new object[] { request, extraParameter }, CultureInfo.InvariantCulture);

                    LastExecutedRequest = DateTime.Now;

                    return response;
                }
                catch (TargetInvocationException ex)
                {
                    CloseDraneTia();
                    if (ex.InnerException == null)
                    {
                        throw new BOSComException(Resources.UnableToCallCytadorComXml);
                    }
                    // Unlike the IRequest overload, the inner exception message is appended to the
                    // message text here as well.
                    throw new BOSComException(Resources.UnableToCallCytadorComXml + Environment.NewLine + ex.InnerException.Message, ex.InnerException);
                }
                catch (Exception)
                {
                    CloseDraneTia();
                    throw;
                }
            }
        }

        /// <summary>
        /// Each flag is added only for the fields the message carries. An empty string means no
        /// extra parameter. Example: a message with UserId and Admin set gets both flags,
        /// concatenated without a separator.
        /// </summary>
        private static string GetDoXmlExtraParameter(SignInMessageRequest signonMessageRequest)
        {
			string extraParameter = string.Empty;
			
			if (signonMessageRequest != null)
            {
                if (!String.IsNullOrEmpty(signonMessageRequest.UserId))
                {
                    extraParameter += "/srvuserfrommsg:XML_USER_FROM_MESSAGE_MANDATORY";
                }

                // Either Company or Admin is enough to require the administration from the
                // message.
                if (!String.IsNullOrEmpty(signonMessageRequest.Company) || !String.IsNullOrEmpty(signonMessageRequest.Admin))
                {
                    extraParameter += "/srvadminfrommsg:XML_ADMIN_FROM_MESSAGE_MANDATORY";
                }
            }

            return extraParameter;
		}

        /// <summary>
        /// The request must not be null. Unlike the sign-in overload, there is no null check here.
        /// </summary>
        private static string GetDoXmlExtraParameter(IRequest request)
        {
            string extraParameter = string.Empty;

            if (!String.IsNullOrEmpty(request.LoginUserName))
            {
                extraParameter += "/srvuserfrommsg:XML_USER_FROM_MESSAGE_MANDATORY";
            }

            if (!String.IsNullOrEmpty(request.Administration))
            {
                extraParameter += "/srvadminfrommsg:XML_ADMIN_FROM_MESSAGE_MANDATORY";
            }

            return extraParameter;
        }

        private void LoginCorrectUserAndOpenCorrectAdministration(SignInMessageRequest signonMessageRequest, object av)
        {
            // Nothing is done if the message has no sign-in part or the instance cannot keep a
            // login open.
            if (signonMessageRequest != null && _keepUserLoggedInAndAdminOpenSupported)
            {
                LoginUser(av, signonMessageRequest);

                // Administration switching happens only after a user has been logged in. An empty
                // user name skips it entirely.
                if (!string.IsNullOrEmpty(DraneTiaUserName))
                {
                    // Admin takes precedence over Company when both are given.
                    if (!String.IsNullOrEmpty(signonMessageRequest.Admin))
                    {
                        // The administration is reopened only when it differs from the cached
                        // name. This comparison is case-sensitive, unlike the IRequest path, which
                        // uppercases the name.
                        if (DraneTiaAdministration != signonMessageRequest.Admin)
                        {
                            if (!OpenAdministration(av, signonMessageRequest.Admin))
                            {
                                throw new BOSDraneTiaErrorMessageException(Resources.ErrorOpeningAdministration);
                            }
                            DraneTiaAdministration = signonMessageRequest.Admin;
                        }
                    }
                    else if (!String.IsNullOrEmpty(signonMessageRequest.Company))
                    {
                        string adminCode = ConvertCompanyToAdministrationCode(signonMessageRequest);

                        // A blank result from the lookup leaves the current administration
                        // unchanged instead of raising an error.
                        if (!String.IsNullOrWhiteSpace(adminCode) && DraneTiaAdministration != adminCode)
                        {
                            if (!OpenAdministration(av, adminCode))
                            {
                                throw new BOSDraneTiaErrorMessageException(Resources.ErrorOpeningAdministration);
                            }
                            DraneTiaAdministration = adminCode;
                        }
                    }
                }
            }
        }

        private string ConvertCompanyToAdministrationCode(SignInMessageRequest signonMessageRequest)
        {
            // The company is embedded inside a quoted expression, so a single quote is rejected
            // before evaluation.
            if (signonMessageRequest.Company != null && signonMessageRequest.Company.IndexOf('\'') >= 0)
            {
                throw new BOSDraneTiaErrorMessageException(Resources.ErrorOpeningAdministration);
            }

            object application = GetApplicationObject();

            string adminCode = null;

            if (signonMessageRequest.BookDate.HasValue)
            {
                // The book date uses the {^yyyy-m-d} literal form, built with the invariant
                // culture. Example: 5 March 2024 becomes {^2024-3-5}.
                adminCode = EvaluateStringExpression(application, String.Format(CultureInfo.InvariantCulture, "adm_list_mgr.get_bookyearfromcompany('{0}', {{^{1}-{2}-{3}}})", signonMessageRequest.Company, signonMessageRequest.BookDate.Value.Year, signonMessageRequest.BookDate.Value.Month, signonMessageRequest.BookDate.Value.Day));
            }
            else
            {
                adminCode = EvaluateStringExpression(application, String.Format(CultureInfo.InvariantCulture, "adm_list_mgr.get_bookyearfromcompany('{0}')", signonMessageRequest.Company));
            }

            return adminCode;
        }
		
		/// <summary>
		/// Impersonation takes precedence over a plain login. When no user is given at all, the
		/// cached user and administration are cleared, but no logout call is made.
		/// </summary>
		private void LoginUser(object av, SignInMessageRequest signonMessageRequest)
        {
            //Login for user login (impersonated if both userid and impersonateuser are filled)
            if (!String.IsNullOrEmpty(signonMessageRequest.ImpersonateUser))
            {
                // A relogin happens only when the effective user changes. Impersonated logins are
                // cached under the impersonated name.
                if (DraneTiaUserName == null || DraneTiaUserName != signonMessageRequest.ImpersonateUser)
                {
                    if (!LogInUserImpersonated(av, signonMessageRequest.UserId, signonMessageRequest.UserPass, signonMessageRequest.ImpersonateUser))
                    {
                        throw new BOSDraneTiaErrorMessageException(Resources.ErrorLoggingInImpersonated);
                    }
                    // A new login invalidates the open administration, so the cached name is reset
                    // to force it to reopen.
                    DraneTiaUserName = signonMessageRequest.ImpersonateUser;
                    DraneTiaAdministration = string.Empty;
                }
            }
            else if (!String.IsNullOrEmpty(signonMessageRequest.UserId))
            {
                if (DraneTiaUserName == null || DraneTiaUserName != signonMessageRequest.UserId)
                {
                    if (!LogInUser(av, signonMessageRequest.UserId, signonMessageRequest.UserPass))
                    {
                        throw new BOSDraneTiaErrorMessageException(Resources.ErrorLoggingIn);
                    }
                    DraneTiaUserName = signonMessageRequest.UserId;
                    DraneTiaAdministration = string.Empty;
                }
            }
            else
            {
                DraneTiaUserName = string.Empty;
                DraneTiaAdministration = string.Empty;
            }
        }

        /// <summary>
        /// Deserialize the signonMessage out of the request
        /// </summary>
        /// <param name="request">Request XML</param>
        /// <returns>The signonMessageRequest from the deserialized request or null if no signonMessageRequest was defined or the request could not be deserialized</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static SignInMessageRequest GetSignInMessageRequest(string request)
        {
            try
            {
                SignInMessageRequest signonMessageRequest = null;

                // The whole request is deserialized just to read the sign-in part.
                System.Xml.Serialization.XmlSerializer serializer = new XmlSerializer(typeof(DraneTiaRequest));
                using (TextReader reader = new StringReader(request))
                {
                    object deserialized = serializer.Deserialize(reader);
                    var draneTiaRequest = deserialized as DraneTiaRequest;
                    if (draneTiaRequest != null && draneTiaRequest.SignInRequest != null)
                    {
                        signonMessageRequest = draneTiaRequest.SignInRequest.SignInMessageRequest;
                    }
                }

                return signonMessageRequest;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Creates a new temp file and writes the contents of the stream to the temp file.
        /// After this call the contents of the stream can be disposed.
        /// </summary>
        /// <param name="attachment">Attachment to save</param>
        /// <returns>Path to file where attachment has been stored.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override string SaveAttachment(Stream attachment)
        {
            // This creates an empty, uniquely named file in the temp directory. The caller owns it
            // and must delete it.
            string filename = Path.GetTempFileName();
            WriteAttachment(attachment, filename);

            return filename;
        }

        /// <summary>
        /// Function to get the full path based on the attachmentPath
        /// </summary>
        /// <param name="attachmentPath">the attachment path</param>
        /// <returns>full attachment path</returns>
        public override string GetFullAttachmentPath(string attachmentPath)
        {
            // Only absolute paths are accepted. Relative paths are not resolved against any base
            // directory.
            if (!Path.IsPathRooted(attachmentPath))
            {
                throw new ArgumentException(String.Format(CultureInfo.CurrentCulture, Resources.ExceptionComAttachmentPathNotRooted, attachmentPath));
            }
            return attachmentPath;
        }

        /// <summary>
        /// application path of Business OS DraneTia, if known
        /// </summary>
        public string SystemTablesLocation
        {
            get
            {
                // This may start or recycle the COM instance so that the location is known.
                CreateDraneTia();

                return _systemTablesLocation;
            }
        }

        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
        private object CreateDraneTia()
        {
            // A new instance is created when none exists or when the recycle interval has passed.
            // A recycle closes the old instance first.
            if (_av == null || NeedsRecycle())
            {
                if (_av != null)
                {
                    CloseDraneTia();
                }

                // The startup parameter is computed after CloseDraneTia, so a location that was not
                // configured is cleared and the plain class is used.
                string startupParameter = GetStartupParameter();

                try
                {
                    if (string.IsNullOrEmpty(startupParameter))
                    {
                        Type t = Type.GetTypeFromProgID(STR_CytaDorApplication);
                        _av = Activator.CreateInstance(t);
                    }
                    else
                    {
                        // A /sys_loc start goes through the parameterized class. Its object is
                        // kept so that it can be released in CloseDraneTia.
                        Type t = Type.GetTypeFromProgID(STR_CytaDorParameterizedApplication);
                        _avParameterized = Activator.CreateInstance(t);
                        _av = t.InvokeMember("start_dranetia", BindingFlags.InvokeMethod, null, _avParameterized, new object[] { startupParameter }, CultureInfo.InvariantCulture);
                    }

                    // The start time is recorded only after a successful start. After a failure
                    // the old time remains.
                    _draneTiaStartTime = DateTime.UtcNow;
                }
                catch (Exception e)
                {
                    // Any partially created objects are released before the error is wrapped.
                    CloseDraneTia();
                    throw new BOSComException(Resources.CytadorApplicationComNotAvailable, e);
                }

                // A fresh instance has nobody logged in and no administration open.
                DraneTiaAdministration = "";
                DraneTiaUserName = "";

                // The capability flags are read on every start, so they always match the current
                // instance.
                GetDraneTiaUserSettings();

                if (String.IsNullOrEmpty(_systemTablesLocation))
                {
                    // during an DraneTia session the SystemTablesLocation will never change so it is only necessary
                    // to retrieve it when we don't have it and don't have it configured. 
                    _systemTablesLocation = (string)_av.GetType().InvokeMember("home", BindingFlags.InvokeMethod, null, _av, new object[] { 12 }, CultureInfo.InvariantCulture);
                }
            }
            return _av;
        }

        private bool NeedsRecycle()
        {
            // Example: with a setting of 24, an instance started at 08:00 UTC is recycled on the
            // first call after 08:00 UTC the next day.
            return _draneTiaStartTime.AddHours(Settings.Default.ComInstanceRecycleTimeInHours) < DateTime.UtcNow;
        }

        private string GetStartupParameter()
        {
            // An empty result selects the plain CytaDor.Application class.
            string param = "";
            if (!String.IsNullOrEmpty(_systemTablesLocation))
            {
                param = "/sys_loc:" + _systemTablesLocation;
            }

            return param;
        }

        private void GetDraneTiaUserSettings()
        {
            object application = GetApplicationObject();
            _allowSingleSignIn = EvaluateBooleanExpression(application, "prf_mgr.get_pref('nt_login', .f., 'SYSTEM')");
            // login_impersonated is looked up through PEMSTATUS. The flag is the negation of that
            // result.
            _keepUserLoggedInAndAdminOpenSupported = !EvaluateBooleanExpression(application, "PEMSTATUS(av, 'login_impersonated', 2)");
        }

        private object GetApplicationObject()
        {
            object ddMgr = _av.GetType().InvokeMember("dd_mgr", BindingFlags.GetProperty, null, _av, new object[0], CultureInfo.InvariantCulture);
            return ddMgr.GetType().InvokeMember("Application", BindingFlags.GetProperty, null, ddMgr, new object[0], CultureInfo.InvariantCulture);
        }

        private static string EvaluateStringExpression(object application, string expression)
        {
            return (string)application.GetType().InvokeMember("Eval", BindingFlags.InvokeMethod, null, application, new object[] { expression }, CultureInfo.InvariantCulture);
        }

        private static bool EvaluateBooleanExpression(object application, string expression)
        {
            // The cast throws if the expression does not evaluate to a boolean.
            return (bool)application.GetType().InvokeMember("Eval", BindingFlags.InvokeMethod, null, application, new object[] { expression }, CultureInfo.InvariantCulture);
        }

        private void SwitchRequestedAdministration(IRequest request, object av)
        {
            // The name is uppercased with the invariant culture, so cache comparisons ignore case.
            // Null is treated as empty.
            string requestedAdministration = (request.Administration == null) ? "" : request.Administration.ToUpper(CultureInfo.InvariantCulture);
            
            if (DraneTiaAdministration == requestedAdministration)
            {
                return;
            }

            // Requesting no administration closes the one that is currently open.
            if (String.IsNullOrEmpty(requestedAdministration))
            {
                if (!CloseAdministration(av))
                {
                    throw new BOSDraneTiaErrorMessageException(Resources.ErrorOpeningAdministration);
                }
            }
            else if (!OpenAdministration(av, requestedAdministration))
            {
                throw new BOSDraneTiaErrorMessageException(Resources.ErrorOpeningAdministration);
            }
            
            // The cache is updated only after the open or close succeeded, because a failure
            // throws first.
            DraneTiaAdministration = requestedAdministration;
        }

        private static bool CloseAdministration(object av)
        {
            return (bool)av.GetType().InvokeMember("close_admin", BindingFlags.InvokeMethod, null, av, new object[0], CultureInfo.InvariantCulture);
        }

        private static bool OpenAdministration(object av, string newAdministration)
        {
            object bookYear = av.GetType().InvokeMember("open_admin", BindingFlags.InvokeMethod, null, av, new object[] { newAdministration, "" }, CultureInfo.InvariantCulture);
            string name = (string)bookYear.GetType().InvokeMember("Name", BindingFlags.GetProperty, null, bookYear, new object[0], CultureInfo.InvariantCulture);
            // open_admin signals failure by returning an object named ERROR_OBJECT instead of
            // throwing. The name is compared case-insensitively.
            return name.ToUpperInvariant() != "ERROR_OBJECT";
        }

        private void LoginRequestedUser(IRequest request, object av)
        {
            // A null user name throws, but an empty one is passed on to the login call.
            if (request.LoginUserName == null)
            {
                throw new BOSDraneTiaErrorMessageException(Resources.ErrorLoggingIn);
            }

            string requestedUserName = request.LoginUserName.ToUpper(CultureInfo.InvariantCulture);

            if (DraneTiaUserName == requestedUserName)
            {
                return;
            }

            // The uppercased name is sent to login. The password is sent unchanged.
            if (!LogInUser(av, requestedUserName, request.LoginPassword))
            {
                throw new BOSDraneTiaErrorMessageException(Resources.ErrorLoggingIn);
            }

            DraneTiaUserName = requestedUserName;
            DraneTiaAdministration = "";
        }

        private static bool LogInUser(object av, string userName, string password)
        {
            return (bool)av.GetType().InvokeMember("login", BindingFlags.InvokeMethod, null, av, new object[] { userName, password }, CultureInfo.InvariantCulture);
        }

        private static bool LogInUserImpersonated(object av, string userName, string password, string impersonateUserName)
        {
            return (bool)av.GetType().InvokeMember("login_impersonated", BindingFlags.InvokeMethod, null, av, new object[] { userName, password, impersonateUserName }, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Shutdown Business OS DraneTia
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        private void CloseDraneTia()
        {
            if (_av != null)
            {
                // Destroy and the release are separate steps, each with its errors ignored, so a
                // failed Destroy still releases the object.
                IgnoreError(() =>
                {
                    _av.GetType().InvokeMember("Destroy", BindingFlags.InvokeMethod, null, _av, new object[0], CultureInfo.InvariantCulture);
                });
                IgnoreError(() =>
                {
                    Marshal.ReleaseComObject(_av);
                });
            }

            if (_avParameterized != null)
            {
                IgnoreError(() =>
                {
                    Marshal.ReleaseComObject(_avParameterized);
                });
            }

            // These are cleared unconditionally, so a later call always creates a new instance.
            _av = null;
            _avParameterized = null;

            if (!_systemTablesLocationSetFromConfiguration)
            {
                _systemTablesLocation = null;
            }

            // MinValue marks that no request has run on the current instance.
            LastExecutedRequest = DateTime.MinValue;
        }


        /// <summary>
        /// This function executes the action and ignores any exception.
        /// This allows code calls to be made without unwanted exceptions being thrown. 
        /// This is often the case with managed/unmanaged code calls. 
        /// </summary>
        /// <param name="action">The action to ignore any error for.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static void IgnoreError(Action action)
        {
            try
            {
                action();
            }
            catch
            {
                // Intentionally not doing anything
            }
        }

		/// <summary>
        /// Is single sign in selected and supported in the BOS DraneTia API on this version?
        /// </summary>
        public override bool AllowSingleSignIn
        {
            get
            {
                // This starts the instance if needed, because the value comes from it.
                CreateDraneTia();

                return _allowSingleSignIn;
            }
        }

        /// <summary>
        /// Closes the backend COM process. 
        /// </summary>
        public void Dispose()
        {
            // Finalization is suppressed first, so the close does not run a second time from the
            // finalizer.
            GC.SuppressFinalize(this);
            CloseDraneTia();
        }

        /// <summary>
        /// Used to close the com object in case the developer did not use the using of try finally construct
        /// </summary>
        ~ComCommunicator()
        {
            // This runs on the finalizer thread without taking _lock.
            CloseDraneTia();
        }
    }
}
