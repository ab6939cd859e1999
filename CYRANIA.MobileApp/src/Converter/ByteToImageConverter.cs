/*
 * Turns a boxed byte status into an image for a binding. The byte is compared against
 * FreigabeStatus values cast to byte. A value that is not a byte, or any exception during the
 * conversion, gives null, so the bound image stays empty. ConvertBack always returns null, so the
 * conversion only works from status to image.
 */
using System;
using System.Globalization;
using CYRANIA.Shared.Model;
using Xamarin.Forms;

namespace CYRANIA.MobileApp.Converter
{
    public class ByteToImageConverter : IValueConverter
    {


        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Only a boxed byte passes this test. A boxed int or a FreigabeStatus enum value
                // holding the same number fails it and returns null.
                if (value is byte)
                {
                    byte status = (byte)value;
                    // NichtErforderlich and NichtErteilt show no image, Erteilt and Verweigert show
                    // a hand image, and every other value shows the not-found image.
                    switch (status)
                    {
                        case (byte)FreigabeStatus.NichtErforderlich:
                            return null;
                        case (byte)FreigabeStatus.Erteilt:
                            return ImageSource.FromFile("okhand48.png");
                        case (byte)FreigabeStatus.Verweigert:
                            return ImageSource.FromFile("disclaimerhand48.png");
                        case (byte)FreigabeStatus.NichtErteilt:
                            return null;
                        default:
                            // For example, Gebucht has no case of its own here, so it falls
                            // through to this not-found image.
                            return ImageSource.FromFile("notfoundimage.png");

                    }
                }
                else
                    return null;
            }
            catch (Exception)
            {

                return null;
            }



        }

        /// <summary>
        /// The converter works one way only; a value written back through the binding becomes null.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
