/*
 * Maps a shared-model status color to the background and text colors used to draw it. The four
 * static colors hold the palette. GenerateColor starts from a white background with black text.
 * Its switch then replaces both for NothingNormal, the three waiting states, Green and Red, so any
 * other value keeps white on black. An exception is reported in an alert on the main page.
 */
using System;
using Xamarin.Forms;

namespace CYRANIA.MobileApp.Utilities
{
    public static class ColorGenerator
    {
        /// <summary>
        /// These palette fields are public, static and not readonly, so a caller can reassign them
        /// and every later GenerateColor call will use the new value.
        /// </summary>
        public static Color NothingColor = Color.FromRgb(255, 127, 39);

        public static Color EnterColor = Color.FromRgb(212, 212, 212);

        public static Color DeclindeColor = Color.FromRgb(207, 59, 69);

        public static Color ApprovedColor = Color.FromRgb(38, 162, 133);

        public static void GenerateColor(out Color backgroundcolor, out Color textColor, Shared.Model.Color color)
        {
            // Both out parameters must be set before the try, so these defaults are what a value
            // with no matching case returns.
            backgroundcolor = Color.White;
            textColor = Color.Black;
            try
            {
                switch (color)
                {
                    case Shared.Model.Color.NothingNormal:
                        {

                            backgroundcolor = NothingColor;
                            textColor = Color.White;
                            break;
                        }

                    // All three waiting states share one light grey with black text, so they look
                    // the same on screen.
                    case Shared.Model.Color.SavedWaiting:
                    case Shared.Model.Color.Waiting:
                    case Shared.Model.Color.SentWaiting:
                        {

                            backgroundcolor = EnterColor;
                            textColor = Color.Black;
                            break;
                        }

                    // Green takes the approved green, and Red below takes the declined red.
                    case Shared.Model.Color.Green:
                        {
                            backgroundcolor = ApprovedColor;
                            textColor = Color.White;
                            break;
                        }

                    case Shared.Model.Color.Red:
                        {

                            backgroundcolor = DeclindeColor;
                            textColor = Color.White;
                            break;
                        }
                }
            }
            catch (Exception e)
            {
                // DisplayAlert touches the UI, so the call is queued to the main thread and
                // GenerateColor returns before the alert appears.
                Device.BeginInvokeOnMainThread(() =>
                {
                    // No forms element is specfied means itll be executed on global scope (not particular page)
                    // So can be called this way
                    Application.Current.MainPage.DisplayAlert("Color Generator Problem", e.Message, null, "OK");
                });
            }

        }
    }
}
