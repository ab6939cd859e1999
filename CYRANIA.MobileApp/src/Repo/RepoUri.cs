/*
 * Holds static, reassignable endpoint strings: a customer base address and two token endpoints,
 * one remote and one on the local machine.
 */
namespace CYRANIA.MobileApp.Repo
{
    public class RepoUri
    {
        public static string CustomerUri = "https://app.example/";
        //identityserver
        public static string IdentityAdrProduction = "https://identity.example/connect/token";
        public static string IdentityAdr = "http://localhost:59449/connect/token";
    }
}
