/*
 * Holds the application's shared settings and licensing state as static fields, starts the
 * program, and decides at startup whether a license is present. Main runs a component license
 * check, shows a splash image, remembers a .BRP file passed on the command line, then runs the
 * main form. LoadLicense reads a hashed key file through LicenseService.GuidClipper first and
 * falls back to an XML key file only when that leaves the program unlicensed. The fields are plain
 * public statics, so whatever LoadLicense, DeleteLicense or CheckForLicenseKeyBlock write is what
 * the rest of the program reads afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraSplashScreen;
using System.Data.SQLite;
using System.Collections;
using System.Xml;
using System.ComponentModel;
using BatchRenamePro;
using BatchRenamePro.Properties;

namespace Globals
{
    /// <summary>
    /// LicenseManager.Validate in Main checks against this provider type and throws a
    /// LicenseException when no license can be granted, which stops startup before any form
    /// appears.
    /// </summary>
    [LicenseProvider(typeof(LicenseProviderTypes.License1))]
    internal static class LicenseState {

        #region Static Variables
        public static string DefaultLabel = "Batch Rename Pro";
        public static string StartupFilePath = "";

        public static System.Data.SQLite.SQLiteConnection SqliteConnection;

        public static bool IsTempProject = true;
        public static bool IsProjectChanged = false;
        public static string LatestFileDirectory = "";
        public static string LatestFolderDirectory = "";
        public static string LatestProjectDirectory = "";
        public static string WorkspaceName = "Dark";
        public static string WorkspaceFile = "";
        public static bool ModifyOriginalFiles = true;
        public static string OutputFolder = "";
        public static bool CreateLog = true;
        public static string LogFile = "";
        public static bool IsLicensed = false;
        public static int UsageCount = 0;
        public static bool IsLicenseFileFound = false;
        public static string LicenseKey = "";
        /// <summary>
        /// Set once, when the class is first used, and not updated by any method here.
        /// </summary>
        public static DateTime LastCheckedTime = DateTime.Now;
        public static string HardwareId = "";
        public static string LicenseCode = "";
        public static string LicenseEmail = "";
        public static string UserLicenseId = "";
        public static int RecordedItemCount = 0;

        // License Key Match Validation
        public static List<LicenseData> LicenseRecords = new List<LicenseData>();

        #endregion

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args) {
            // SetCompatibleTextRenderingDefault must run before the first window is created, so
            // both calls come before the splash and the main form.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            LicenseManager.Validate(typeof(LicenseProviderTypes.License1));

            //Show the Splash
            SplashScreenManager.ShowImage(Resources.batch_rename_banner, false, true);

            // test file open association
            if (args.Length > 0) {
                string filePath = args[0];
                if (File.Exists(filePath)) {
                    // Compares the last four characters upper-cased, so "C:\x\list.brp" and
                    // "LIST.BRP" both match, and the path is kept for the main form to open.
                    if (filePath.Substring(filePath.Length - 4, 4).ToUpper() == ".BRP") {
                        StartupFilePath = filePath;
                    }
                }
            }

            Application.Run(new frmMain());
        }

        /// <summary>
        /// Returns false for an empty name or one containing any of - / \ | _ &lt; &gt; *, and true
        /// otherwise.
        /// </summary>
        public static bool IsSafeInput(string proposedProfileName) {
            // allowed characters
            bool isValid = true;
            if (proposedProfileName.Length == 0) {
                isValid = false;
            } else if (proposedProfileName.Contains("-") || proposedProfileName.Contains("/") || proposedProfileName.Contains(@"\") || proposedProfileName.Contains(@"|") || proposedProfileName.Contains("_")
                || proposedProfileName.Contains("<") || proposedProfileName.Contains(">") || proposedProfileName.Contains(@"\") || proposedProfileName.Contains("*")) {
                isValid = false;
            }

            return isValid;

        }


        /// <summary>
        /// Writes each character's code multiplied by three in decimal, with no separator; for
        /// example 'A' (65) becomes "195" and "AB" becomes "195198".
        /// </summary>
        public static string EncodeString(string input) {
            string output = "";
            int j = 0;
            for (int i = 0; i < input.Length; i++) {
                j = Char.Parse(input.Substring(i, 1));
                j = j * 3;
                string tmpchar = j.ToString();
                output = output + tmpchar;
            }
            return output;
        }

        /// <summary>
        /// Reads fixed three-digit groups and divides each by three, so "195198" gives 65 and 66,
        /// "AB"; a final group shorter than three digits is skipped.
        /// </summary>
        public static string DecodeString(string input) {
            string output = "";

            for (int i = 0; i < input.Length; i = i + 3) {
                if (i + 2 < input.Length) {
                    int tmpchar = int.Parse(input.Substring(i, 3)) / 3;
                    output = output + Convert.ToChar(tmpchar).ToString();
                }
            }
            return output;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void LoadLicense() {
            // test for licensekey file
            string fPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            // Adds a trailing backslash so the key file names below can be appended directly to
            // the folder path.
            if (fPath.Substring(fPath.Length - 1) != @"\") {
                fPath = fPath + @"\";
            }

            string databaseKeyHashedFile = fPath + DatabaseKeyFilename.hashedFile;
            string databaseFilename = fPath + "materials.keyfile1.dsitfff";

            if (System.IO.File.Exists(databaseKeyHashedFile)) {
                IsLicenseFileFound = true;
                LicenseService.GuidClipper.LoadLicenseFromFile(databaseKeyHashedFile);
                IsLicensed = LicenseService.GuidClipper.License_HasLicense();

                if (IsLicensed) {
                    HardwareId = LicenseService.GuidClipper.License_HardwareID;
                    // A key whose stored hardware id differs from the one computed for this
                    // machine does not count as licensed, but the block-list check still runs.
                    if (HardwareId != LicenseService.GuidClipper.GetHardwareId(true, true, false, false)) {
                        IsLicensed = false;
                    }
                    CheckForLicenseKeyBlock();
                }
            }

            // The XML key file is only read when the hashed file is missing or left the program
            // unlicensed.
            if (!IsLicensed && System.IO.File.Exists(databaseFilename)) {
                IsLicenseFileFound = false;

                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched.
                xmlDoc.XmlResolver = null;
                try {
                    xmlDoc.Load(databaseFilename);
                    foreach (XmlNode node in xmlDoc.SelectNodes("XMLSettings/item")) {
                        string nodeName = node["key"].InnerText;
                        string nodeValue = node["value"].InnerText;
                        if (nodeName == "CAOKTFAKNYWP")
                        {
                            LicenseKey = DecodeString(nodeValue);
                        }
                        if (nodeName == "JHGGFHJKM")
                        {
                            string decryptLicenseKey = DecodeString(nodeValue);
                            // Characters 4, 12 and 19 of the decoded value form the
                            // three-character LicenseCode, and the rest joined in order form
                            // HardwareId; for a 24-character value that is 3 code characters and
                            // 4+7+6+4 = 21 hardware id characters.
                            LicenseCode = decryptLicenseKey.Substring(4, 1) + decryptLicenseKey.Substring(12, 1) + decryptLicenseKey.Substring(19, 1);
                            HardwareId = decryptLicenseKey.Substring(0, 4) + decryptLicenseKey.Substring(5, 7) + decryptLicenseKey.Substring(13, 6) + decryptLicenseKey.Substring(20);
                        }
                    }

                } catch { }

            }


        }

        // removes license keyfiles
        public static void DeleteLicense() {
            // test for licensekey file
            string fPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            if (fPath.Substring(fPath.Length - 1) != @"\") {
                fPath = fPath + @"\";
            }
            // Only the XML key file is removed here; fields are cleared only when that file
            // existed.
            fPath = fPath + "materials.keyfile1.dsitfff";
            if (System.IO.File.Exists(fPath)) {
                File.Delete(fPath);
                IsLicensed = false;
                LicenseKey = "";
                LicenseCode = "";
                HardwareId = "";
            }
        }

        /// <summary>
        /// Reads the email and id pairs from the loaded license information, then compares the pair
        /// against every entry in LicenseRecords; a match marks the program unlicensed, replaces
        /// HardwareId with a marker text and passes false to GuidClipper. With an empty
        /// LicenseRecords nothing is blocked.
        /// </summary>
        private static void CheckForLicenseKeyBlock() {

            // extract license id
            if (LicenseService.GuidClipper.License_HasLicense()) {
                SortedList ht = LicenseService.GuidClipper.License_GetLicInfo();
                for (int i = 0; i < ht.Count; i++) {

                    string htKey = ht.GetKey(i).ToString();
                    string htPlace = ht.GetByIndex(i).ToString();
                    if (htKey == "CAOKTFAKNYWP")
                    {
                          LicenseEmail = htPlace;
                    }
                    if (htKey == "JHGGFHJKM")
                    {
                        UserLicenseId = htPlace;
                    }
                }
                // check against table of restricted license keys
                for (int i = 0; i < LicenseRecords.Count; i++) {
                    if ((LicenseRecords[i].email == LicenseEmail) && (LicenseRecords[i].license_id == UserLicenseId)) {
                        IsLicensed = false;
                        HardwareId = "[LKEY_ACCOUNT_INACTIVE]";
                        LicenseService.GuidClipper.License_SetLicenseFromUI(false);
                    }
                }
            }

        }



    }
}
