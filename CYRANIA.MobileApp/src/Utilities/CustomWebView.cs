/*
 * Adds a bindable string Uri property to WebView so XAML can set or bind a location. This class
 * only stores the value, which defaults to null.
 */
using System;
using Xamarin.Forms;

namespace CYRANIA.MobileApp.Utilities
{
    public class CustomWebView : WebView
    {
        public static readonly BindableProperty UriProperty = BindableProperty.Create(
            propertyName: "Uri",
            returnType: typeof(string),
            declaringType: typeof(CustomWebView),
            defaultValue: default(string));

        public string Uri
        {
            get { return (string)GetValue(UriProperty); }
            set { SetValue(UriProperty, value); }
        }
    }
}
