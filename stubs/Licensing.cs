// Stand-in for the licensing library (LicenseService.KeyGenerator, LicenseService.GuidClipper)
// and for the component licence provider LicenseProviderTypes.License1.
// It never grants a licence. The machine code is computed from this machine, and the trial
// counts days from a first-run record that the stand-in writes on first use.
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace LicenseService
{
    public static class KeyGenerator
    {
        public const int TrialDays = 15;

        // Where the first-run record lives; a test may point it elsewhere.
        public static string FirstRunFile = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BatchRenamePro", "firstrun.txt");

        public static string GetMachineCode(bool useCpu, bool useBoard, bool useDisk, bool useMac)
        {
            string source = Environment.MachineName + "|" + Environment.ProcessorCount + "|" + Environment.OSVersion.Platform;
            if (useCpu && File.Exists("/etc/machine-id")) source += "|" + File.ReadAllText("/etc/machine-id").Trim();
            if (useBoard) source += "|" + Environment.Is64BitOperatingSystem;
            if (useDisk) source += "|" + Environment.SystemDirectory;
            if (useMac) source += "|" + Environment.UserDomainName;
            using (var sha = SHA1.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(source));
                var code = new StringBuilder();
                for (int i = 0; i < 10; i++)
                {
                    if (i > 0 && i % 2 == 0) code.Append('-');
                    code.Append(hash[i].ToString("X2"));
                }
                return code.ToString();
            }
        }

        public static string Generate(bool useCpu, bool useBoard, bool useDisk, bool useMac)
        {
            return GetMachineCode(useCpu, useBoard, useDisk, useMac);
        }

        public static int GetTrialDays()
        {
            return TrialDays;
        }

        // The day of the first run counts as the first day used.
        public static int GetDaysUsed()
        {
            return (int)(DateTime.Today - FirstRun().Date).TotalDays + 1;
        }

        // The registration state is only ever "unregistered": the first-run record is kept.
        public static void UpdateRegistration(bool registered)
        {
            FirstRun();
        }

        private static DateTime FirstRun()
        {
            if (File.Exists(FirstRunFile) && DateTime.TryParse(File.ReadAllText(FirstRunFile).Trim(),
                CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime first))
            {
                return first;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(FirstRunFile));
            File.WriteAllText(FirstRunFile, DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            return DateTime.Today;
        }
    }

    public static class GuidClipper
    {
        public static string License_HardwareID = "";

        private static SortedList licenseInfo = new SortedList();

        // Reads a licence file. No file is ever accepted, so nothing is taken from it.
        public static void LoadLicenseFromFile(string path)
        {
            License_HardwareID = "";
            licenseInfo = new SortedList();
        }

        public static bool License_HasLicense()
        {
            return false;
        }

        public static string GetHardwareId(bool useCpu, bool useBoard, bool useDisk, bool useMac)
        {
            return KeyGenerator.GetMachineCode(useCpu, useBoard, useDisk, useMac);
        }

        public static SortedList License_GetLicInfo()
        {
            return licenseInfo;
        }

        public static void License_SetLicenseFromUI(bool licensed)
        {
        }
    }
}

namespace LicenseProviderTypes
{
    // The component licence the program validates at start: it stands for the evaluation
    // runtime licence, so the program starts and the trial check in the main window decides.
    public class License1 : LicenseProvider
    {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            return new EvaluationLicense(type.FullName);
        }

        private class EvaluationLicense : License
        {
            private readonly string key;
            public EvaluationLicense(string key) { this.key = key; }
            public override string LicenseKey => key;
            public override void Dispose() { }
        }
    }
}
