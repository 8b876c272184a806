/*
 * Runs LicenseManager inside a fresh temporary folder made current for each test and deleted
 * afterwards. Tests set the software index and, through an environment variable, the volume
 * serial, then check which license file LoadLicense reads, how GetPublicCode is derived, and that
 * other license text differs from GetSecretCode.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using dbgen;
using Xunit;

namespace dbgen.Tests
{
    // One class: the tests change the current folder, the environment and Constants.SOFTWARE_.
    public class LicenseManagerTests : IDisposable
    {
        readonly string oldFolder_ = Directory.GetCurrentDirectory();
        /// <summary>
        /// A random name keeps each test's folder apart, since xUnit builds a new instance for
        /// every test.
        /// </summary>
        readonly string folder_ = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public LicenseManagerTests()
        {
            Directory.CreateDirectory(folder_);
            Directory.SetCurrentDirectory(folder_);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(oldFolder_);
            Directory.Delete(folder_, true);
        }

        [Fact]
        public void LoadLicenseReadsTheChosenSoftwaresFile()
        {
            Constants.SOFTWARE_ = 2;
            LicenseManager lm = new LicenseManager();
            Assert.Equal(Constants.MSG_NO_LICENSE_, lm.LoadLicense());
            // Index 1 is not the chosen software, so its file must still give the no-license
            // message.
            File.WriteAllText(Constants.PATH_LICENSE_[1], "other software");
            Assert.Equal(Constants.MSG_NO_LICENSE_, lm.LoadLicense());
            File.WriteAllText(Constants.PATH_LICENSE_[2], "license text");
            Assert.Equal("license text", lm.LoadLicense());
        }

        [Fact]
        public void PublicCodeIsMd5OfVolumeSerialSoftwareAndExpiry()
        {
            // The WMI stub answers VolumeSerialNumber from this variable, so this fixes the serial
            // the code sees.
            Environment.SetEnvironmentVariable("VolumeSerialNumber", "1A2B3C4D");
            Constants.SOFTWARE_ = 3;
            string raw = "1A2B3C4D" + Constants.NAME_[3] + Constants.EXPIRED_TIME_.ToString();
            // X2 turns each of the 16 hash bytes into two uppercase hex digits, 32 characters in
            // all.
            string expected = string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(raw)).Select(b => b.ToString("X2")));
            Assert.Equal(expected, new LicenseManager().GetPublicCode());
        }

        [Fact]
        public void LicenseWithOtherTextDoesNotPass()
        {
            Environment.SetEnvironmentVariable("VolumeSerialNumber", "1A2B3C4D");
            Constants.SOFTWARE_ = 0;
            File.WriteAllText(Constants.PATH_LICENSE_[0], "not the secret code");
            LicenseManager lm = new LicenseManager();
            Assert.Equal("not the secret code", lm.LoadLicense());
            Assert.NotEqual(lm.GetSecretCode(), lm.LoadLicense());
        }
    }
}
