/*
 * Holds the setup UI's bindable state: each settable property stores its value, then passes
 * property names to OnPropertiesChanged from WixWPF.BaseBAObject so bound views refresh. Several
 * read-only properties are computed from other fields instead of being stored. The setters of
 * their inputs also name them, so a view re-reads DoInstall, DoUpdate and DoUninstall when
 * IsInstalled or OverwriteOlderVersion changes, the CommunicationServicePath flags when
 * InstallRuntimeComponents changes, and NormalInstallation when the uninstall flag changes.
 * InstallNewInstance and ModifyExistingInstance are two views of one field.
 */
namespace DraneTiaSetupUI
{
  using System;

  public sealed class InstallerInfo : WixWPF.BaseBAObject
  {
    private bool _isInstalled = false;
    /// <summary>
    /// The setter announces only the three action properties derived from this flag, not
    /// IsInstalled itself.
    /// </summary>
    public bool IsInstalled
    {
      get { return _isInstalled; }
      set
      {
        _isInstalled = value;
        OnPropertiesChanged("DoInstall", "DoUninstall", "DoUpdate");
      }
    }

    /// <summary>
    /// Backs IsBusy further down; only that property reads or writes it.
    /// </summary>
    private bool _isBusy = false;
    /// <summary>
    /// Exactly one of the three action flags is true: installed gives DoUninstall; not installed
    /// with OverwriteOlderVersion gives DoUpdate; otherwise DoInstall.
    /// </summary>
    public bool DoInstall => !this.IsInstalled && !this.OverwriteOlderVersion;

    public bool DoUpdate => !this.IsInstalled && this.OverwriteOlderVersion;

    public bool DoUninstall => this.IsInstalled;

    private bool _overwriteOlderVersion = false;

    /// <summary>
    /// While IsInstalled is false, changing this switches between DoInstall and DoUpdate, so the
    /// setter names all three action properties.
    /// </summary>
    public bool OverwriteOlderVersion
    {
      get { return _overwriteOlderVersion; }
      set
      {
        _overwriteOlderVersion = value;
        OnPropertiesChanged("DoInstall", "DoUninstall", "DoUpdate");
      }
    }

    public bool IsBusy
    {
      get { return _isBusy; }
      set
      {
        _isBusy = value;
        OnPropertiesChanged("IsBusy");
      }
    }

    private string _messageMajor = string.Empty;

    public string MessageMajor
    {
      get { return _messageMajor; }
      set
      {
        _messageMajor = value;
        OnPropertiesChanged("MessageMajor");
      }
    }

    private string _messageMinor = string.Empty;

    public string MessageMinor
    {
      get { return _messageMinor; }
      set
      {
        _messageMinor = value;
        OnPropertiesChanged("MessageMinor");
      }
    }

    /// <summary>
    /// Auto-property with no initializer and no change notification: it is null until assigned, and
    /// replacing the collection does not refresh bindings, though changes to its items raise the
    /// collection's own events.
    /// </summary>
    public System.Collections.ObjectModel.ObservableCollection<ApplicationInfo> InstalledApplications { get; set; }

    /// <summary>
    /// Its Count drives the two CommunicationServicePath flags, so it must be assigned before
    /// either flag is read.
    /// </summary>
    public System.Collections.ObjectModel.ObservableCollection<ApplicationInfo> InstalledCommunicationServices { get; set; }

    private int _progress = 0;

    /// <summary>
    /// Stored and announced as given; nothing here clamps it to 0..100.
    /// </summary>
    public int ProgressPercentage
    {
      get { return _progress; }
      set
      {
        _progress = value;
        OnPropertiesChanged("ProgressPercentage");
      }
    }

    private bool _installNewInstance = false;

    public bool InstallNewInstance
    {
      get { return _installNewInstance; }
      set
      {
        _installNewInstance = value;
        OnPropertiesChanged("ModifyExistingInstance", "InstallNewInstance");
      }
    }

    /// <summary>
    /// Has no field of its own: it reads and writes the inverse of _installNewInstance, so setting
    /// true here makes InstallNewInstance false, and both setters announce both names.
    /// </summary>
    public bool ModifyExistingInstance
    {
      get { return !_installNewInstance; }
      set
      {
        _installNewInstance = !value;
        OnPropertiesChanged("ModifyExistingInstance", "InstallNewInstance");
      }
    }

    private bool _licenseAgreed = false;

