#pragma warning disable 1591

namespace CYRANIA.MobileApp.Droid {
    public partial class Resource {
        public partial class Style {
            static Style() {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            private Style() {
            }
        }

        public partial class Xml {

            public const int file_paths = 2131230720;

            public const int xamarin_essentials_fileprovider_file_paths = 2131230721;

            static Xml() {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            private Xml() {
            }
        }
    }
}
#pragma warning restore 1591
