using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace CYRANIA.MobileApp.Utilities
{
    /// <summary>
    /// Property change notification for the bound models and view models.
    /// </summary>
    public class BasePropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
