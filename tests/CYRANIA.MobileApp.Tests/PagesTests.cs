/*
 * Pushes the pages that no menu entry opens onto the Detail navigation stack and checks their
 * content. It then feeds a LiveXAML message into the plugin's buffer feeder and checks that the
 * message replaces a live page's content. UI access goes through OnMain, and asynchronous results
 * are awaited with WaitFor.
 */
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using __livexaml;
using CYRANIA.MobileApp.Utilities;
using CYRANIA.MobileApp.View;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xunit;

namespace CYRANIA.MobileApp.Tests
{
    /// <summary>
    /// The pages no menu entry names open, and LiveXAML applies XAML to a live page.
    /// </summary>
    public class PagesTests
    {
        [Fact]
        public async Task MainMenuOverViewEventPdfAndProfileIsLoadingOpenInTheDetail()
        {
            await using var session = await AppSession.StartAsync();
            await session.LoginAsync("mmuster", "muster1");
            await session.WaitFor(() => session.DetailTop as MainMenuWorkerInputs);

            // The overview is a tabbed page; its four children are checked by type and in order.
            await session.OnMain(() => session.Detail.Navigation.PushAsync(new MainMenuOverView()));
            var tabs = await session.WaitFor(() => session.DetailTop is MainMenuOverView overView ? overView.Children.Select(c => c.GetType()).ToArray() : null);
            Assert.Equal(new[] { typeof(MainMenuWorkerInputs), typeof(MainMenuEventsBook), typeof(MainMenuNewOrder), typeof(MainMenuHolydaysBook) }, tabs);

            // The PDF page passes its view model's PdfUri to its CustomWebView content unchanged.
            await session.OnMain(() => session.Detail.Navigation.PushAsync(new EventPdf { BindingContext = new EventPdfViewModel { PdfUri = "tempfile.pdf" } }));
            await session.WaitFor(() => session.DetailTop is EventPdf pdf && ((CustomWebView)pdf.Content).Uri == "tempfile.pdf");

            await session.OnMain(() => session.Detail.Navigation.PushAsync(new ProfileIsLoading()));
            // The loading overlay holds exactly one child, a running ActivityIndicator.
            await session.WaitFor(() => session.DetailTop is ProfileIsLoading page && page.FindByName<Grid>("LoadingOverlay").Children.Single() is ActivityIndicator { IsRunning: true });
        }

        [Fact]
        public async Task LiveXamlMessageReplacesTheContentOfTheNamedLivePage()
        {
            await using var session = await AppSession.StartAsync();
            var login = await session.WaitFor(() => session.MainPage as Login);
            var xaml = "<ContentPage xmlns=\"http://xamarin.com/schemas/2014/forms\"><Label Text=\"Live geändert\" /></ContentPage>";
            // The message is a JSON array of Message objects. TargetId names the page by its class
            // name, and Buffer holds the XAML as UTF-8 bytes, which Json.NET writes as base64.
            var message = JsonConvert.SerializeObject(new[] { new Message { TargetId = nameof(Login), Buffer = Encoding.UTF8.GetBytes(xaml) } });
            var buffer = Encoding.UTF8.GetBytes(message);

            // The feeder gets the whole UTF-8 buffer and its length in a single call.
            new LiveXamlPlugin().GetBufferFeeder()(buffer, buffer.Length);

            // The Login instance found before must itself get the new Label as its Content.
            await session.WaitFor(() => login.Content is Label { Text: "Live geändert" });
        }
    }
}
