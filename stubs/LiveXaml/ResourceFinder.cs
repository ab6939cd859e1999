// Stand-in for the LiveXAML runtime (the LiveXAML package, which is not served here): finds the
// XAML that Xamarin.Forms asks for by assembly and resource path (e.g. "View/Login.xaml"). The
// real runtime answers with the IDE's latest XAML; here it is the embedded resource's text.
using System.IO;
using System.Linq;
using System.Reflection;
using Xamarin.Forms.Xaml;

namespace __livexaml
{
    static class ResourceFinder
    {
        public static string J(AssemblyName assemblyName, string resourcePath)
        {
            Assembly assembly;
            try
            {
                assembly = Assembly.Load(assemblyName);
            }
            catch (IOException)
            {
                return null;
            }

            // XAML is embedded under an id that XamlResourceIdAttribute maps to its path.
            var resourceId = assembly.GetCustomAttributes<XamlResourceIdAttribute>()
                .Where(attribute => attribute.Path == resourcePath)
                .Select(attribute => attribute.ResourceId)
                .FirstOrDefault();
            if (resourceId == null)
            {
                return null;
            }

            using (var stream = assembly.GetManifestResourceStream(resourceId))
            {
                if (stream == null)
                {
                    return null;
                }

                using (var reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
