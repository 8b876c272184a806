/*
 * Supplies both sides of MainWindow.CheckLicense: the license file text, and a secret code derived
 * from the public code shown in the dialog, recomputed per call.
 */
using System.IO;
using System.Windows.Forms;


namespace dbgen{
    class LicenseManager {
        public string LoadLicense() {
            if (!File.Exists(Constants.PATH_LICENSE_[Constants.SOFTWARE_])) {
                return Constants.MSG_NO_LICENSE_;
            }
            return File.ReadAllText(Constants.PATH_LICENSE_[Constants.SOFTWARE_]);
        }
        public string GetPublicCode() {
            MachineCode mc = new MachineCode();
            // Concatenates volume serial, product name and expiry text, then MD5-hashes it into
            // the hex public code.
            string raw_code = mc.GetRawCode()+Constants.NAME_[Constants.SOFTWARE_]+Constants.EXPIRED_TIME_.ToString();
            return mc.getMD5HashCode(raw_code);
        }
        public string GetSecretCode() {
            string hash_code = GetPublicCode();
            MachineCode mc = new MachineCode();
            return mc.getSecretCode(hash_code);
        }

    }
}
