using System;
using System.Globalization;
using Xamarin.Forms;

namespace CYRANIA.MobileApp.Converter
{
    /// <summary>
    /// Maps a byte code to a status image; any non-byte value gives no image.
    /// </summary>
    public class ByteToImageConverter : IValueConverter
    {


        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value is byte)
                {
                    byte status = (byte)value;
                    // Codes 0 and 2 show no image, 1 and 3 show a hand image, and every other
                    // value shows the not-found image.
                    switch (status)
                    {
                        case 0:
                            return null;
                        case 1:
                            return ImageSource.FromFile("okhand48.png");
                        case 3:
                            return ImageSource.FromFile("disclaimerhand48.png");
                        case 2:
                            return null;
                        default:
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
        /// One-way only; always returns null.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