    public bool LicenseAgreed
    {
      get { return _licenseAgreed; }
      set
      {
        _licenseAgreed = value;
        OnPropertiesChanged("LicenseAgreed");
      }
    }

    /// <summary>
    /// True only when no communication services are installed and runtime components are selected;
    /// CommunicationServicePathFixed is its exact negation. Example: Count 0 with
    /// _installRuntimeComponents true gives Variable true and Fixed false; Count 1 gives the
    /// reverse.
    /// </summary>
    public bool CommunicationServicePathVariable => this.InstalledCommunicationServices.Count == 0 && _installRuntimeComponents;

    public bool CommunicationServicePathFixed => this.InstalledCommunicationServices.Count > 0 || !_installRuntimeComponents;

    /// <summary>
    /// Setting the path raises only its own name; the path text is not checked.
    /// </summary>
    private string _draneTiaInstallationPath = string.Empty;

    public string DraneTiaInstallationPath
    {
      get { return _draneTiaInstallationPath; }
      set
      {
        _draneTiaInstallationPath = value;
        OnPropertiesChanged("DraneTiaInstallationPath");
      }
    }

    private string _communicationServiceInstallationPath = string.Empty;

    public string CommunicationServiceInstallationPath
    {
      get { return _communicationServiceInstallationPath; }
      set
      {
        _communicationServiceInstallationPath = value;
        OnPropertiesChanged("CommunicationServiceInstallationPath");
      }
    }

    /// <summary>
    /// -1 is the index WPF selectors use for no selection, so nothing is selected at start.
    /// </summary>
    private int _selectedInstalledApplicationIndex = -1;

    public int SelectedInstalledApplicationIndex
    {
      get { return _selectedInstalledApplicationIndex; }
      set
      {
        _selectedInstalledApplicationIndex = value;
        OnPropertiesChanged("SelectedInstalledApplicationIndex");
      }
    }

    private bool _licenseRequired = false;

    public bool LicenseRequired
    {
      get { return _licenseRequired; }
      set
      {
        _licenseRequired = value;
        OnPropertiesChanged("LicenseRequired");
      }
    }

    /// <summary>
    /// Null until assigned, unlike the string fields, which start empty.
    /// </summary>
    private Uri _licenseUrl;
    public Uri LicenseUrl
    {
      get
      {
        return _licenseUrl;
      }
      set
      {
        _licenseUrl = value;
        OnPropertiesChanged("LicenseUrl");
      }
    }

    private string _licensesFound = string.Empty;
    public string LicensesFound
    {
      get
      {
        return _licensesFound;
      }
      set
      {
        _licensesFound = value;
        OnPropertyChanged("LicensesFound");
      }
    }

    private string _licenseVersion = string.Empty;
    public string LicenseVersion
    {
      get
      {
        return _licenseVersion;
      }
      set
      {
        _licenseVersion = value;
        OnPropertiesChanged("LicenseVersion");
      }
    }

    private ApplicationVersion _installingVersion;
    public ApplicationVersion InstallingVersion
    {
      get
      {
        return _installingVersion;
      }
      set
      {
        _installingVersion = value;
        OnPropertiesChanged("InstallingVersion");
      }
    }

    private string _licenseName = string.Empty;

    public string LicenseName
    {
      get
      {
        return _licenseName;
      }
      set
      {
        _licenseName = value;
        OnPropertiesChanged("LicenseName");
      }
    }

    /// <summary>
    /// This and the other string fields default to string.Empty, so readers get an empty value
    /// rather than null until a setter runs.
    /// </summary>
    private string _serialNumber = string.Empty;

    public string SerialNumber
    {
      get
      {
        return _serialNumber;
      }
      set
      {
        _serialNumber = value;
        OnPropertiesChanged("SerialNumber");
      }
    }

    /// <summary>
    /// ModuleData1 to ModuleData3 are three separate stored strings with identical
    /// store-then-announce setters.
    /// </summary>
    private string _moduleData1 = string.Empty;

    public string ModuleData1
    {
      get
      {
        return _moduleData1;
      }
      set
      {
        _moduleData1 = value;
        OnPropertiesChanged("ModuleData1");
      }
    }

    private string _moduleData2 = string.Empty;

    public string ModuleData2
    {
      get
      {
        return _moduleData2;
      }
      set
      {
        _moduleData2 = value;
        OnPropertiesChanged("ModuleData2");
      }
    }

    private string _moduleData3 = string.Empty;

