/*
 * SQLite columns of a stored profile; Id is assigned by the database on insert.
 */
using SQLite;

namespace CYRANIA.MobileApp.Model
{
    public partial class ProfileModel
    {
        [PrimaryKey, AutoIncrement] public int Id { get; set; }

        public string Username { get; set; }

        public string Key { get; set; }

        public string CustomerName { get; set; }

        public bool IsLogOn { get; set; }

        public string CustomerUrl { get; set; }
        public int PerId { get; set; }
    }
}
