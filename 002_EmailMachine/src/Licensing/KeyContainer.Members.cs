using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;

namespace Licensing
{
    // A licence is the text kept in a file: Base64 of UTF-8 fields separated by
    // StringChecks.Separator: permission flags, expiry date (ticks), machine id, maximum uses,
    // maximum days, maximum minutes, maximum instances, timeout minutes, maximum runtime
    // minutes, and last the signature (Base64) of the first nine as RecordWriter writes them.
    internal partial class KeyContainer : IDisposable
    {
        internal const int LicenseFieldCount = 9;
        private const int MonitorInterval = 60000;

        internal readonly string ContainerName;
        private readonly string fileName;

        // The product's public key, which signs every licence, and its public key token are not
        // in these files: no licence verifies.
        private readonly byte[] KeyBlob = null;
        private readonly byte[] trustedPublicKeyToken = new byte[0];

        internal byte[] Payload;
        internal byte[] Signature;
        internal string CachedResult;
        internal PermissionFlags StateFlags;
        private bool isInitialized;
        private ValueFlags currentState;
        internal ErrorStore ErrorStore = new ErrorStore();
        internal LicenseInfo LicenseInfo;
        internal StatusReporter StatusReporter;

        private bool hashMachineName = true;
        private string machineId;
        internal DateTime expirationDate;
        private DateTime lastRunTime;
        private int maxUsageCount;
        private int maxDays;
        private int maxMinutes;
        private uint maxInstances;
        private int timeoutMinutes;
        private int maxRuntimeMinutes;

        private bool monitorEnabled = true;
        private int workerInterval = 60000;
        private Thread monitorThread;
        private Thread workerThread;
        private ManualResetEvent monitorStopEvent;
        private ManualResetEvent workerStopEvent;
        private NamedSemaphore instanceLock;
        private IntervalTimer expiryTimer;
        private IntervalTimer runtimeTimer;
        private RetryPolicy retryPolicy = RetryPolicy.None;
        private string allowedHostPatterns = string.Empty;
        private Assembly callerAssembly;
        private AssemblyName referenceAssemblyName = null;
        private ConnectionFlags matchFlags = ConnectionFlags.None;

        public event EventHandler Expired;

        internal KeyContainer(string containerName, string fileName, string usageFileName)
        {
            ContainerName = containerName;
            this.fileName = fileName;
            LicenseInfo = new LicenseInfo(usageFileName);
            StatusReporter = new StatusReporter(LicenseInfo);
        }

        // False with no licence file; false and Bit1 for one that does not load or verify.
        private bool LoadLicense()
        {
            isInitialized = false;
            if (!File.Exists(fileName))
            {
                return false;
            }
            try
            {
                string key = File.ReadAllText(fileName).Trim();
                string[] fields = Encoding.UTF8.GetString(Convert.FromBase64String(key)).Split(new string[] { StringChecks.Separator }, StringSplitOptions.None);
                if (fields.Length != LicenseFieldCount + 1)
                {
                    throw new FormatException();
                }
                RecordWriter writer = new RecordWriter();
                for (int i = 0; i < LicenseFieldCount; i++)
                {
                    writer.WriteText(fields[i]);
                }
                Payload = writer.GetBytes();
                Signature = Convert.FromBase64String(fields[LicenseFieldCount]);
                if (Verify())
                {
                    StateFlags = (PermissionFlags)uint.Parse(fields[0]);
                    expirationDate = new DateTime(long.Parse(fields[1]));
                    machineId = fields[2];
                    maxUsageCount = int.Parse(fields[3]);
                    maxDays = int.Parse(fields[4]);
                    maxMinutes = int.Parse(fields[5]);
                    maxInstances = uint.Parse(fields[6]);
                    timeoutMinutes = int.Parse(fields[7]);
                    maxRuntimeMinutes = int.Parse(fields[8]);
                    CachedResult = key;
                    lastRunTime = LicenseInfo.LastRun;
                    isInitialized = true;
                    return true;
                }
            }
            catch (Exception ex)
            {
                ErrorStore[ValueFlags.Bit1] = ex;
            }
            currentState |= ValueFlags.Bit1;
            return false;
        }

