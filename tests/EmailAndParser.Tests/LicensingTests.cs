using System;
using System.IO;
using EmailMachine;
using Licensing;
using Xunit;

namespace EmailAndParser.Tests
{
    public class LicensingTests
    {
        readonly string folder = TestSupport.NewDataFolder();

        void WriteTrialStart(DateTime start)
        {
            File.WriteAllLines(Path.Combine(folder, "trial.dat"), new[] { start.Ticks.ToString(), start.Ticks.ToString(), "1", "0" });
        }

        [Fact]
        public void FreshDataFolderStartsA30DayTrial()
        {
            Assert.Equal(State.LicenseStatusEnum.DemoMode, State.GetLicenseStatus());
            Assert.Equal(30, State.GetDaysLeft());
            Assert.True(File.Exists(Path.Combine(folder, "trial.dat")));
        }

        [Fact]
        public void TrialOlderThan30DaysIsABadLicence()
        {
            WriteTrialStart(DateTime.Now.AddDays(-31));
            Assert.Equal(State.LicenseStatusEnum.BadLicenseScenario, State.GetLicenseStatus());
            Assert.Equal(0, State.GetDaysLeft());
        }

        [Fact]
        public void ClockSetBackBeforeTheTrialStartOrTheLastRunIsABadLicence()
        {
            WriteTrialStart(DateTime.Now.AddDays(400));
            Assert.Equal(State.LicenseStatusEnum.BadLicenseScenario, State.GetLicenseStatus());

            DateTime start = DateTime.Now.AddDays(-10);
            File.WriteAllLines(Path.Combine(folder, "trial.dat"), new[] { start.Ticks.ToString(), DateTime.Now.AddDays(2).Ticks.ToString(), "1", "0" });
            Assert.Equal(State.LicenseStatusEnum.BadLicenseScenario, State.GetLicenseStatus());
            Assert.Equal(0, State.GetDaysLeft());
        }

        [Fact]
        public void TypedKeyIsStoredAndRefused()
        {
            WriteTrialStart(DateTime.Now.AddDays(-10.5));
            string key = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("0\n0\n\n0\n0\n0\n0\n0\n0\nAAEC"));

            Assert.False(State.RegisterLicenseKey(key));

            Assert.Equal(key, File.ReadAllText(Path.Combine(folder, "license.new")));
            Assert.False(File.Exists(Path.Combine(folder, "license.key")));
            Assert.Equal(State.LicenseStatusEnum.DemoMode, State.GetLicenseStatus());
            Assert.Equal(20, State.GetDaysLeft());
        }

        [Fact]
        public void KeyContainerWithoutLicenceFileReportsNoLicence()
        {
            using (KeyContainer container = new KeyContainer("EmailAndParser", Path.Combine(folder, "none.key"), Path.Combine(folder, "trial.dat")))
            {
                Assert.Equal(ValueFlags.Bit2, container.EvaluateLicenseState());
                string id = container.ComputeMachineId();
                Assert.NotEmpty(id);
                Assert.Equal(id, container.ComputeMachineId());
            }
        }

        [Fact]
        public void LicenceFileThatDoesNotVerifyEndsTheTrial()
        {
            File.WriteAllText(Path.Combine(folder, "license.key"), "not a licence");
            Assert.Equal(State.LicenseStatusEnum.BadLicenseScenario, State.GetLicenseStatus());
            Assert.Equal(0, State.GetDaysLeft());
        }

        [Fact]
        public void UnreadableTrialFileDoesNotStartANewTrial()
        {
            File.WriteAllText(Path.Combine(folder, "trial.dat"), "garbage");
            Assert.Equal(State.LicenseStatusEnum.BadLicenseScenario, State.GetLicenseStatus());
        }
    }
}
