/*
 * Checks that, with no license file in a fresh working directory, the license check refuses,
 * reports the type "Brak Licencji" and shows the missing-file message.
 */
using LicenseNORLARA;
using Xunit;

namespace KW.Tests
{
    public class LicenseTests
    {
        [Fact]
        public void WithoutALicenceFileTheCheckRefuses()
        {
            Ui.Run(() =>
            {
                Ui.NewWorkDir();
                var checker = new LicenseChecker();
                Assert.False(checker.checkLicense("KW_reader", "00000000-0000-0000-0000-000000000000", ""));
                Assert.Equal("Brak Licencji", checker.getTypeOfLicense());
                Assert.Contains(Ui.Seen, s => s.Contains("Brak pliku licencji!"));
            });
        }
    }
}