        private void CheckState()
        {
            if (currentState == ValueFlags.Bit0)
            {
                throw new ObjectDisposedException(ContainerName);
            }
        }

        private void EnsureLoaded()
        {
            CheckState();
            if (!isInitialized)
            {
                LoadLicense();
            }
        }

        private byte[] CreateTokenBuffer()
        {
            byte[] buffer = new byte[12];
            BitConverter.GetBytes(expirationDate.Ticks).CopyTo(buffer, 4);
            return buffer;
        }

        private bool VerifyMachine()
        {
            return !StringChecks.IsNullOrEmpty(machineId) && machineId == ComputeMachineId();
        }

        private bool IsRestricted()
        {
            return IsTrial;
        }

        private bool CheckIntegrity()
        {
            return Verify();
        }

        // Bit6 when the licence file was removed or replaced since it was loaded.
        private void RefreshState()
        {
            try
            {
                if (!File.Exists(fileName) || File.ReadAllText(fileName).Trim() != CachedResult)
                {
                    currentState |= ValueFlags.Bit6;
                }
            }
            catch (Exception ex)
            {
                ErrorStore[ValueFlags.Bit6] = ex;
                currentState |= ValueFlags.Bit6;
            }
        }

        private bool IsMonitorRunning()
        {
            return monitorThread != null && monitorThread.IsAlive;
        }

        private void MonitorLoop()
        {
            Thread.CurrentThread.IsBackground = true;
            while (!monitorStopEvent.WaitOne(MonitorInterval))
            {
                RefreshState();
                if ((currentState & ValueFlags.Bit6) != 0)
                {
                    if (Expired != null)
                    {
                        Expired.Invoke(this, EventArgs.Empty);
                    }
                    return;
                }
            }
        }

        private void WorkerLoop()
        {
            Thread.CurrentThread.IsBackground = true;
            while (!workerStopEvent.WaitOne(workerInterval))
            {
                StatusReporter.Update();
            }
        }

        internal void OnRuntimeTick(object sender, EventArgs e)
        {
            LicenseInfo.AddRuntimeMinutes(5);
            if (LicenseInfo.RuntimeMinutes >= maxRuntimeMinutes)
            {
                StopRuntimeTimer();
                currentState |= ValueFlags.Bit14;
                if (Expired != null)
                {
                    Expired.Invoke(this, EventArgs.Empty);
                }
            }
        }

        private void StopExpiryTimer()
        {
            if (expiryTimer != null)
            {
                expiryTimer.Dispose();
                expiryTimer = null;
            }
        }

        private void StopRuntimeTimer()
        {
            if (runtimeTimer != null)
            {
                runtimeTimer.Dispose();
                runtimeTimer = null;
            }
        }

        private void ReleaseInstance(bool release)
        {
            if (instanceLock != null)
            {
                if (release)
                {
                    instanceLock.Release();
                }
                instanceLock.Close();
                instanceLock = null;
            }
        }

        // Drops the timers and instance slot of an earlier evaluation before new ones are made.
        private void ProcessCleanup()
        {
            StopExpiryTimer();
            StopRuntimeTimer();
            ReleaseInstance(true);
        }

        private void ReleaseStore(bool wait)
        {
            if (monitorStopEvent != null)
            {
                monitorStopEvent.Set();
            }
            if (workerStopEvent != null)
            {
                workerStopEvent.Set();
            }
            if (wait && monitorThread != null && monitorThread != Thread.CurrentThread)
            {
                monitorThread.Join();
            }
            if (wait && workerThread != null && workerThread != Thread.CurrentThread)
            {
                workerThread.Join();
            }
            monitorThread = null;
            workerThread = null;
        }

        private void ClearKeyData()
        {
            Payload = null;
            Signature = null;
            CachedResult = null;
        }

        private void ReleaseKeyHandle()
        {
            StopExpiryTimer();
            StopRuntimeTimer();
        }

        private void ResetStateFlags()
        {
            StateFlags = 0;
            isInitialized = false;
        }

        private void ReleaseContainer(bool release)
        {
            ReleaseInstance(release);
        }

        private void FreeProvider()
        {
            currentState = ValueFlags.Bit0;
        }
    }
}
