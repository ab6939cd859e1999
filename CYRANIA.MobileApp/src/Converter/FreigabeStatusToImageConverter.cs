/*
 * Maps a FreigabeStatus enum value to an image for a binding. It is the enum-typed counterpart of
 * the byte converter, and it adds an image for Gebucht. Unlike that converter, it shows an
 * in-progress image for NichtErteilt. Non-enum input and any exception both give null.
 */
using CYRANIA.Shared.Model;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace CYRANIA.MobileApp.Converter
{
    public class FreigabeStatusToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A raw byte holding the status number fails this type test, so it returns null
                // rather than an image.
                if (value is FreigabeStatus)
                {
                    FreigabeStatus state = (FreigabeStatus)value;
                    switch (state)
                    {
                   
                        case FreigabeStatus.NichtErteilt:
                            return ImageSource.FromFile("inprogress48.png");
                        case FreigabeStatus.Erteilt:
                            return ImageSource.FromFile("okhand48.png");
                        case FreigabeStatus.Gebucht:
                            return ImageSource.FromFile("checkt48px.png");
                        case FreigabeStatus.Verweigert:
                            return ImageSource.FromFile("disclaimerhand48.png");

                        // NichtErforderlich has no case here, so it lands on the not-found image,
                        // whereas the byte converter returns null for it.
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

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
