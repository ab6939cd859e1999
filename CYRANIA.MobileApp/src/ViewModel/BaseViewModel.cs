using System;
using System.Reflection;
using System.Threading.Tasks;
using CYRANIA.MobileApp.Repo;
using CYRANIA.MobileApp.Utilities;
using CYRANIA.Shared.ReturnServiceError;
using Xamarin.Forms;

namespace CYRANIA.MobileApp.ViewModel
{
    /// <summary>
    /// Base of the view models: property change, the service, and the common handling of its
    /// answers, as WorkerGroup holds them.
    /// </summary>
    public class BaseViewModel : BasePropertyChanged
    {
        /// <summary>
        /// Resolved again on every access. A new CyraniaServiceRepo is created when none is registered.
        /// </summary>
        public ICyraniaServiceRepo Service => DependencyService.Get<ICyraniaServiceRepo>() ?? new CyraniaServiceRepo();

        /// <summary>
        /// (true, null) when the response was an error and its alerts were shown, otherwise (false,
        /// response). A validation entry with a matching value is written back to the property of
        /// changeObj that it names.
        /// </summary>
        public async Task<(bool isError, object value)> HandleResponseServiceApi(object response, object changeObj = null)
        {
            if (!(response is ResultErrorApi error))
                return (false, response);

            if (error.Entries == null || error.Entries.Count == 0)
            {
                await Application.Current.MainPage.DisplayAlert("Info", error.Message, null, "OK");
                return (true, null);
            }

            foreach (var entry in error.Entries)
            {
                var reasonText = ValidationException.GetValidationExceptionReasonText(entry.Reason);
                await Application.Current.MainPage.DisplayAlert(error.Message, entry.FieldName + ":" + reasonText, null, "OK");
                if (string.IsNullOrEmpty(entry.MatchingValue) || changeObj == null)
                    continue;

                var prop = changeObj.GetType().GetProperty(entry.FieldName, BindingFlags.Public | BindingFlags.Instance);
                if (prop == null || !prop.CanWrite)
                    continue;

                prop.SetValue(changeObj, Convert.ChangeType(entry.MatchingValue, prop.PropertyType), null);
                OnPropertyChanged(changeObj.GetType().Name);
            }

            return (true, null);
        }
    }
}
