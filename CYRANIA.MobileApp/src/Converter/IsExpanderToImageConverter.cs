/*
 * Picks an arrow image file name from an expanded flag: true gives the down arrow and false gives
 * the up arrow. The result is a plain file name string, not an ImageSource. Non-bool input gives
 * null.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace CYRANIA.MobileApp.Converter
{
    public class IsExpanderToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value is bool)
                {
                   // For example, true returns "arrowdownwhite.png" and false returns
                   // "arrowupwhite.png".
                   if((bool)value==true)
                        return "arrowdownwhite.png";
                   else
                        return "arrowupwhite.png";
                }
                else
                    return null;
            }
            catch (Exception)
            {

                return null;
            }



        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
