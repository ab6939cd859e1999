/*
 * Holds one menu entry: title, icon, a count badge with its color, visibility and the page type to
 * open. Only Count, IsVisible, BackgroundColor and CountColor raise change notifications, so bound
 * views follow those four after creation.
 */
using CYRANIA.MobileApp.Utilities;
using CYRANIA.MobileApp.View;
using Xamarin.Forms;

namespace CYRANIA.MobileApp.Model
{
    public class MainMenuMenuItem: BasePropertyChanged
    {
        private Color _backgroundColor;
        private bool _isVisible;
        private Color _countColor;
        private string _count;
       
        public MainMenuMenuItem()
        {
            // Each new item targets MainMenuOverView until a caller sets another page type.
            TargetType = typeof(MainMenuOverView);
        }

        public int Id { get; set; }
        public string Title { get; set; }
        public ImageSource Icon { get; set; }
        public string Count
        {
            get => _count;
            set
            {
                _count = value;
                OnPropertyChanged(nameof(Count));
            }
        }
        public bool IsVisible
        {
            get => _isVisible;
            set
            {
                _isVisible = value;
                OnPropertyChanged(nameof(IsVisible));
            }
        }
        public Color BackgroundColor
        {
            get => _backgroundColor;
            set
            {
                _backgroundColor = value;
                OnPropertyChanged(nameof(BackgroundColor));
            }
        }
        public Color CountColor
        {
            get => _countColor;
            set
            {
                _countColor = value;
                OnPropertyChanged(nameof(CountColor));
            }
        }

        /// <summary>
        /// Selected raises no change notification, so bound views miss later changes to it.
        /// </summary>
        public bool Selected { get; set; }

        public System.Type TargetType { get; set; }
    }
}
