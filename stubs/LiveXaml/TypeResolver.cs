// Stand-in for the LiveXAML runtime (the LiveXAML package, which is not served here): finds a
// type by its full name (nested types with '+') in the assemblies loaded so far.
using System;

namespace __livexaml
{
    static class TypeResolver
    {
        public static Type FindType(string fullName)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                var type = assembly.GetType(fullName, false);
                if (type != null)
                {
                    return type;
                }
            }

            return null;
        }
    }
}
