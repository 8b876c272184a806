/*
 * Runs a license check at startup and then closes. The constructor selects the product from the
 * command line and compares the stored license with the expected secret code. On a match it shuts
 * the application down with the success exit code; otherwise it opens LicenseDialog and closes
 * itself.
 */
using System;
using System.Management;
using System.Windows.Forms;
using System.Web.Security;
using System.Windows;
using MessageBox = System.Windows.Forms.MessageBox;
using Application = System.Windows.Application;

namespace dbgen
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        private void InitSoftwareCode() {
            // Expects the first argument after the executable path to be an integer 0–3 that
            // indexes every Constants array; it must run before anything reads them.
            Constants.SOFTWARE_ = Convert.ToInt32(Environment.GetCommandLineArgs()[1]);
        }
        public bool CheckLicense() {
            LicenseManager lm = new LicenseManager();
            string read_code = lm.LoadLicense();
            string true_code = lm.GetSecretCode();
            // A missing file is detected by the sentinel message LoadLicense returns, and the user
            // goes straight to registration without an error box.
            if (read_code == Constants.MSG_NO_LICENSE_) {
                LicenseDialog ld = new LicenseDialog();
                ld.Show();
                return false;
            }
            if (read_code != true_code) {
                        MessageBox.Show(Constants.MSG_INVALID_LICENSE_,Constants.NAME_[Constants.SOFTWARE_], MessageBoxButtons.OK, MessageBoxIcon.Error);
                        LicenseDialog ld = new LicenseDialog();
                        ld.Show();
                return false;
            }
            return true;
        }
        public MainWindow()
        {
            InitSoftwareCode();
            if (CheckLicense()) {
                Application.Current.Shutdown(Constants.INT_SUCCESS_CODE_);
                this.Close();
            }
            else {
                this.Close();
            }
        }
    }
}
