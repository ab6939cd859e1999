/*
 * Holds the user name in one static property that any code can read or set.
 */
namespace CYRANIA.MobileApp.Utilities
{
    public static class Constante
    {
        public static string UserName { get; set; }
    }
}
