/*
 * Checks the local profile store and the XML form of a profile without starting the app. One test
 * saves a profile twice under one PerId on a fresh database file, expecting a single updated row
 * that log-off clears; the other writes a profile whose Profiles items mix two types and reads it
 * back. Tests run one at a time, as App.PerId and other app state are static.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Xml.Serialization;
using CYRANIA.MobileApp;
using CYRANIA.MobileApp.Model;
using CYRANIA.MobileApp.Model.Api;
using CYRANIA.MobileApp.Repo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CYRANIA.MobileApp.Tests
{
    public class LocalRepositoryTests
    {
        [Fact]
        public async Task RememberedProfileIsFoundAsLoggedOnUpdatedOnSecondSaveAndClearedOnLogOff()
        {
            // A new file name on each run, so no profile from an earlier run can be found.
            var repository = new LocalRepository(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db3"));

            await repository.AddOrUpdateProfileModel(new ProfileModel { PerId = 7, Username = "max", Key = "alt", IsLogOn = true, CustomerName = "Kunde A", CustomerUrl = "http://127.0.0.1/" });
            // Same PerId 7 as the first save, so this save must replace that row rather than add a
            // second one.
            await repository.AddOrUpdateProfileModel(new ProfileModel { PerId = 7, Username = "max", Key = "neu", IsLogOn = true, CustomerName = "Kunde B", CustomerUrl = "http://127.0.0.1/" });

            var profile = await repository.GetFirstPersonModelWhereIsLogOn();
            Assert.Equal("neu", profile.Key);
            Assert.Equal("Kunde B", profile.CustomerName);
            Assert.Single(await repository.GetAll());

            App.PerId = 7;
            await repository.SetProfileOnLogOff();
            Assert.Null(await repository.GetFirstPersonModelWhereIsLogOn());
        }

        [Fact]
        public void ProfileWithCustomerAndPersonItemsRoundTripsThroughXml()
        {
            var serializer = new XmlSerializer(typeof(ProfileModel));
            var writer = new StringWriter();
            serializer.Serialize(writer, new ProfileModel
            {
                Username = "max",
                Profiles = new ProfileCollection { Items = new object[] { new CustomerModel { Id = 3, Name = "Kunde A" }, new PersonalDeMobileProfiles { UserId = 7, Username = "max" } } },
            });

            var read = (ProfileModel)serializer.Deserialize(new StringReader(writer.ToString()));
            Assert.Equal("max", read.Username);
            // Items is typed as object, so IsType checks that each item comes back as the type it
            // was written as.
            Assert.Equal("Kunde A", Assert.IsType<CustomerModel>(read.Profiles.Items[0]).Name);
            Assert.Equal(7, Assert.IsType<PersonalDeMobileProfiles>(read.Profiles.Items[1]).UserId);
        }
    }
}
