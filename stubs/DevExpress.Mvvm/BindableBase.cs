// Stand-in for BindableBase of the DevExpress MVVM package, which is not served here.
// Only what calApp calls: RaisePropertyChanged and RaisePropertiesChanged.
using System.ComponentModel;

namespace DevExpress.Mvvm
{
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises a change for each name; with no name, one change for all properties.
        /// </summary>
        protected void RaisePropertiesChanged(params string[] propertyNames)
        {
            if (propertyNames == null || propertyNames.Length == 0)
            {
                RaisePropertyChanged(string.Empty);
                return;
            }
            foreach (var name in propertyNames)
                RaisePropertyChanged(name);
        }
    }
}
