/*
 * Keeps stored profiles in a local SQLite table, with each lookup matching rows by PerId. Writes
 * first read the matching row and then change it, so a missing row makes an update, delete or
 * log-off do nothing instead of failing.
 */
using CYRANIA.MobileApp.Model;
using SQLite;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CYRANIA.MobileApp.Repo
{
    public class LocalRepository
    {
        private readonly SQLiteAsyncConnection _db;

        /// <summary>
        /// Opens the database and creates the profile table, blocking until both are done so that
        /// later queries find the table.
        /// </summary>
        public LocalRepository(string dbPath)
        {
            try
            {
                _db = new SQLiteAsyncConnection(dbPath, true);
                _db.CreateTableAsync<ProfileModel>().Wait();
            }
            catch (SQLiteException ex)
            {
                _ = ex.Message;
            }
        }

        /// <summary>
        /// Returns every stored profile, sorted by Username.
        /// </summary>
        public async Task<List<ProfileModel>> GetAll()
        {
            return await _db.Table<ProfileModel>().OrderBy(x => x.Username).ToListAsync();
        }

        /// <summary>
        /// Returns null both when no profile is marked as logged on and when the query throws.
        /// </summary>
        public async Task<ProfileModel> GetFirstPersonModelWhereIsLogOn()
        {
            try
            {
                return await _db.Table<ProfileModel>().FirstOrDefaultAsync(x => x.IsLogOn);
            }
            catch (Exception e)
            {
                _ = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Changes only the Key column of the row with this PerId; an unknown PerId is ignored.
        /// </summary>
        public async Task UpdateProfileKey(int perId, string passwordNew)
        {
            var profile = await _db.Table<ProfileModel>().FirstOrDefaultAsync(x => x.PerId == perId);
            if (profile == null)
            {
                return;
            }

            profile.Key = passwordNew;
            await _db.UpdateAsync(profile);
        }

        /// <summary>
        /// Inserts or updates by PerId: an existing row keeps its own identity and takes only the
        /// five copied fields from the model.
        /// </summary>
        public async Task AddOrUpdateProfileModel(ProfileModel model)
        {
            var existing = await _db.Table<ProfileModel>().FirstOrDefaultAsync(x => x.PerId == model.PerId);
            if (existing == null)
            {
                await _db.InsertAsync(model);
            }
            else
            {
                existing.Username = model.Username;
                existing.Key = model.Key;
                existing.IsLogOn = model.IsLogOn;
                existing.CustomerUrl = model.CustomerUrl;
                existing.CustomerName = model.CustomerName;
                await _db.UpdateAsync(existing);
            }
        }

        public async Task DeleteProfileModelPerId(int perId)
        {
            var profile = await _db.Table<ProfileModel>().FirstOrDefaultAsync(x => x.PerId == perId);
            if (profile == null)
            {
                return;
            }

            await _db.DeleteAsync(profile);
        }

        /// <summary>
        /// Clears the logged-on flag for the profile whose PerId matches the static App.PerId.
        /// </summary>
        public async Task SetProfileOnLogOff()
        {
            var profile = await _db.Table<ProfileModel>().FirstOrDefaultAsync(x => x.PerId == App.PerId);
            if (profile == null)
            {
                return;
            }

            profile.IsLogOn = false;
            await _db.UpdateAsync(profile);
        }
    }
}
