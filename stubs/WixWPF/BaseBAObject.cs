// Stand-in for WixWPF.BaseBAObject (third-party WixWPF library, not on NuGet): a view-model base that
// raises PropertyChanged for one or several property names.
using System.ComponentModel;

namespace WixWPF
{
    public abstract class BaseBAObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void OnPropertiesChanged(params string[] propertyNames)
        {
            foreach (var name in propertyNames)
            {
                OnPropertyChanged(name);
            }
        }
    }
}
