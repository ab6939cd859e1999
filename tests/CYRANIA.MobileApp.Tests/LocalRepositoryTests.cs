using System;
using System.IO;
using System.Threading.Tasks;
using CYRANIA.MobileApp;
using CYRANIA.MobileApp.Model;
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
            var repository = new LocalRepository(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db3"));

            await repository.AddOrUpdateProfileModel(new ProfileModel { PerId = 7, Username = "max", Key = "alt", IsLogOn = true, CustomerName = "Kunde A", CustomerUrl = "http://127.0.0.1/" });
            await repository.AddOrUpdateProfileModel(new ProfileModel { PerId = 7, Username = "max", Key = "neu", IsLogOn = true, CustomerName = "Kunde B", CustomerUrl = "http://127.0.0.1/" });

            var profile = await repository.GetFirstPersonModelWhereIsLogOn();
            Assert.Equal("neu", profile.Key);
            Assert.Equal("Kunde B", profile.CustomerName);
            Assert.Single(await repository.GetAll());

            App.PerId = 7;
            await repository.SetProfileOnLogOff();
            Assert.Null(await repository.GetFirstPersonModelWhereIsLogOn());
        }
    }
}
