/*
 * Holds one user's profile record: ids, login name, password and the linked customer's id and
 * name. The ids are nullable, so a missing value stays null instead of becoming zero.
 */
namespace CYRANIA.MobileApp.Model.Api
{
    public partial class PersonalDeMobileProfiles
    {
        public int? UserId { get; set; }
        public int? ProfileId { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public int? CustomerId { get; set; }
        public string CustomerName { get; set; }
    }
}
