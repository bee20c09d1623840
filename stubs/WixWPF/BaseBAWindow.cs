// Stand-in for WixWPF.BaseBAWindow (third-party WixWPF library, not on NuGet): the WPF window base of a
// WiX v3 bootstrapper UI. It holds the Burn bootstrapper application and hands its engine events to
// the overridable On... methods. The Burn engine itself is a Windows host program and is not rebuilt.
using System;
using System.Windows;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace WixWPF
{
    public class BaseBAWindow : Window
    {
        private BootstrapperApplication _bootstrapper;

        public BootstrapperApplication Bootstrapper
        {
            get { return _bootstrapper; }
            set
            {
                _bootstrapper = value;
                if (value == null) return;
                value.DetectPackageComplete += (s, e) => Raise(OnDetectPackageComplete, e);
                value.DetectComplete += (s, e) => Raise(OnDetectComplete, e);
                value.PlanPackageBegin += (s, e) => Raise(OnPlanPackageBegin, e);
                value.PlanComplete += (s, e) => Raise(OnPlanComplete, e);
                value.CachePackageBegin += (s, e) => Raise(OnCachePackageBegin, e);
                value.CacheAcquireProgress += (s, e) => Raise(OnCacheAcquireProgress, e);
                value.ExecutePackageBegin += (s, e) => Raise(OnExecutePackageBegin, e);
                value.ExecuteProgress += (s, e) => Raise(OnExecuteProgress, e);
                value.ExecuteFilesInUse += (s, e) => Raise(OnExecuteFilesInUse, e);
                value.ExecuteMsiMessage += (s, e) => Raise(OnExecuteMsiMessage, e);
                value.Progress += (s, e) => Raise(OnProgress, e);
                value.RestartRequired += (s, e) => Raise(OnRestartRequired, e);
                value.ApplyComplete += (s, e) => Raise(OnApplyComplete, e);
            }
        }

        private void Raise<T>(Action<WPFBootstrapperEventArgs<T>> handler, T arguments)
        {
            Dispatcher.Invoke(() => handler(new WPFBootstrapperEventArgs<T>(arguments)));
        }

        /// <summary>True while the arguments are there and no handler has cancelled them.</summary>
        protected bool IsValid<T>(WPFBootstrapperEventArgs<T> args)
        {
            return args != null && args.Arguments != null && !args.Cancel;
        }

        public virtual void OnDetectPackageComplete(WPFBootstrapperEventArgs<DetectPackageCompleteEventArgs> args) { }
        public virtual void OnDetectComplete(WPFBootstrapperEventArgs<DetectCompleteEventArgs> args) { }
        public virtual void OnPlanPackageBegin(WPFBootstrapperEventArgs<PlanPackageBeginEventArgs> args) { }
        public virtual void OnPlanComplete(WPFBootstrapperEventArgs<PlanCompleteEventArgs> args) { }
        public virtual void OnCachePackageBegin(WPFBootstrapperEventArgs<CachePackageBeginEventArgs> args) { }
        public virtual void OnCacheAcquireProgress(WPFBootstrapperEventArgs<CacheAcquireProgressEventArgs> args) { }
        public virtual void OnExecutePackageBegin(WPFBootstrapperEventArgs<ExecutePackageBeginEventArgs> args) { }
        public virtual void OnExecuteProgress(WPFBootstrapperEventArgs<ExecuteProgressEventArgs> args) { }
        public virtual void OnExecuteFilesInUse(WPFBootstrapperEventArgs<ExecuteFilesInUseEventArgs> args) { }
        public virtual void OnExecuteMsiMessage(WPFBootstrapperEventArgs<ExecuteMsiMessageEventArgs> args) { }
        public virtual void OnProgress(WPFBootstrapperEventArgs<ProgressEventArgs> args) { }
        public virtual void OnRestartRequired(WPFBootstrapperEventArgs<RestartRequiredEventArgs> args) { }
        public virtual void OnApplyComplete(WPFBootstrapperEventArgs<ApplyCompleteEventArgs> args) { }
    }
}
