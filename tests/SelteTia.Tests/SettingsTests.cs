/*
 * Checks that AppSettings<MdlSettings>.Load gives the defaults when the file does not exist yet,
 * and that values written with Save, including an entry in the AccountLinks list, read back
 * unchanged.
 */
using System;
using System.IO;
using SelteTia;
using Xunit;

namespace SelteTia.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SettingsAreSavedAndReadBackAndAMissingFileGivesTheDefaults()
        {
            // A fresh name per run means the file cannot exist yet, so the first Load has to fall
            // back to the defaults.
            string fileName = Path.Combine(Path.GetTempPath(), "settings-" + Guid.NewGuid().ToString("N") + ".json");
            try
            {
                // Defaults expected here: PageSize 50 and an empty AccountLinks list that is ready
                // for adding to.
                MdlSettings defaults = AppSettings<MdlSettings>.Load(fileName);
                Assert.Equal(50, defaults.PageSize);
                Assert.Empty(defaults.AccountLinks);

                defaults.QBCompanyName = "Sample Law Firm";
                defaults.SyncTimeInterval = 5;
                defaults.LastCheckSync = new DateTime(2026, 12, 1, 10, 30, 0);
                defaults.AccountLinks.Add(new MdlAccount() { ValueCode = "Filing", CreditAccount = "Operating", DebitAccount = "Client Costs" });
                defaults.Save(fileName);

                MdlSettings loaded = AppSettings<MdlSettings>.Load(fileName);
                Assert.Equal("Sample Law Firm", loaded.QBCompanyName);
                Assert.Equal(5, loaded.SyncTimeInterval);
                Assert.Equal(new DateTime(2026, 12, 1, 10, 30, 0), loaded.LastCheckSync);
                Assert.Equal("Client Costs", Assert.Single(loaded.AccountLinks).DebitAccount);
            }
            finally
            {
                // This runs even when an assertion fails; File.Delete does not throw if the file
                // is missing.
                File.Delete(fileName);
            }
        }
    }
}
