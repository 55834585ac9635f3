using System;
using System.Collections;
using System.IO;

namespace Licensing
{
    // Usage kept in a file of the data folder, one value a line: first use (ticks), last run
    // (ticks), number of uses, minutes run. The first use starts the trial. A file that cannot be
    // read, or that holds a time later than now, sets HasError (it is not started again).
    internal class LicenseInfo
    {
        private readonly string path;
        internal bool HasError;
        internal DateTime FirstUse;
        internal DateTime LastRun;
        internal int UsageCount;
        internal int RuntimeMinutes;
        internal int DaysUsed;
        internal int MinutesUsed;

        internal LicenseInfo(string path)
        {
            this.path = path;
            Load();
        }

        private void Load()
        {
            FirstUse = LastRun = DateTime.MinValue;
            try
            {
                if (File.Exists(path))
                {
                    string[] lines = File.ReadAllLines(path);
                    FirstUse = new DateTime(long.Parse(lines[0]));
                    LastRun = new DateTime(long.Parse(lines[1]));
                    UsageCount = int.Parse(lines[2]);
                    RuntimeMinutes = int.Parse(lines[3]);
                }
            }
            catch
            {
                HasError = true;
            }
        }

        // Counts one use and works out the days and minutes since the first.
        internal void Update()
        {
            if (HasError)
            {
                return;
            }
            DateTime now = DateTime.Now;
            // A first use or a last run later than now (a few minutes allowed): the clock was set back.
            if (FirstUse > now.AddMinutes(5) || LastRun > now.AddMinutes(5))
            {
                HasError = true;
                return;
            }
            if (FirstUse == DateTime.MinValue)
            {
                FirstUse = now;
            }
            UsageCount++;
            LastRun = now;
            DaysUsed = (int)(now - FirstUse).TotalDays;
            MinutesUsed = (int)(now - FirstUse).TotalMinutes;
            Save();
        }

        internal void AddRuntimeMinutes(int minutes)
        {
            RuntimeMinutes += minutes;
            Save();
        }

        internal void Save()
        {
            if (HasError || FirstUse == DateTime.MinValue)
            {
                return;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, new string[] { FirstUse.Ticks.ToString(), LastRun.Ticks.ToString(), UsageCount.ToString(), RuntimeMinutes.ToString() });
        }
    }

    // The exception behind each failed check of the last evaluation.
    internal class ErrorStore
    {
        private readonly Hashtable errors = new Hashtable();

        internal Exception this[ValueFlags check]
        {
            get { return (Exception)errors[check]; }
            set { errors[check] = value; }
        }

        internal void Clear()
        {
            errors.Clear();
        }
    }

    // Records the time of each evaluation, so that a clock set back is seen next time.
    internal class StatusReporter
    {
        private readonly LicenseInfo info;

        internal StatusReporter(LicenseInfo info)
        {
            this.info = info;
        }

        internal void Update()
        {
            if (DateTime.Now > info.LastRun)
            {
                info.LastRun = DateTime.Now;
            }
            info.Save();
        }
    }
}
