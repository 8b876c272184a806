/*
 * Derives machine-bound codes. The raw code is the volume serial number of drive C:, read through
 * WMI. LicenseManager hashes it into the public code, and getSecretCode hashes that public code
 * again into the value a license file must contain.
 */
using System;
using System.Management;
using System.Text;
using System.Web.Security;

namespace dbgen
{
    public class MachineCode
    {
        public string GetRawCode() {
            return GetDiskDriveCode();
        }
        public String getMD5HashCode(string rawCode) {
            // Returns the MD5 digest as an uppercase hex string of 32 characters.
            return FormsAuthentication.HashPasswordForStoringInConfigFile(rawCode, "MD5");
        }
        public string getSecretCode(string hashCode) {
            System.Security.Cryptography.MD5CryptoServiceProvider md5CSP =
            new System.Security.Cryptography.MD5CryptoServiceProvider();
            // Hashes the UTF-16 bytes of the hex string (64 bytes for 32 characters), then reads
            // the 16-byte digest back as UTF-16 text, giving 8 characters that need not be
            // printable.
            byte[] bs = System.Text.Encoding.Unicode.GetBytes(hashCode);
            byte[] hs = md5CSP.ComputeHash(bs);
            return Encoding.Unicode.GetString(hs);
        }
        private string GetProcessorCode() {
            string cpu_serial = " ";
            using (ManagementClass cimobject = new ManagementClass("Win32_Processor"))
            {
                foreach (ManagementObject mo in cimobject.GetInstances())
                {
                    cpu_serial = mo.Properties["ProcessorId"].Value.ToString();
                    mo.Dispose();
                    break;
                }
            }
            return cpu_serial.ToString();
        }
        private string GetDiskDriveCode() {
            String str = " ";
            // Opens the WMI logical disk whose DeviceID is C:. Get() loads its properties, and
            // VolumeSerialNumber becomes the raw code, so reformatting C: changes every derived
            // code.
            using (ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"c:\""))
            {
                disk.Get();
                str = disk["VolumeSerialNumber"].ToString();
                disk.Dispose();
            }
            return str.ToString();
        }
        private string GetMacAddress () {
            string mac_address = " ";
            using (ManagementClass cimobject = new ManagementClass("Win32_NetworkAdapterConfiguration"))
            {
                foreach (ManagementObject mo in cimobject.GetInstances())
                {
                    if ((bool)mo["IPEnabled"] == true)
                        mac_address = mo["MacAddress"].ToString();
                    mo.Dispose();
                    break;
                }
            }
            return mac_address.ToString();
        }

    }
}
