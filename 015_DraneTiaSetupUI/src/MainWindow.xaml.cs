/*
 * Drives a WiX Burn bundle through a WPF wizard window: it restarts itself elevated when needed,
 * loads the bundle's package list from BootstrapperApplicationData.xml and exposes everything to
 * the XAML through the InstallerInfo DataContext. Engine callbacks flow in a fixed order: Detect
 * records package states, Plan consults them to keep present packages, PlanComplete starts Apply,
 * and the progress and ApplyComplete callbacks update the bindings and pick the outcome page.
 * Wizard navigation is routed through MainWindowProcess, which decides the next or previous page
 * by index. A shared _cancelled flag links the cancel prompt to the engine callbacks so a running
 * install stops at its next progress report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Navigation;
using System.Windows.Resources;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using ProgressEventArgs = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.ProgressEventArgs;
using System.Xml.Linq;
using WixWPF;
using Application = System.Windows.Application;
using Xceed.Wpf.Toolkit.Core;
using MessageBox = System.Windows.MessageBox;
using System.Windows.Controls.Primitives;
using System.ServiceProcess;
using System.Windows.Controls;

namespace DraneTiaSetupUI
{
    public partial class MainWindow : IMainWindow
    {
        #region private fields
        /// <summary>
        /// Set only by PromptCancel; progress callbacks turn it into Result.Cancel and
        /// OnApplyComplete uses it to choose the cancelled page (8) over the failure page (7).
        /// </summary>
        bool _cancelled = false;
        /// <summary>
        /// Set before the window closes itself on an unsupported Windows build, so the Closing
        /// handler skips its confirmation prompt.
        /// </summary>
        bool _abortDueToUnsupportedWindows = false;
        /// <summary>
        /// Filled by OnDetectPackageComplete and read by OnPlanPackageBegin, so detection must
        /// finish for a package before it is planned; a missing key makes the planning lookup
        /// throw.
        /// </summary>
        Dictionary<string, PackageState> _packageStates = new Dictionary<string, PackageState>();
        /// <summary>
        /// Keyed by each package's Package attribute; filled once from the bundle data XML and used
        /// for display names and the "Server" version.
        /// </summary>
        Dictionary<string, PackageInformation> _packages = new Dictionary<string, PackageInformation>();
        MainWindowProcess _process;
        /// <summary>
        /// Holds the name of the engine variable that carries the log path (the LogPathVariable
        /// attribute), not the path itself; failure handlers resolve it with GetStringVariable.
        /// </summary>
        string _logFileVariableName;
        #endregion

        public MainWindow()

        {
            // A non-administrator run launches a second copy of the same executable with the
            // "runas" verb and then ends this copy, so nothing below runs without admin rights.
            if (!new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator))
            {
                var info = new ProcessStartInfo
                    {
                        FileName = Process.GetCurrentProcess().MainModule.FileName,
                        UseShellExecute = true,
                        Verb = "runas", // indicates to elevate privileges
                    };

                try
                {
                    // With UseShellExecute the shell shows the elevation prompt; declining it
                    // surfaces as a Win32Exception.
                    Process.Start(info);
                }
                catch (Win32Exception)
                {
                    // Elevation was declined; this copy still exits below.
                }

                // Reached whether or not the elevated copy started, so the unelevated process
                // never shows the wizard.
                Environment.Exit(0);

            }

            InitializeComponent();

            // Applies the style keyed by the Window type explicitly.
            this.Style = (Style)FindResource(typeof(Window));
            _process = new MainWindowProcess(this, new InstalledApplications(new Registry(), new FileSystem()), new InstanceTransforms(), new FileSystem(), new ServiceControllerFactory(), new DraneTiaLicense(new FileSystem()));
            // InstallData must be assigned before InitializePackageInformation, because that
            // method writes InstallData.PackageName.
            InstallData = new InstallerInfo
            {
                LicenseUrl = new Uri("https://www.google.nl"),
                InstalledApplications = _process.GetInstalledDraneTias(),
                InstalledCommunicationServices = _process.GetInstalledCommunicationServices(),
                NextInstanceNumber = _process.GetNextInstanceNumber()
            };

            // Must run before GetServerPackageInformation below, which indexes the filled
            // dictionary.
            InitializePackageInformation();

            // Ticks once a second for the window's lifetime; the tick handler only does work while
            // the licence page is shown.
            dispatcherTimer = new System.Windows.Threading.DispatcherTimer();
            dispatcherTimer.Tick += DispatcherTimer_Tick;
            dispatcherTimer.Interval = new TimeSpan(0, 0, 1);
            dispatcherTimer.Start();

            // The "Server" package's display version sets both the version being installed and the
            // licence version that pasted licences are compared against.
            InstallData.InstallingVersion = ApplicationVersion.FromDisplayVersion(GetServerPackageInformation().Version);
            InstallData.LicenseVersion = InstallData.InstallingVersion.ToLicenseVersion();
        }

        private void BaseBAWindow_Closing(object sender, CancelEventArgs e)
        {
            if (!_abortDueToUnsupportedWindows)
            {
                // Page index 6 is the success page set by OnApplyComplete, so closing from any
                // earlier page asks for confirmation and keeps the window open; pages 6 and up
                // (results) close directly.
                if ((int)GetCurrentPage() < 6)
                {
                    PromptCancel();
                    e.Cancel = true;
                    return;
                }
            }

            // The instance transform file is removed only when the close goes ahead.
            // Errors are ignored so they cannot stop the window from closing.
            try
            {
                // GetStringVariable returns null for an undefined variable; File.Exists(null) is
                // false, so nothing is deleted then.
                string filename = GetStringVariable("InstanceTransformFileLocation");
                if (File.Exists(filename)) File.Delete(filename);
            }
            catch (Exception)
            {
                //Ignore exception.
            }
            // Runs only on the path where the close goes ahead, after the transform file cleanup.
            _process.StartCommunicationServiceWhenStartedBeforeSetup();

            }

        void InitializePackageInformation()
        {
            // Loads the XML only once; later calls keep the existing dictionary.
            if (_packages.Count == 0)
            {
                var ns = (XNamespace)"http://schemas.microsoft.com/wix/2010/BootstrapperApplicationData";
                // The data file is read from the folder of this assembly.
                string exeLocation = Path.GetDirectoryName(this.GetType().Assembly.Location);
                string filename = Path.Combine(exeLocation, "BootstrapperApplicationData.xml");
                using (var reader = new StreamReader(filename))
                {
                    string xmlString = reader.ReadToEnd();
                    var xmlDoc = XDocument.Parse(xmlString);
                    var root = xmlDoc.Element(ns + "BootstrapperApplicationData");
                    // Both bundle attributes are required; a missing WixBundleProperties element
                    // or attribute throws a NullReferenceException here.
                    _logFileVariableName = root.Element(ns + "WixBundleProperties").Attribute("LogPathVariable").Value;
                    InstallData.PackageName = root.Element(ns + "WixBundleProperties").Attribute("DisplayName").Value;
                    var packageProperties = root.Descendants(ns + "WixPackageProperties");
                    foreach (var packageProperty in packageProperties)
                    {
                        PackageInformation packageInformation = new PackageInformation();
                        // Optional package attributes left out of the XML keep the
                        // PackageInformation defaults.
                        if (packageProperty.Attribute("DisplayName") != null) packageInformation.DisplayName = packageProperty.Attribute("DisplayName").Value;
                        if (packageProperty.Attribute("Package") != null) packageInformation.Package = packageProperty.Attribute("Package").Value;
                        if (packageProperty.Attribute("ProductCode") != null) packageInformation.ProductCode = packageProperty.Attribute("ProductCode").Value;
                        if (packageProperty.Attribute("UpgradeCode") != null) packageInformation.UpgradeCode = packageProperty.Attribute("UpgradeCode").Value;
                        if (packageProperty.Attribute("Version") != null) packageInformation.Version = packageProperty.Attribute("Version").Value;
                        // Each package needs a unique Package attribute: Dictionary.Add throws on
                        // a duplicate key and on a null one when the attribute is missing.
                        _packages.Add(packageInformation.Package, packageInformation);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the install data.
        /// </summary>
        /// <value>
        /// The install data.
        /// </value>
        public InstallerInfo InstallData
        {
            // Returns null if the DataContext has been replaced with something other than an
            // InstallerInfo.
            get { return DataContext as InstallerInfo; }
            set { DataContext = value; }
        }

        /// <summary>
        /// Gets the installation wizard.
        /// </summary>
        /// <value>
        /// The installation wizard.
        /// </value>
        public Xceed.Wpf.Toolkit.Wizard InstallationWizard
        {
            // The wizard lives in the window's resources under the key "wizard"; a missing key
            // yields null.
            get { return Resources["wizard"] as Xceed.Wpf.Toolkit.Wizard; }
        }

        private void BaseBAWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // The InstallType engine variable selects both the UI culture and the licence text;
            // any value other than NL or INTL, or an undefined variable, leaves the culture and
            // LicenseUrl as they are.
            string languageCode = GetStringVariable("InstallType");

            if (languageCode != null)
            {
                switch (languageCode.ToUpperInvariant())
                {
                    case "NL":
                        System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("nl-NL");
                        StreamResourceInfo resourceDutch = System.Windows.Application.GetResourceStream(new Uri("pack://application:,,,/DraneTiaSetupUI;component/Resource/license.html"));
                        // The embedded licence HTML is copied to a randomly named .html file in
                        // the temp folder so it can be shown through a file URI.
                        var fileNameDutch = Path.Combine(Path.GetTempPath(), Path.ChangeExtension(Path.GetRandomFileName(), "html"));
                        using (var fileStreamDutch = File.OpenWrite(fileNameDutch))
                        {
                            resourceDutch.Stream.CopyTo(fileStreamDutch);
                        }
                        InstallData.LicenseUrl = new Uri("file://" + fileNameDutch);
                        break;
                    case "INTL":
                        System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-GB");
                        StreamResourceInfo resourceIntl = System.Windows.Application.GetResourceStream(new Uri("pack://application:,,,/DraneTiaSetupUI;component/Resource/intl_license.html"));
                        var filenameIntl = Path.Combine(Path.GetTempPath(), Path.ChangeExtension(Path.GetRandomFileName(), "html"));
                        using (var fileStreamIntl = File.OpenWrite(filenameIntl))
                        {
                            resourceIntl.Stream.CopyTo(fileStreamIntl);
                        }
                        InstallData.LicenseUrl = new Uri("file://" + filenameIntl);
                        break;
                }
            }

            // When launched from Add/Remove Programs for uninstall, the wizard jumps straight to
            // page index 4.
            if (Bootstrapper.Command.Action == LaunchAction.Uninstall)
            {
                InstallationWizard.CurrentPage = (Xceed.Wpf.Toolkit.WizardPage)InstallationWizard.Items[4];
                InstallData.UninstallingFromAddRemovePrograms = true;
            }
        }


        public PackageInformation GetServerPackageInformation()
        {
            // Throws KeyNotFoundException if the bundle data has no package whose Package
            // attribute is "Server".
            return _packages["Server"];
        }

        public void Detect()
        {
            // Results arrive asynchronously through OnDetectPackageComplete and OnDetectComplete.
            Bootstrapper.Engine.Detect();
        }

        public void Install()
        {
            // Planning only; OnPlanComplete starts Apply once planning succeeds.
            Bootstrapper.Engine.Plan(LaunchAction.Install);
        }

        public void Uninstall()
        {
            Bootstrapper.Engine.Plan(LaunchAction.Uninstall);
        }

        public void ShowErrorMessage(string message)
        {
            System.Windows.MessageBox.Show(message, Properties.Resources.ErrorMessageDialogTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        public string GetStringVariable(string name)
        {
            // Returns null rather than throwing when the variable is not defined.
            if (Bootstrapper.Engine.StringVariables.Contains(name))
            {
                return Bootstrapper.Engine.StringVariables[name];
            }
            return null;
        }

        public void SetStringVariable(string name, string value)
        {
            // Assignments to undefined variable names are ignored, so this never creates a
            // variable.
            if (Bootstrapper.Engine.StringVariables.Contains(name))
            {
                Bootstrapper.Engine.StringVariables[name] = value;
            }
        }

        public override void OnApplyComplete(WPFBootstrapperEventArgs<ApplyCompleteEventArgs> args)
        {
            if (args == null) throw new ArgumentNullException("args");

            if (IsValid(args))
            {
                // Only acts when the engine reports Result.None for the apply.
                if (Result.None.Equals(args.Arguments.Result) == true)
                {
                    args.Cancel = true;

                    // Detect again to determine if we are installed or not
                    Bootstrapper.Engine.Detect(); 

                    // Status is an HRESULT; zero or positive means success and shows page index 6.
                    if (args.Arguments.Status >= 0)
                    {
                        InstallationWizard.CurrentPage = (Xceed.Wpf.Toolkit.WizardPage)InstallationWizard.Items[6];
                    }
                    else
                    {
                        // A negative HRESULT becomes an exception only to obtain its system
                        // message for the failure page.
                        var exception = Marshal.GetExceptionForHR(args.Arguments.Status);
                        InstallData.FailureReason = exception.Message;
                        InstallData.LogFilePath = GetStringVariable(_logFileVariableName);

                        // A user cancel during install also ends with a failing status, so the
                        // flag separates page 8 (cancelled) from page 7 (failed).
                        if (_cancelled)
                        {
                            InstallationWizard.CurrentPage = (Xceed.Wpf.Toolkit.WizardPage)InstallationWizard.Items[8];
                        }
                        else
                        {
                            InstallationWizard.CurrentPage = (Xceed.Wpf.Toolkit.WizardPage)InstallationWizard.Items[7];
                        }
                    }
                }
            }
        }

        public override void OnProgress(WPFBootstrapperEventArgs<ProgressEventArgs> args)
        {
            if (args == null) throw new ArgumentNullException("args");

            if (IsValid(args))
            {
                // All three progress callbacks feed the same overall percentage binding.
                InstallData.ProgressPercentage = args.Arguments.OverallPercentage;

                if (_cancelled)
                {
                    // This is how a cancel confirmed while installing reaches the engine: the next
                    // progress report returns Cancel.
                    args.Arguments.Result = Result.Cancel;
                }
            }
        }

        public override void OnCacheAcquireProgress(WPFBootstrapperEventArgs<CacheAcquireProgressEventArgs> args)
        {
            if (args == null) throw new ArgumentNullException("args");

            if (IsValid(args))
            {
                InstallData.ProgressPercentage = args.Arguments.OverallPercentage;

                if (_cancelled)
                {
                    // Same cancel path as OnProgress, applied while packages are being cached.
                    args.Arguments.Result = Result.Cancel;
                }
            }
        }

        public override void OnExecuteProgress(WPFBootstrapperEventArgs<ExecuteProgressEventArgs> args)
        {
            if (args == null) throw new ArgumentNullException("args");

            if (IsValid(args))
            {
                InstallData.ProgressPercentage = args.Arguments.OverallPercentage;

                if (_cancelled)
                {
                    // Same cancel path as OnProgress, applied while packages are being executed.
                    args.Arguments.Result = Result.Cancel;
                }
            }
        }

        public override void OnExecuteFilesInUse(WPFBootstrapperEventArgs<ExecuteFilesInUseEventArgs> args)
        {
            if (args == null) throw new ArgumentNullException("args");

            if (IsValid(args))
            {
                // Builds the dialog text: a heading line, a blank line, then one line per entry in
                // the in-use list.
                StringBuilder applications = new StringBuilder(Properties.Resources.FileInUseMessage + Environment.NewLine + Environment.NewLine);

                int processId = 0;
                string output = "";
                foreach (string file in args.Arguments.Files)
                {
                    // Entries that parse as integers are treated as process IDs and shown as the
                    // process's executable path in parentheses, e.g. "1234" becomes
                    // "(C:\…\app.exe)".
                    if (Int32.TryParse(file, out processId))
                    {
                        try
                        {
                            output = "(" + Process.GetProcessById(processId).MainModule.FileName + ")";
                        }
                        catch
                        {
                            // If the process has exited or its module cannot be read, the raw
                            // entry text is shown instead.
                            output = file;
                        }
                    }
                    else
                    {
                        output = file;
                    }

                    applications.AppendLine(output);
                }

                var messageBoxStyle = FindResource("messageBoxStyle") as Style;

                // Shown with the wizard's window as owner so the dialog stays on top of the setup
                // window.
                MessageBoxResult response = Xceed.Wpf.Toolkit.MessageBox.Show(
                    Window.GetWindow(InstallationWizard),
                    applications.ToString(),
                    Properties.Resources.FileInUseTitle,
                    MessageBoxButton.YesNoCancel,
                    messageBoxStyle);

                // Yes asks the engine to retry and Cancel stops it; No leaves the Result
                // untouched.
                switch (response)
                {
                    case MessageBoxResult.Yes:
                        args.Arguments.Result = Result.Retry;
                        break;
                    case MessageBoxResult.Cancel:
                        args.Arguments.Result = Result.Cancel;
                        break;
                    case MessageBoxResult.OK:
                        args.Arguments.Result = Result.Continue;
                        break;
                }
            }
        }

        public override void OnExecuteMsiMessage(WPFBootstrapperEventArgs<ExecuteMsiMessageEventArgs> args)
        {
            if (args == null) throw new ArgumentNullException("args");

            if (IsValid(args))
            {
                // Only action-start messages change the text; other MSI messages leave
                // MessageMinor as it was.
                if (args.Arguments.MessageType == InstallMessage.ActionStart)
                {
                    if (args.Arguments.Message.Contains(". "))
                    {
                        // Keeps the text after the first ". ", e.g. "InstallFiles. Copying new
                        // files" becomes "Copying new files"; messages without ". " clear the
                        // line.
                        var result = args.Arguments.Message.Substring(args.Arguments.Message.IndexOf(". ", StringComparison.Ordinal) + 2);

                        InstallData.MessageMinor = result;
                    }
                    else
                    {
                        InstallData.MessageMinor = "";
                    }
                }

            }
        }

        public override void OnDetectComplete(WPFBootstrapperEventArgs<DetectCompleteEventArgs> args)
        {
            // IsInstalled is derived from how the bundle was launched, not from the detected
            // package states.
            InstallData.IsBusy = false;
            InstallData.IsInstalled = Bootstrapper.Command.Action == LaunchAction.Uninstall;

            if (!IsWindowsVersionSupported())
            {
                // The flag is set before Close so the Closing handler lets the window shut without
                // the cancel prompt.
                this.Dispatcher.Invoke(() =>
                {
                    _abortDueToUnsupportedWindows = true;
                    ShowErrorMessage(Properties.Resources.ErrorWindowsVersionTooOld);
                    Close();
                });
            }
        }

        private bool IsWindowsVersionSupported()
        {
            //"WinCurrentBuild" is 14393 on Windows 10 Anniversary Edition (the oldest supported version)
            string windowsBuildNumberString = GetStringVariable("WinCurrentBuild");
            int windowsBuildNumber;
            // A missing or non-numeric build variable counts as supported.
            if (!int.TryParse(windowsBuildNumberString, System.Globalization.NumberStyles.Integer, CultureInfo.InvariantCulture, out windowsBuildNumber)) return true; // If we cannot check the version, we just assume the machine is fine
            return windowsBuildNumber >= 14393;
            
        }

        public override void OnDetectPackageComplete(WPFBootstrapperEventArgs<DetectPackageCompleteEventArgs> args)
        {
            if (args == null) throw new ArgumentNullException("args");

            if (IsValid(args))
            {
                // A repeated detection for the same package overwrites its earlier state.
                _packageStates[args.Arguments.PackageId] = args.Arguments.State;
            }
        }

        public override void OnCachePackageBegin(WPFBootstrapperEventArgs<CachePackageBeginEventArgs> args)
        {
            if (args == null) throw new ArgumentNullException("args");

            if (IsValid(args))
            {
                // Shows the package's display name from the bundle data, falling back to the raw
                // package id for packages not listed there.
                InstallData.MessageMajor = _packages.ContainsKey(args.Arguments.PackageId) ? _packages[args.Arguments.PackageId].DisplayName : args.Arguments.PackageId;
            }
        }

        public override void OnExecutePackageBegin(WPFBootstrapperEventArgs<ExecutePackageBeginEventArgs> args)
        {
            if (args == null) throw new ArgumentNullException("args");

            if (IsValid(args))
            {
                // Same display-name lookup as OnCachePackageBegin, used while each package
                // executes.
                InstallData.MessageMajor = _packages.ContainsKey(args.Arguments.PackageId) ? _packages[args.Arguments.PackageId].DisplayName : args.Arguments.PackageId;
            }
        }

        public override void OnPlanPackageBegin(WPFBootstrapperEventArgs<PlanPackageBeginEventArgs> args)
        {
            if (args == null) throw new ArgumentNullException("args");

            if (IsValid(args))
            {
                // If we are not doing an uninstall then do not remove a package that is already present.
                if (Bootstrapper.Command.Action != LaunchAction.Uninstall && _packageStates[args.Arguments.PackageId] == PackageState.Present && args.Arguments.State == RequestState.Absent)
                {
                    // Turns a planned removal into no action, so install and upgrade runs never
                    // remove a package that detection found present.
                    args.Arguments.State = RequestState.None;
                }
            }
        }

        public override void OnPlanComplete(WPFBootstrapperEventArgs<PlanCompleteEventArgs> args)
        {
            if (args == null) throw new ArgumentNullException("args");

            // Start caching/executing if planning succeeded.
            if (IsValid(args) && args.Arguments.Status >= 0 && Bootstrapper != null && Bootstrapper.Engine != null)
            {
                // A zero window handle is passed as the parent for the engine's apply.
                Bootstrapper.Engine.Apply(System.IntPtr.Zero);
            }
            else
            {
                // Any planning failure (or an invalid event) goes straight to the failure page
                // index 7 with the HRESULT's message and the log path.
                InstallData.IsBusy = false;
                var exception = Marshal.GetExceptionForHR(args.Arguments.Status);
                InstallData.FailureReason = exception.Message;
                InstallData.LogFilePath = GetStringVariable(_logFileVariableName);
                InstallationWizard.CurrentPage = (Xceed.Wpf.Toolkit.WizardPage)InstallationWizard.Items[7];
            }
        }

        public override void OnRestartRequired(WPFBootstrapperEventArgs<RestartRequiredEventArgs> args)
        {
            if (args == null) throw new ArgumentNullException("args");

            if (IsValid(args))
            {
                InstallData.RestartRequested = true;
            }
        }

        private void Wizard_Next(object sender, CancelRoutedEventArgs e)
        {
            var currentPage = GetCurrentPage();
            // The default proposal is the next page index; MainWindowProcess.NextStep may change
            // it through the ref and returns whether to navigate at all.
            var nextStep = currentPage + 1;
            if (_process.NextStep(currentPage, ref nextStep))
            {
                InstallationWizard.CurrentPage = (Xceed.Wpf.Toolkit.WizardPage)InstallationWizard.Items[(int)nextStep];
            }
            // Always cancels the wizard's own navigation so paging happens only through the line
            // above.
            e.Cancel = true;
        }

        WizardStepIndex GetCurrentPage()
        {
            WizardStepIndex currentPage = WizardStepIndex.Welcome;
            // Finds the current page by its position in Items; that index is cast straight to
            // WizardStepIndex, so page order in the XAML must match the enum.
            for (int i = 0; i < InstallationWizard.Items.Count; i++)
            {
                if (InstallationWizard.Items[i] == InstallationWizard.CurrentPage)
                {
                    currentPage = (WizardStepIndex)i;
                    break;
                }
            }
            // Falls back to Welcome when the current page is not found among the items.
            return currentPage;
        }

        private void Wizard_Previous(object sender, CancelRoutedEventArgs e)
        {
            var currentPage = GetCurrentPage();
            // Mirrors Wizard_Next: proposes the previous index and lets
            // MainWindowProcess.PreviousStep adjust or refuse it.
            var previousStep = currentPage - 1;
            if (_process.PreviousStep(currentPage, ref previousStep))
            {
                InstallationWizard.CurrentPage = (Xceed.Wpf.Toolkit.WizardPage)InstallationWizard.Items[(int)previousStep];
            }
            e.Cancel = true;
        }

        private void Wizard_Cancel(object sender, RoutedEventArgs e)
        {
            PromptCancel();
        }

        /// <summary>
        /// Wizard cancellation is forwarded to this method.
        /// </summary>
        private void PromptCancel()
        {
            MessageBoxResult result = System.Windows.MessageBox.Show(Properties.Resources.QuestionConfirmCancelation, Properties.Resources.QuestionConfirmCancelationDialogTitle, MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes)
            {
                // Confirming only sets the flag; the engine is stopped later through the progress
                // callbacks.
                _cancelled = true;

                // On the Install page the wizard stays put, and OnApplyComplete moves to page 8
                // once the engine has stopped.
                if (GetCurrentPage() != WizardStepIndex.Install)
                {
                    // If we haven't started installing, set the installation status to cancelled by the user
                    InstallationWizard.CurrentPage = (Xceed.Wpf.Toolkit.WizardPage)InstallationWizard.Items[8];
                }
            }
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Opens the link with the shell's default handler for the URI, outside the installer
            // window.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        System.Windows.Threading.DispatcherTimer dispatcherTimer;
        private void DispatcherTimer_Tick(object sender, EventArgs e)
        {
            // Only polls the clipboard while the licence entry page is shown.
            if (GetCurrentPage() == WizardStepIndex.EnterLicense)
            {
                try
                {
                    // Get a new ClipboardLicenseReader because we do not know whether the clipboard contents changed.
                    var cbr = new ClipboardLicenseReader(new ClipboardHandler(), new FileSystem());
                    int licensesFound = cbr.LicensesOnClipboard();

                    // LicensesFoundLabel is a format string receiving the count, formatted with
                    // the invariant culture.
                    InstallData.LicensesFound = string.Format(CultureInfo.InvariantCulture,
                        Properties.Resources.LicensesFoundLabel, licensesFound);
                }
                catch (ExternalException) { }
                catch (ArgumentException) { }
            }
        }

        private void BtnPasteFromClipboard_Click(object sender, RoutedEventArgs e)
        {
            DraneTiaLicense license;
            
            // Clipboard read failures are treated the same as no licence on the clipboard.
            try
            {
                var cbr = new ClipboardLicenseReader(new ClipboardHandler(), new FileSystem());
                license = cbr.ReadLicenseFromClipboard();
            }
            catch (ExternalException)
            {
                license = null;
            }
            catch (ArgumentException)
            {
                license = null;
            }

            if (license == null)
            {
                ShowErrorMessage(Properties.Resources.ExceptionNoLicenseOnClipboard);
                e.Handled = true;
                return;
            }
            
            // A licence whose version differs from the one derived from the Server package in the
            // constructor is rejected before it is checked further.
            if (license.VersionNumber != InstallData.LicenseVersion)
            {
                ShowErrorMessage(Properties.Resources.ExceptionLicenseVersionIncorrect);
                e.Handled = true;
                return;
            }

            if (license.IsCorrectLicense())
            {
                InstallData.LicenseName = license.LicenseName;
                InstallData.SerialNumber = license.SerialNumber;
                // The module string is split into three equal parts; e.g. 30 characters give parts
                // 0-9, 10-19 and 20-29.
                int moduleStringLength = license.ModuleString.Length / 3;
                InstallData.ModuleData1 = license.ModuleString.Substring(0, moduleStringLength);
                InstallData.ModuleData2 = license.ModuleString.Substring(moduleStringLength, moduleStringLength);
                InstallData.ModuleData3 = license.ModuleString.Substring(moduleStringLength * 2, moduleStringLength);
                
                InstallData.ControlNumber = license.ControlNumber;
                InstallData.CustomerNumber = license.CustomerNumber;
                InstallData.ActivationKey = license.ActivationKey;


                // The licence fields are found by name inside the current page's Grid content; if
                // that content is not a Grid, FindChild gets null and returns null, so no box is
                // updated.
                Grid grid = InstallationWizard.CurrentPage.Content as Grid;
                TextBox tb = null;

                // UpdateSource writes each box's current text back through its binding, which runs
                // that binding's source update and any validation on it.
                tb = FindChild(grid, "txtModuleData1");
                if (tb != null)
                    tb.GetBindingExpression(TextBox.TextProperty).UpdateSource();

                tb = FindChild(grid, "txtModuleData2");
                if (tb != null)
                    tb.GetBindingExpression(TextBox.TextProperty).UpdateSource();

                tb = FindChild(grid, "txtModuleData3");
                if (tb != null)
                    tb.GetBindingExpression(TextBox.TextProperty).UpdateSource();

                tb = FindChild(grid, "txtActivationKey");
                if (tb != null)
                    tb.GetBindingExpression(TextBox.TextProperty).UpdateSource();

            }
            else
            {
                ShowErrorMessage(Properties.Resources.ExceptionNoLicenseOnClipboard);
            }
            e.Handled = true;
        }

        public System.Windows.Controls.TextBox FindChild(DependencyObject parent, string childName)
        {
            //  return null if parent is null 
            if (parent == null) return null;

            System.Windows.Controls.TextBox foundChild = null;

            // Searches depth-first over the visual tree; only non-TextBox children are descended
            // into, so TextBoxes inside a TextBox template are not searched.
            int childrenCount = System.Windows.Media.VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childrenCount; i++)
            {
                var child = System.Windows.Media.VisualTreeHelper.GetChild(parent, i);
                System.Windows.Controls.TextBox childType = child as System.Windows.Controls.TextBox;
                if (childType == null)
                {
                    // recursively drill down the tree
                    foundChild = FindChild(child, childName);

                    if (foundChild != null) break;
                }
                else if (!string.IsNullOrEmpty(childName))
                {
                    var frameworkElement = child as FrameworkElement;
                    // If the child's name is set for search
                    if (frameworkElement != null && frameworkElement.Name == childName)
                    {
                        // if the child's name is of the request name
                        foundChild = (System.Windows.Controls.TextBox)child;
                        break;
                    }
                }
                else
                {
                    // With a null or empty name the first TextBox found is returned.
                    foundChild = (System.Windows.Controls.TextBox)child;
                    break;
                }
            }

            return foundChild;
        }

        private void BtnBrowseAcsLocation_Click(object sender, RoutedEventArgs e)
        {
            using (var fbd = new System.Windows.Forms.FolderBrowserDialog())
            {
                // Only an OK result updates the path; cancelling the dialog keeps the current
                // value.
                if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    InstallData.CommunicationServiceInstallationPath = fbd.SelectedPath;
                }
            }
        }

        private void BtnBrowseAvLocation_Click(object sender, RoutedEventArgs e)
        {
            using (var fbd = new System.Windows.Forms.FolderBrowserDialog())
            {
                // Same pattern as the communication service browse: only OK updates the path.
                if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    InstallData.DraneTiaInstallationPath = fbd.SelectedPath;
                }
            }
        }

        private void Wizard_PageChanged(object sender, RoutedEventArgs e)
        {
          
            // Guards against the wizard resource not being available yet when the event fires.
            if (InstallationWizard != null)
            {
                InstallationWizard.Focus();
                InstallationWizard.CurrentPage.Focus();
                var currentPage = GetCurrentPage();
                // Only the InstallCompleted page enables Finish and shows its button.
                if (currentPage == WizardStepIndex.InstallCompleted)
                {
                    InstallationWizard.CurrentPage.CanFinish = true;
                    InstallationWizard.FinishButtonVisibility = Visibility.Visible;
                }
            }
        }

        private void Wizard_Finish(object sender, RoutedEventArgs e)
        {
            // Goes through BaseBAWindow_Closing, which closes without a prompt from page index 6
            // onward.
            Close();
        }
    }
}
