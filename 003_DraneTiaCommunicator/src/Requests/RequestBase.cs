namespace DraneTia.Communicator.Requests
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using System.Xml;
    using DraneTia.Communicator.Communicators;
    using DraneTia.Communicator.Managers;
    using DraneTia.Communicator.Utility;

    /// <summary>
    /// Base for Requests.
    /// Use Execute() to get the response.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class RequestBase<T> : IRequest where T : ResponseBase
    {
        /// <summary>
        /// Holds the request and a control created on the calling thread, passed as the state
        /// object of BeginExecute.
        /// </summary>
        private class AsyncState
        {
            [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
            public RequestBase<T> Request;
            [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
            public ISynchronizeInvoke SyncControl;
        }

        private delegate T ExecuteDelegate();

        private Dictionary<string, string> _attachments;
        private X509Certificate2 _signCertificate;
        /// <summary>
        /// Impersonation is on by default; only derived or internal code can turn it off.
        /// </summary>
        private bool _useImpersonation = true;
        private CommunicatorBase _communicator;
        private string _loginUserName;
        private string _loginPassword;
        private string _impersonateUserId;
        private bool _systemRequest;
        private string _administration;
        private string _company;
        private DateTime _bookDate;
        /// <summary>
        /// Defaults to 1; what the unit means is up to the communicator.
        /// </summary>
        private int _timeout = 1;
        /// <summary>
        /// Left unset, this is the enum's zero value.
        /// </summary>
        private ErrorBehavior _errorBehavior;
        private ExecuteDelegate _executeDelegate;

        /// <summary>
        /// Initializes a new instance of the <see cref="RequestBase&lt;T&gt;"/> class.
        /// </summary>
        protected internal RequestBase()
        {
            _attachments = new Dictionary<string, string>();
        }

        /// <summary>
        /// Gets or sets the SSL certificate that will be used to sign the request.
        /// Must be exportable, see makecert.exe on how to create and export certificate.
        /// </summary>
        /// <value>The ssl certificate.</value>
        public X509Certificate2 SigningCertificate 
        {
            get
            {
                return _signCertificate;
            }

            set
            {
                // A null value is allowed and clears the signing certificate.
                if (value != null && !value.HasPrivateKey)
                {
                    throw new ArgumentException("The certificate must have a private key.");
                }

                // The key is cast to RSACryptoServiceProvider, so a certificate with any other
                // private key type throws InvalidCastException here.
                if (value != null && !((RSACryptoServiceProvider)value.PrivateKey).CspKeyContainerInfo.Exportable)
                {
                    throw new ArgumentException("The private key must be exportable in order for the siging to work correctly.");
                }

                _signCertificate = value;
            }
        }

        /// <summary>
        /// Gets the attachments.
        /// These attachments will be deleted when the request has been sent,
        /// if request succeeded or not.
        /// </summary>
        /// <value>The attachments.</value>
        public IEnumerable<Attachment> Attachments
        {
            get
            {
                // Built fresh on each enumeration from the id-to-path map; editing the returned
                // items does not change the request.
                return from a in _attachments
                       select new Attachment() { Id = a.Key, Path = a.Value };
            }
        }

        /// <summary>
        /// Gets or sets the communicator to use when executing this request.
        /// </summary>
        /// <value>The communicator.</value>
        public CommunicatorBase Communicator
        {
            get
            {
                return _communicator;
            }

            set
            {
                _communicator = value;
            }
        }

        /// <summary>
        /// Gets or sets the login user name.
        /// </summary>
        /// <value>The name of the login user.</value>
        public string LoginUserName
        {
            get
            {
                // An unset value falls back to the communicator, so Communicator must be set
                // before this is read. The same applies to the properties below.
                return _loginUserName ?? Communicator.LoginUserName;
            }

            set
            {
                _loginUserName = value;
            }
        }

        /// <summary>
        /// Gets or sets the login password.
        /// </summary>
        /// <value>The login password.</value>
        public virtual string LoginPassword
        {
            get
            {
                return _loginPassword ?? Communicator.LoginPassword;
            }

            set
            {
                _loginPassword = value;
            }
        }

        /// <summary>
        /// Gets or sets the impersonate user id.
        /// </summary>
        /// <value>The impersonate user id.</value>
        public string ImpersonateUserId
        {
            get
            {
                return _impersonateUserId ?? Communicator.ImpersonateUserId;
            }

            set
            {
                _impersonateUserId = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to run as system request.
        /// </summary>
        /// <value><c>true</c> if system request; otherwise, <c>false</c>.</value>
        public bool SystemRequest
        {
            get
            {
                return _systemRequest;
            }

            set
            {
                _systemRequest = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether to use impersonation.
        /// </summary>
        /// <value><c>true</c> if [use impersonation]; otherwise, <c>false</c>.</value>
        public bool UseImpersonation
        {
            get
            {
                return _useImpersonation;
            }

            protected internal set
            {
                _useImpersonation = value;
            }
        }

        /// <summary>
        /// Gets or sets the administration.
        /// </summary>
        /// <value>The administration.</value>
        public string Administration
        {
            get
            {
                // Only null falls through to the communicator; an empty string is returned as it
                // is.
                if (_administration != null)
                {
                    return _administration;
                }

                return Communicator.AdministrationCode;
            }

            set
            {
                _administration = value;
            }
        }

        /// <summary>
        /// Gets or sets the company.
        /// </summary>
        /// <value>The administration.</value>
        public string Company
        {
            get
            {
                if (_company != null)
                {
                    return _company;
                }

                return Communicator.CompanyCode;
            }

            set
            {
                _company = value;
            }
        }

        /// <summary>
        /// Gets or sets the book date.
        /// </summary>
        /// <value>The book date.</value>
        public DateTime BookDate
        {
            get
            {
                return _bookDate;
            }

            set
            {
                _bookDate = value;
            }
        }

        /// <summary>
        /// Gets or sets the timeout of the communication. NOTE this includes connection and reading of the answer.
        /// </summary>
        /// <value>The timeout.</value>
        public int Timeout
        {
            get
            {
                return _timeout;
            }

            set
            {
                _timeout = value;
            }
        }

        /// <summary>
        /// Gets or sets the error behavior. Default = ErrorBehavior.ExceptionOnError
        /// </summary>
        /// <value>The behavior of the error.</value>
        public ErrorBehavior ErrorBehavior
        {
            get
            {
                return _errorBehavior;
            }

            set
            {
                _errorBehavior = value;
            }
        }

        /// <summary>
        /// Gets or sets the id of the application making the request.
        /// </summary>
        /// <value>The id of the application.</value>
        public string ApplicationId { get; set; }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        /// <returns></returns>
        public virtual async Task<T> ExecuteAsync()
        {
            T response = default(T);
            Stopwatch sw = new Stopwatch();
            sw.Start();

            try
            {
                string data = await _communicator.ExecuteAsync(this);
                // The response type needs a private or protected parameterless constructor, which
                // is why response classes hide theirs. Request is set before Load so LoadBody can
                // read it (LicenseResponse does).
                response = typeof(T).InvokeMember(
                                                typeof(T).Name,
                                                BindingFlags.CreateInstance |
                                                BindingFlags.NonPublic |
                                                BindingFlags.Instance,
                                                null, 
                                                null, 
                                                null) as T;
                response.Request = this;
                response.Load(data, _communicator);
            }
            catch (BOSTimeOutException ex)
            {
                // A timeout keeps the attachment files unless the service reports that the request
                // was deleted, since they may still be in use.
                if (ex.IsRequestDeleted)
                {
                    DeleteAttachments();
                }

                throw;
            }
            catch (BOSException)
            {
                DeleteAttachments();
                throw;
            }
            catch (Exception ex)
            {
                DeleteAttachments();
                throw new BOSCommunicationException(ex.Message, ex);
            }
            finally
            {
                sw.Stop();
            }

            // Service errors in a reply that loaded are checked outside the try, so their
            // exceptions are not wrapped in BOSCommunicationException.
            HandleResponseErrors(response);
            return response;
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", MessageId = "System.Type.InvokeMember(System.String,System.Reflection.BindingFlags,System.Reflection.Binder,System.Object,System.Object[])")]
        public virtual T Execute()
        {
            T response = default(T);
            Stopwatch sw = new Stopwatch();
            sw.Start();

            try
            {
                string data = _communicator.Execute(this);
                response = typeof(T).InvokeMember(
                                                    typeof(T).Name,
                                                    BindingFlags.CreateInstance |
                                                    BindingFlags.NonPublic |
                                                    BindingFlags.Instance,
                                                    null,
                                                    null,
                                                    null) as T;
                response.Request = this;
                response.Load(data, _communicator);
            }
            catch (BOSTimeOutException ex)
            {
                if (ex.IsRequestDeleted)
                {
                    DeleteAttachments();
                }

                throw;
            }
            catch (BOSException)
            {
                DeleteAttachments();
                throw;
            }
            catch (CryptographicException)
            {
                DeleteAttachments();
                throw;
            }
            catch (Exception ex)
            {
                DeleteAttachments();
                throw new BOSCommunicationException(ex.Message, ex);
            }
            finally
            {
                sw.Stop();
            }

            HandleResponseErrors(response);
            return response;
        }

        private void HandleResponseErrors(T response)
        {
            // Only the two exception behaviours raise here; any other behaviour leaves the errors
            // in response.Errors for the caller to read.
            if (response.Errors.Count > 0 && 
                (ErrorBehavior == ErrorBehavior.ExceptionOnError || 
                ErrorBehavior == ErrorBehavior.ExceptionOnProgramFailure))
            {
                StringBuilder sb = new StringBuilder();
                IList<int> errorNumbers = new List<int>();
                StringBuilder sbBosError = new StringBuilder();
                foreach (ErrorInformation error in response.Errors)
                {
                    // Numbers above 9999 go into the message exception; 9999 and below count as
                    // program errors.
                    if (error.ErrorNumber > 9999)
                    {
                        sb.AppendLine(error.Message);
                        errorNumbers.Add(error.ErrorNumber);
                    }
                    else
                    {
                        sbBosError.AppendLine(error.Message);
                    }
                }

                // Program errors come first: if even one is present, BOSProgramErrorException is
                // thrown and the message errors are not raised. ExceptionOnProgramFailure raises
                // only program errors.
                if (sbBosError.Length > 0)
                {
                    DeleteAttachments();
                    throw new BOSProgramErrorException(sbBosError.ToString());
                }
                else if (sb.Length > 0 && ErrorBehavior == ErrorBehavior.ExceptionOnError)
                {
                    DeleteAttachments();
                    throw new BOSDraneTiaErrorMessageException(sb.ToString()) { ErrorNumbers = errorNumbers };
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Automatic cleanup of attachments, if it failes we don't want to notify. Consistent with automatic delete of <request>.xml.")]
        private void DeleteAttachments()
        {
            // Every failure is swallowed, so a locked file neither stops cleanup of the others nor
            // hides the exception being thrown.
            foreach (var attachment in _attachments)
            {
                try
                {
                    if (File.Exists(attachment.Value))
                    {
                        File.Delete(attachment.Value);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Kicks off an async execute of this request.
        /// </summary>
        /// <param name="callback">The callback.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        public IAsyncResult BeginExecute(AsyncCallback callback)
        {
            AsyncState state = new AsyncState();
            // The control is created here on the calling thread; EndExecute disposes it.
            Control ctrl = new Control();
            ctrl.CreateControl();
            state.SyncControl = ctrl;
            state.Request = this;
            return BeginExecute(callback, state);
        }

        /// <summary>
        /// Starts the execute.
        /// </summary>
        /// <param name="callback">The callback.</param>
        /// <param name="state">The state.</param>
        public IAsyncResult BeginExecute(AsyncCallback callback, object state)
        {
            ExecuteDelegate execute = new ExecuteDelegate(this.Execute);
            // Only one delegate is kept, so a second BeginExecute before EndExecute replaces it.
            // EndExecute must then be called once per begin, in order.
            _executeDelegate = execute;

            IAsyncResult result = execute.BeginInvoke(
                callback,
                state);

            return result;
        }

        /// <summary>
        /// Ends the execute.
        /// </summary>
        /// <param name="asyncResult"></param>
        /// <returns></returns>
        public T EndExecute(IAsyncResult asyncResult)
        {
            AsyncState state = asyncResult.AsyncState as AsyncState;
            if (state != null)
            {
                ((Control)state.SyncControl).Dispose();
            }

            // Exceptions from Execute are thrown again here. The delegate is cleared afterwards,
            // so calling this a second time gives a NullReferenceException.
            T result = _executeDelegate.EndInvoke(asyncResult);
            _executeDelegate = null;
            return result;
        }

        /// <summary>
        /// Gets the request body.
        /// </summary>
        /// <param name="writer">The writer.</param>
        protected abstract void GetRequestBody(XmlWriter writer);

        void IRequest.GetRequestBody(XmlWriter writer)
        {
            GetRequestBody(writer);
        }

        /// <summary>
        /// Adds a file as attachment to the request.
        /// Returns id of the created reference.
        /// </summary>
        /// <param name="pathToFile">The path to the file.</param>
        /// <returns></returns>
        public string AddAttachment(string pathToFile)
        {
            // The file is opened only to copy it through the communicator; the stored copy is
            // deleted after sending, not this original.
            using (var file = File.Open(pathToFile, FileMode.Open, FileAccess.Read))
            {
                return AddAttachment(file);
            }
        }

        /// <summary>
        /// Adds a attachment to the request.
        /// Returns id of the created reference.
        /// </summary>
        /// <param name="attachment">The attachment.</param>
        /// <returns></returns>
        public string AddAttachment(Stream attachment)
        {
            // The communicator must be set before attachments are added. The returned guid is the
            // id the request body uses to refer to the attachment.
            string path = _communicator.SaveAttachment(attachment);
            string pathId = Guid.NewGuid().ToString();
            _attachments.Add(pathId, path);
            return pathId;
        }
    }
}