    public string ModuleData3
    {
      get
      {
        return _moduleData3;
      }
      set
      {
        _moduleData3 = value;
        OnPropertiesChanged("ModuleData3");
      }
    }

    private string _controlNumber = string.Empty;

    public string ControlNumber
    {
      get
      {
        return _controlNumber;
      }
      set
      {
        _controlNumber = value;
        OnPropertiesChanged("ControlNumber");
      }
    }

    private string _customerNumber = string.Empty;

    public string CustomerNumber
    {
      get
      {
        return _customerNumber;
      }
      set
      {
        _customerNumber = value;
        OnPropertiesChanged("CustomerNumber");
      }
    }

    private string _activationKey = string.Empty;

    public string ActivationKey
    {
      get
      {
        return _activationKey;
      }
      set
      {
        _activationKey = value;
        OnPropertiesChanged("ActivationKey");
      }
    }

    /// <summary>
    /// Defaults to true, so while no communication services are installed the path starts out
    /// variable.
    /// </summary>
    private bool _installRuntimeComponents = true;

    public bool InstallRuntimeComponents
    {
      get
      {
        return _installRuntimeComponents;
      }
      set
      {
        _installRuntimeComponents = value;
        // Names both path flags because they are computed from this field; a change in
        // InstalledCommunicationServices alone raises neither.
        OnPropertiesChanged("InstallRuntimeComponents", "CommunicationServicePathFixed", "CommunicationServicePathVariable");
      }
    }

    private string _failureReason = string.Empty;

    public string FailureReason
    {
      get
      {
        return _failureReason;
      }
      set
      {
        _failureReason = value;
        OnPropertiesChanged("FailureReason");
      }
    }

    private string _logFilePath = string.Empty;
    public string LogFilePath
    {
      get
      {
        return _logFilePath;
      }
      set
      {
        _logFilePath = value;
        OnPropertiesChanged("LogFilePath");
      }
    }

    private string _packageName = string.Empty;

    public string PackageName
    {
      get
      {
        return _packageName;
      }
      set
      {
        _packageName = value;
        OnPropertiesChanged("PackageName");
      }
    }

    /// <summary>
    /// Starts at 0; the setter stores any value without checking it.
    /// </summary>
    private int _nextInstanceNumber = 0;

    public int NextInstanceNumber
    {
      get
      {
        return _nextInstanceNumber;
      }
      set
      {
        _nextInstanceNumber = value;
        OnPropertiesChanged("NextInstanceNumber");
      }
    }

    private bool _uninstallingFromAddRemovePrograms = false;

    public bool UninstallingFromAddRemovePrograms
    {
      get
      {
        return _uninstallingFromAddRemovePrograms;
      }
      set
      {
        _uninstallingFromAddRemovePrograms = value;
        OnPropertiesChanged("UninstallingFromAddRemovePrograms", "NormalInstallation");
      }
    }

    /// <summary>
    /// Inverse of _uninstallingFromAddRemovePrograms with no field of its own; it refreshes only
    /// because that setter names it.
    /// </summary>
    public bool NormalInstallation => !_uninstallingFromAddRemovePrograms;

    private bool _resumeAfterReboot = false;

    public bool ResumeAfterReboot
    {
      get
      {
        return _resumeAfterReboot;
      }
      set
      {
        _resumeAfterReboot = value;
        OnPropertiesChanged("ResumeAfterReboot");
      }
    }

    /// <summary>
    /// RestartRequested and ResumeAfterReboot are independent flags; neither setter touches any
    /// other property.
    /// </summary>
    private bool _restartRequested = false;

    public bool RestartRequested
    {
      get
      {
        return _restartRequested;
      }
      set
      {
        _restartRequested = value;
        OnPropertiesChanged("RestartRequested");
      }
    }

    /// <summary>
    /// ReadyToUpdateText and EnterLicenseText are plain stored strings; each setter announces only
    /// its own name.
    /// </summary>
    private string _readyToUpdateText = string.Empty;

    public string ReadyToUpdateText
    {
      get
      {
        return _readyToUpdateText;
      }
      set
      {
        _readyToUpdateText = value;
        OnPropertiesChanged("ReadyToUpdateText");
      }
    }

    private string _enterLicenseText = string.Empty;

    public string EnterLicenseText
    {
      get
      {
        return _enterLicenseText;
      }
      set
      {
        _enterLicenseText = value;
        OnPropertiesChanged("EnterLicenseText");
      }
    }
  }
}
