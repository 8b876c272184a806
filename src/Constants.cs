/*
 * Holds the per-product strings for the license tool, with every array indexed by SOFTWARE_, so
 * entry 0 of each array belongs to one product, entry 1 to the next, and so on. SOFTWARE_ is the
 * only mutable field. MainWindow sets it from the command line before LicenseDialog or
 * LicenseManager read any array, and every lookup relies on it being 0–3.
 */
using System;

namespace dbgen
{
    class Constants
    {
        /// <summary>
        /// Defaults to 0, so the first entry of each array is used until MainWindow overwrites it.
        /// </summary>
        public static Int32 SOFTWARE_ = 0;
        /// <summary>
        /// Exit code that MainWindow passes to Shutdown when the stored license matches, so the
        /// launching process receives it.
        /// </summary>
        public static readonly Int32 INT_SUCCESS_CODE_ = 1024;
        /// <summary>
        /// Nothing here compares against this value; its ToString() text, in the current culture's
        /// date format, is appended to the raw machine string before hashing, so changing it
        /// changes every public and secret code.
        /// </summary>
        public static readonly DateTime EXPIRED_TIME_ = DateTime.Parse("2019-1-1");
        /// <summary>
        /// LoadLicense returns this message instead of file text when the license file is absent,
        /// and CheckLicense compares against it to tell a missing license from a wrong one.
        /// </summary>
        public static readonly string MSG_NO_LICENSE_ = "Sorry, your license is missing.";
        public static readonly string MSG_INVALID_LICENSE_ = "Sorry, your license is invalid.";
        /// <summary>
        /// Relative path, so it is resolved against the process's current directory.
        /// </summary>
        public static readonly string PATH_COUNTRIES_ = "countries.ini";
        public static readonly string MSG_COUNTRIES_ERROR_ = "Sorry, The countries.ini cannot be opened!";
        public static readonly string MSG_INCOMPLETE_INFO_ = "All input must not be empty.";
        public static readonly string MSG_WRONG_EMAIL_ = "The format of email address is wrong.";
        public static readonly string[] NAME_ = { "pLink","pFind", "pGlyco" , "pTop"  };
        public static readonly string[] PATH_LICENSE_ = { "pLink.license", "pFind.license" , "pGlyco.license" , "pTop.license" };
        public static readonly string[] EMAIL_ = { "plink@support.example", "pfind@support.example", "pglyco@support.example", "ptop@support.example" };
        public static readonly string[] DIALOG_TITLE_ = { "pLink License Dialog", "pFind License Dialog", "pGlyco License Dialog", "pTop License Dialog" };
        public static readonly string[] ICON_PATH_ = { "pack://application:,,,/images/pLink.ico", "pack://application:,,,/images/pFind.ico" ,"pack://application:,,,/images/pGlyco.ico", "pack://application:,,,/images/pTop.ico" };
        public static readonly string[] HINT_USED_FOR_ = { "You can share your interesting research with us here, for example what kind of cross-linking you are analyzing." ,
            "You can share your interesting research with us here, for example what kind of sample you are analyzing.",
            "You can share your interesting research with us here, for example what kind of glycopeptides you are analyzing.",
            "You can share your interesting research with us here, for example what kind of proteins you are analyzing."};
        /// <summary>
        /// Static initializers run in textual order, so EMAIL_ above is already filled when these
        /// strings are concatenated; the same holds for NAME_ in MSG_IMPORT_LICENSE_SUCCESS_.
        /// </summary>
        public static readonly string[] MSG_COPY_HINT_ = { "Please paste (Ctrl+V) the registration information into the body of your e-mail and send it to " + EMAIL_[0] + "." ,
            "Please paste (Ctrl+V) the registration information into the body of your e-mail and send it to " + EMAIL_[1] + ".",
            "Please paste (Ctrl+V) the registration information into the body of your e-mail and send it to " + EMAIL_[2] + ".",
            "Please paste (Ctrl+V) the registration information into the body of your e-mail and send it to " + EMAIL_[3] + "."};
        public static readonly string[] MSG_IMPORT_LICENSE_SUCCESS_ = { "Import license successfully, please restart " + NAME_[0] + ".",
            "Import license successfully, please restart " + NAME_[1] + ".",
            "Import license successfully, please restart " + NAME_[2] + ".",
            "Import license successfully, please restart " + NAME_[3] + "."};
    }
}
