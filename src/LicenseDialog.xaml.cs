/*
 * Shows the registration form for the product chosen by Constants.SOFTWARE_. The constructor fills
 * in the title, icon, hints, the machine-bound public code and the country list, in that order.
 * The user can then copy the form as plain text to the clipboard, once every field is non-empty
 * and both email addresses pass the format check. The user can also import a received license
 * file, which is copied next to the executable under the product's license file name.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Data;
using System.IO;
using System.Windows.Forms;
using MessageBox = System.Windows.Forms.MessageBox;
using Clipboard = System.Windows.Clipboard;
using DataFormats = System.Windows.DataFormats;
using Binding = System.Windows.Data.Binding;

namespace dbgen
{
    /// <summary>
    /// LicenseDialog.xaml 的交互逻辑
    /// </summary>
    public partial class LicenseDialog : Window
    {
        /// <summary>
        /// Country names read from countries.ini and kept sorted; SetCountries rebuilds the list on
        /// each call.
        /// </summary>
        List<string> countries_ = new List<string>();
        public LicenseDialog()
        {
            // Must run first: the named controls used by the calls below exist only after the XAML
            // is loaded.
            InitializeComponent();
            SetSoftware();
            SetPublicCode();
            SetCountries();
        }
        public void SetPublicCode() {
            LicenseManager lm = new LicenseManager();
            // The code is built from this machine's C: volume serial and the selected product, so
            // it differs per machine and per product.
            code_txt.Text = lm.GetPublicCode();
        }
        public void SetCountries()
        {
            try
            {
                // Clearing first makes a repeated call replace the list instead of appending
                // duplicates.
                countries_.Clear();
                StreamReader sr = new StreamReader(Constants.PATH_COUNTRIES_);
                while (!sr.EndOfStream)
                {
                    countries_.Add(sr.ReadLine());
                }
                sr.Close();
                // Sorted with the default string comparer before display, so the index selected
                // below refers to sorted order.
                countries_.Sort();
                country_txt.Items.Clear();
                for (int i = 0; i < countries_.Count; i++) {
                    ComboBoxItem item = new ComboBoxItem();
                    item.Content = countries_[i];
                    country_txt.Items.Add(item);
                }
                // Preselects the item at position 41 of the sorted list.
                country_txt.SelectedIndex = 41;
            }
            catch (IOException ie)
            {
                // A missing or unreadable file lands here, because FileNotFoundException is an
                // IOException. The combo box keeps its previous items and the user sees an error
                // box captioned with the product name.
                Console.Write(ie.Message);
                MessageBox.Show(Constants.MSG_COUNTRIES_ERROR_, Constants.NAME_[Constants.SOFTWARE_], MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        public void SetSoftware() {
            Title = Constants.DIALOG_TITLE_[Constants.SOFTWARE_];
            Uri iconUri = new Uri(Constants.ICON_PATH_[Constants.SOFTWARE_], UriKind.RelativeOrAbsolute);
            Icon = BitmapFrame.Create(iconUri);
            hear_from_soft.Text = Constants.NAME_[Constants.SOFTWARE_];
            used_for_soft.Text = Constants.NAME_[Constants.SOFTWARE_];
            // Builds a template in code that renders the usage hint as a wrapped, dark-gray
            // TextBlock and assigns it to used_for_txt's WatermarkTemplate, so the hint follows
            // the selected product.
            DataTemplate watermarkTpl = new DataTemplate(typeof(TextBlock));
            FrameworkElementFactory watermarkText = new FrameworkElementFactory(typeof(TextBlock));
            watermarkTpl.VisualTree = watermarkText;
            Binding textBinding = new Binding();
            textBinding.Path = new PropertyPath("Text");
            textBinding.Mode = BindingMode.TwoWay;
            watermarkText.SetBinding(TextBlock.TextProperty, textBinding);
            watermarkText.SetValue(TextBlock.TextProperty, Constants.HINT_USED_FOR_[Constants.SOFTWARE_]);
            watermarkText.SetValue(TextBlock.TextWrappingProperty, TextWrapping.Wrap);
            watermarkText.SetValue(TextBlock.ForegroundProperty, new SolidColorBrush(Colors.DarkGray));
            used_for_txt.WatermarkTemplate = watermarkTpl;
            notice_soft.Text = Constants.NAME_[Constants.SOFTWARE_];
            notice_email.Text = Constants.EMAIL_[Constants.SOFTWARE_];
        }
        public bool HasEmpty()
        {
            // True if any one of the ten fields, the public code included, is null or empty;
            // CopyToClipboardClick refuses to copy in that case.
            return
                String.IsNullOrEmpty(code_txt.Text)
                || String.IsNullOrEmpty(first_name_txt.Text)
                || String.IsNullOrEmpty(last_name_txt.Text)
                || String.IsNullOrEmpty(company_txt.Text)
                || String.IsNullOrEmpty(email_txt.Text)
                || String.IsNullOrEmpty(leader_txt.Text)
                || String.IsNullOrEmpty(leader_email_txt.Text)
                || String.IsNullOrEmpty(country_txt.Text)
                || String.IsNullOrEmpty(hear_from_txt.Text)
                || String.IsNullOrEmpty(used_for_txt.Text);

        }
        public bool IsEmailValid() {
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"^[\w-\.]+@([\w-]+\.)+[\w-]{2,4}$");
            return reg.IsMatch(email_txt.Text) && reg.IsMatch(leader_email_txt.Text);
        }
        /// <summary>
        /// Returns one labelled line per field, joined by line_break; the default is an HTML break,
        /// while the clipboard path passes CRLF for plain text.
        /// </summary>
        public String GetFormatInfo(string line_break = "<br />") { 
            // CRLFs typed into the two free-text boxes become spaces so each answer stays on one
            // line, and the date is stamped as yyyy.MM.dd when the text is built.
            return
            "Application date: "+ System.DateTime.Now.ToString("yyyy.MM.dd") + line_break +
            "User name: " + first_name_txt.Text + " "+last_name_txt.Text + line_break +
            "University / Company: " + company_txt.Text + line_break +
            "Work email address: " + email_txt.Text + line_break +
            "Lab leader / Supervisor: " + leader_txt.Text + line_break +
            "Supervisor's email: " + leader_email_txt.Text + line_break +
            "Country / Region: " + country_txt.Text + line_break +
            "How do you hear about " + Constants.NAME_[Constants.SOFTWARE_] + ": " + hear_from_txt.Text.Replace("\r\n"," ") + line_break +
            "What can " + Constants.NAME_[Constants.SOFTWARE_] + " do for you: " + used_for_txt.Text.Replace("\r\n", " ") + line_break +
            "Activation code: " + code_txt.Text;
        }
        private void CopyToClipboardClick(object sender, RoutedEventArgs e)
        {
            try {
                // Checks run in order, emptiness before email format, and each failure returns
                // before the clipboard is touched.
                if (HasEmpty()) {
                    MessageBox.Show(Constants.MSG_INCOMPLETE_INFO_, Constants.NAME_[Constants.SOFTWARE_], MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (!IsEmailValid()) {
                    MessageBox.Show(Constants.MSG_WRONG_EMAIL_, Constants.NAME_[Constants.SOFTWARE_], MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // CRLF separators give one field per line when pasted into an e-mail body.
                Clipboard.SetData(DataFormats.Text, GetFormatInfo("\r\n") );
            }
            catch (Exception exception)
            {
                // Clipboard errors are reported here instead of propagating out of the click
                // handler.
                MessageBox.Show(exception.Message, Constants.NAME_[Constants.SOFTWARE_], MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reached after the clipboard step or its error message; only the early returns above
            // skip it.
            MessageBox.Show(Constants.MSG_COPY_HINT_[Constants.SOFTWARE_], Constants.NAME_[Constants.SOFTWARE_], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void ActivateClick(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Filter = "License file (*.license)|*.license";
            // Browsing starts in the user's Documents folder.
            dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (dlg.ShowDialog() == true)
            {
                // The target is the executable's base directory plus the product-specific file
                // name; overwrite is allowed, so a new import replaces an existing license.
                string destPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,Constants.PATH_LICENSE_[Constants.SOFTWARE_]);
                File.Copy(dlg.FileName, destPath, true);
                MessageBox.Show(Constants.MSG_IMPORT_LICENSE_SUCCESS_[Constants.SOFTWARE_], Constants.NAME_[Constants.SOFTWARE_], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }
}
