/*
 * Maps a namespaced Profiles XML document onto a wrapper whose one collection holds customer and
 * profile items mixed in a single array. The SQLite ignore attribute leaves that collection out of
 * table mapping.
 */
using System.Xml.Serialization;
using CYRANIA.MobileApp.Model.Api;

namespace CYRANIA.MobileApp.Model
{
    [XmlRoot(ElementName = "Profiles", Namespace = "http://tempuri.org/", IsNullable = false)]
    public partial class ProfileModel
    {
        private ProfileCollection profiles;

        [XmlElement(ElementName = "Profiles")]
        [SQLite.Ignore]
        public ProfileCollection Profiles { get => this.profiles; set => this.profiles = value; }
    }

    public class ProfileCollection
    {
        [XmlIgnore]
        public object[] Items;

        /// <summary>
        /// Items is reached through this property. Each child element becomes a CustomerModel or a
        /// PersonalDeMobileProfiles by its element name, in document order.
        /// </summary>
        [XmlElement(typeof(CustomerModel))]
        [XmlElement(typeof(PersonalDeMobileProfiles))]
        public object[] ItemsSourc
        {
            get { return Items; }
            set { Items = value; }
        }
    }
}
