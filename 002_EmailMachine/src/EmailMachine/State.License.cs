using System;
using System.IO;
using Licensing;

namespace EmailMachine
{
    // The licence status, from a KeyContainer over the licence file of the data folder. Without
    // a licence the program runs as a trial of TrialDays days from its first use (kept in the
    // data folder), then stops (BadLicenseScenario). A licence file that does not verify is
    // BadLicenseScenario too.
    public static partial class State
    {
        public enum LicenseStatusEnum { DemoMode, BadLicenseScenario, Licensed }

        public const int TrialDays = 30;
        private const string LicenseContainerName = "EmailAndParser";
        private static readonly object license_lock = new object();
        private static KeyContainer license_container;

        private static string LicenseFile { get { return Path.Combine(data_folder, "license.key"); } }
        private static string UsageFile { get { return Path.Combine(data_folder, "trial.dat"); } }

        public static LicenseStatusEnum GetLicenseStatus()
        {
            int days_left;
            return EvaluateLicense(out days_left);
        }

        public static int GetDaysLeft()
        {
            int days_left;
            EvaluateLicense(out days_left);
            return days_left;
        }

        private static LicenseStatusEnum EvaluateLicense(out int days_left)
        {
            lock (license_lock)
            {
                // The container stays alive (its timers and threads watch the licence) until the next evaluation.
                if (license_container != null)
                {
                    license_container.Dispose();
                }
                license_container = new KeyContainer(LicenseContainerName, LicenseFile, UsageFile);
                ValueFlags state = license_container.EvaluateLicenseState();
                days_left = 0;
                if (state == ValueFlags.Bit2)
                {
                    LicenseInfo trial = license_container.LicenseInfo;
                    trial.Update();
                    if (trial.HasError)
                    {
                        return LicenseStatusEnum.BadLicenseScenario;
                    }
                    days_left = Math.Max(0, Math.Min(TrialDays, TrialDays - trial.DaysUsed));
                    return days_left > 0 ? LicenseStatusEnum.DemoMode : LicenseStatusEnum.BadLicenseScenario;
                }
                if (state == ValueFlags.None)
                {
                    return LicenseStatusEnum.Licensed;
                }
                if (state == ValueFlags.Bit18)
                {
                    days_left = Math.Max(0, (license_container.expirationDate - DateTime.Now).Days);
                    return LicenseStatusEnum.DemoMode;
                }
                return LicenseStatusEnum.BadLicenseScenario;
            }
        }

        // Stores the typed key in the data folder and evaluates it; only a key that verifies
        // becomes the licence. Returns whether it was accepted.
        public static bool RegisterLicenseKey(string key)
        {
            lock (license_lock)
            {
                Directory.CreateDirectory(data_folder);
                string candidate = Path.Combine(data_folder, "license.new");
                File.WriteAllText(candidate, key ?? string.Empty);
                using (KeyContainer container = new KeyContainer(LicenseContainerName, candidate, UsageFile))
                {
                    ValueFlags state = container.EvaluateLicenseState();
                    if (state != ValueFlags.None && state != ValueFlags.Bit18)
                    {
                        return false;
                    }
                }
                File.Copy(candidate, LicenseFile, true);
            }
            GetLicenseStatus();
            return true;
        }
    }
}
