// Stand-in for the LiveXAML runtime (the LiveXAML package, which is not served here): sets a
// property by name, public or not.
using System;
using System.Reflection;

namespace __livexaml
{
    static class ReflectionHelper
    {
        public static void SetPropertyValue(object target, string propertyName, object value)
        {
            var property = target.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (property == null)
            {
                throw new MissingMemberException(target.GetType().FullName, propertyName);
            }

            property.SetValue(target, value);
        }
    }
}
