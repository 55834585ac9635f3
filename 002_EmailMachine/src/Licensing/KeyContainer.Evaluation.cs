/*
 * Evaluates the license held by KeyContainer into a ValueFlags set in which each set bit marks one
 * failed or triggered check. EvaluateLicenseState clears ErrorStore, loads the license, then runs
 * each check whose bit is set in StateFlags, ORing a bit into currentState on failure and storing
 * any caught exception in ErrorStore under that same bit. Some checks start monitor or worker
 * threads or expiry and runtime timers, whose callbacks, such as OnTick, later OR further bits
 * into the same field. The assembly checks share callerAssembly, which FindCallerAssembly fills
 * once by walking the call stack past excluded assembly names.
 */
namespace Licensing
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;

    internal partial class KeyContainer
    {
        #region Methods

        /// <summary>
        /// Returns the UTF-8 bytes of the machine name. If reading the name throws, the empty
        /// string is used instead, which gives an empty array before any hashing. When
        /// hashMachineName is set, the bytes are replaced by CryptoHelper.ComputeHash's result for
        /// them. The method is virtual, so a subclass can supply other identity bytes to
        /// ComputeMachineId.
        /// </summary>
        public virtual byte[] GetMachineNameBytes()
        {
            string machineName = string.Empty;
            try
            {
                machineName = Environment.MachineName;
            }
            catch
            {
            }

            byte[] bytes = Encoding.UTF8.GetBytes(machineName);
            if (hashMachineName)
            {
                bytes = CryptoHelper.ComputeHash(bytes, 32771u);
            }

            return bytes;
        }

        /// <summary>
        /// Base64-encodes GetMachineNameBytes, or returns the empty string when those bytes are
        /// null or empty. For example, bytes 0x41 0x42 give "QUI=", while an unhashed empty machine
        /// name gives "" and not a Base64 value.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        public string ComputeMachineId()
        {
            string machineId = string.Empty;
            byte[] bytes = GetMachineNameBytes();
            if (StringChecks.IsNullOrEmpty(bytes))
            {
                return machineId;
            }

            machineId = Convert.ToBase64String(bytes);
            return machineId;
        }

        /// <summary>
        /// Virtual hook that returns true here. A subclass can return false so EvaluateLicenseState
        /// never starts the worker thread.
        /// </summary>
        internal virtual bool CanStartWorker()
        {
            return true;
        }

        /// <summary>
        /// Virtual hook that returns true here. A subclass can return false so EvaluateLicenseState
        /// never starts the monitor thread.
        /// </summary>
        internal virtual bool CanStartMonitor()
        {
            return true;
        }

        /// <summary>
        /// Returns the accumulated currentState. Bits are only ever ORed in, so every enabled check
        /// runs even after an earlier one has failed. An exception escaping the checks is handled
        /// by the outer catch, which replaces the whole state rather than adding to it.
        /// </summary>
        internal ValueFlags EvaluateLicenseState()
        {
            try
            {
                ErrorStore.Clear();
                // Resets the state so bits from an earlier call do not carry over. Thread and
                // timer callbacks also OR into this same field.
                currentState = ValueFlags.None;
                // A load failure returns Bit2 at once, so no other check runs and
                // StatusReporter.Update is skipped.
                if (!LoadLicense())
                {
                    currentState |= ValueFlags.Bit2;
                    return currentState;
                }

                if ((StateFlags & PermissionFlags.Flag256) != 0)
                {
                    // When the monitor may start, is enabled and is not yet running, only the
                    // monitor is started. RefreshState and the worker are skipped on this path.
                    if (CanStartMonitor() && monitorEnabled && !IsMonitorRunning())
                    {
                        monitorStopEvent = new ManualResetEvent(false);
                        monitorThread = new Thread(new ThreadStart(MonitorLoop));
                        monitorThread.Start();
                    }
                    else
                    {
                        RefreshState();
                        // The worker and monitor are started only if RefreshState has not set
                        // Bit6. The worker also needs ExecuteAccess and a positive workerInterval.
                        if ((currentState & ValueFlags.Bit6) == 0)
                        {
                            if (CanStartWorker() && ExecuteAccess && workerInterval > 0)
                            {
                                workerStopEvent = new ManualResetEvent(false);
                                workerThread = new Thread(new ThreadStart(WorkerLoop));
                                workerThread.Start();
                            }

                            if (CanStartMonitor())
                            {
                                // This is the same test as the first monitor branch, re-evaluated
                                // after RefreshState and the worker start.
                                if (monitorEnabled && !IsMonitorRunning())
                                {
                                    monitorStopEvent = new ManualResetEvent(false);
                                    monitorThread = new Thread(new ThreadStart(MonitorLoop));
                                    monitorThread.Start();
                                }
                            }
                        }
                    }
                }

                // This check is not gated by StateFlags, so it runs on every call that gets past
                // LoadLicense.
                if (IsRestricted())
                {
                    currentState |= ValueFlags.Bit18;
                }

                if ((StateFlags & PermissionFlags.Flag131072) != 0)
                {
                    ProcessCleanup();
                }

                if ((StateFlags & PermissionFlags.Flag64) != 0)
                {
                    if (!VerifyMachine())
                    {
                        currentState |= ValueFlags.Bit3;
                    }
                }

                if ((StateFlags & PermissionFlags.Flag32) != 0)
                {
                    // Compares the expiration date against local time and fails only when now is
                    // strictly later than expirationDate.
                    if (DateTime.Now > expirationDate)
                    {
                        currentState |= ValueFlags.Bit4;
                    }
                }

                if ((StateFlags & PermissionFlags.Flags2And4) != 0)
                {
                    // Design-time use needs Flag2 and runtime use needs Flag4. Only the current
                    // LicenseManager.UsageMode is tested, and either missing permission sets Bit5.
                    if (LicenseManager.UsageMode == LicenseUsageMode.Designtime && (StateFlags & PermissionFlags.Flag2) == 0)
                    {
                        currentState |= ValueFlags.Bit5;
                    }

                    if (LicenseManager.UsageMode == LicenseUsageMode.Runtime && (StateFlags & PermissionFlags.Flag4) == 0)
                    {
                        currentState |= ValueFlags.Bit5;
                    }
                }

                if ((StateFlags & PermissionFlags.CombinedMaskA) != 0)
                {
                    // When LicenseInfo reports an error, Bit10 is set and Update and all three
                    // usage limits are skipped.
                    if (LicenseInfo.HasError)
                    {
                        currentState |= ValueFlags.Bit10;
                    }
                    else
                    {
                        LicenseInfo.Update();
                        if ((StateFlags & PermissionFlags.Flag512) != 0)
                        {
                            // The comparison is strict, so a count equal to maxUsageCount still
                            // passes. The day and minute limits below behave the same way.
                            if (LicenseInfo.UsageCount > maxUsageCount)
                            {
                                currentState |= ValueFlags.Bit7;
                            }
                        }

                        if ((StateFlags & PermissionFlags.Flag1024) != 0)
                        {
                            if (LicenseInfo.DaysUsed > maxDays)
                            {
                                currentState |= ValueFlags.Bit8;
                            }
                        }

                        if ((StateFlags & PermissionFlags.Flag2048) != 0)
                        {
                            if (LicenseInfo.MinutesUsed > maxMinutes)
                            {
                                currentState |= ValueFlags.Bit9;
                            }
                        }
                    }
                }

                if ((StateFlags & PermissionFlags.Flag8192) != 0)
                {
                    try
                    {
                        // The semaphore name is a string-table prefix joined to ContainerName, so
                        // containers with the same name share one count of maxInstances slots.
                        // When WaitOne(0, true) returns false, the instance is released and Bit12
                        // is set.
                        instanceLock = new NamedSemaphore((int)maxInstances, (int)maxInstances, StringTable.GetString(13559) + ContainerName);
                        if (!instanceLock.WaitOne(0, true))
                        {
                            ReleaseInstance(false);
                            currentState |= ValueFlags.Bit12;
                        }
                    }
                    catch (Exception ex)
                    {
                        ReleaseInstance(false);
                        ErrorStore[ValueFlags.Bit12] = ex;
                        currentState |= ValueFlags.Bit12;
                    }
                }

                if ((StateFlags & PermissionFlags.Flag16384) != 0)
                {
                    try
                    {
                        // The timeout is converted from minutes to milliseconds for the timer, so
                        // 30 minutes gives 1,800,000. OnTick handles the tick.
                        expiryTimer = new IntervalTimer((uint)(timeoutMinutes * 1000 * 60), 0u, new EventHandler(OnTick));
                    }
                    catch (Exception ex)
                    {
                        StopExpiryTimer();
                        ErrorStore[ValueFlags.Bit13] = ex;
                        currentState |= ValueFlags.Bit13;
                    }
                }

                if ((StateFlags & PermissionFlags.Flag32768) != 0)
                {
                    try
                    {
                        // Works out the minutes left from the runtime allowance. With a maximum of
                        // 60 and 57 used, remaining is 3, so the timer fires once after 3 minutes
                        // with a period of 0. With 20 remaining it fires every 5 minutes. At zero
                        // or below, Bit14 is set and no timer is created.
                        int remaining = maxRuntimeMinutes - LicenseInfo.RuntimeMinutes;
                        if (remaining <= 0)
                        {
                            currentState |= ValueFlags.Bit14;
                        }
                        else
                        {
                            int dueMinutes = 5;
                            int periodMinutes = 5;
                            if (remaining <= 5)
                            {
                                dueMinutes = remaining;
                                periodMinutes = 0;
                            }

                            runtimeTimer = new IntervalTimer((uint)(dueMinutes * 1000 * 60), (uint)(periodMinutes * 1000 * 60), new EventHandler(OnRuntimeTick));
                        }
                    }
                    catch (Exception ex)
                    {
                        StopRuntimeTimer();
                        ErrorStore[ValueFlags.Bit14] = ex;
                        currentState |= ValueFlags.Bit14;
                    }
                }

                // Fails when the calling assembly does not match referenceAssemblyName under
                // matchFlags. Missing data also counts as a mismatch.
                if ((StateFlags & PermissionFlags.Flag524288) != 0 && !MatchesReferenceAssembly())
                {
                    currentState |= ValueFlags.Bit16;
                }

                if ((StateFlags & PermissionFlags.Flag1048576) != 0)
                {
                    // Fails unless the calling assembly has a public key and its file passes
                    // strong-name verification.
                    if (!IsSignedByTrustedKey())
                    {
                        currentState |= ValueFlags.Bit17;
                    }
                }

                // Checks the assembly that contains KeyContainer, not the caller.
                if ((StateFlags & PermissionFlags.Flag268435456) != 0 && !IsOwnAssemblyIntact())
                {
                    currentState |= ValueFlags.Bit23;
                }

                if ((StateFlags & PermissionFlags.Flag2097152) != 0)
                {
                    // Sets Bit19 when the native debugger check reports that a debugger is
                    // present.
                    if (NativeMethods.IsDebuggerPresentNative())
                    {
                        currentState |= ValueFlags.Bit19;
                    }
                }

                if ((StateFlags & PermissionFlags.Flag4194304) != 0)
                {
                    if (!CheckHostRuntime())
                    {
                        currentState |= ValueFlags.Bit20;
                    }
                }

                if ((StateFlags & PermissionFlags.Flag16777216) != 0)
                {
                    // Detects the clock being earlier than lastRunTime by more than four hours.
                    // With a lastRunTime of 12:00 and now at 07:00, 08:00 is later than 07:00, so
                    // Bit21 is set. If now is 09:00, the check passes.
                    if (lastRunTime.AddHours(-4d).ToFileTime() > DateTime.Now.ToFileTime())
                    {
                        currentState |= ValueFlags.Bit21;
                    }
                }

                if ((StateFlags & PermissionFlags.Flag33554432) != 0 && !CheckIntegrity())
                {
                    currentState |= ValueFlags.Bit22;
                }

                if ((retryPolicy & RetryPolicy.Once) != 0)
                {
                    // Bit24 is set when CheckEnvironmentSafe returns true, and it also returns
                    // true when the native probe throws.
                    if (CheckEnvironmentSafe())
                    {
                        currentState |= ValueFlags.Bit24;
                    }
                }

                // Runs only when the license loaded and no exception escaped the checks above.
                StatusReporter.Update();
            }
            catch (Exception ex)
            {
                ErrorStore[ValueFlags.Bit11] = ex;
                // Assigns rather than ORs, so Bit11 alone is returned and all bits set before the
                // exception are lost.
                currentState = ValueFlags.Bit11;
            }

            return currentState;
        }

        /// <summary>
        /// Wraps CheckNativeFlag and maps any exception that reaches it to true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CheckEnvironmentSafe()
        {
            try
            {
                return CheckNativeFlag();
            }
            catch
            {
                return true;
            }
        }

        private bool CheckNativeFlag()
        {
            try
            {
                // Tests bit 0 of the value returned for argument 4096. A failure is recorded under
                // Bit24 and reported as true.
                return (NativeInterop.GetSystemFlags(4096) & 1) != 0;
            }
            catch (Exception ex)
            {
                ErrorStore[ValueFlags.Bit24] = ex;
                return true;
            }
        }

        /// <summary>
        /// Wraps ProbeHostRuntimeProperty and maps any escaping exception to false, which sets
        /// Bit20 in the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CheckHostRuntime()
        {
            try
            {
                return ProbeHostRuntimeProperty();
            }
            catch
            {
                return false;
            }
        }

        private bool ProbeHostRuntimeProperty()
        {
            try
            {
                // Walks a reflection chain: an assembly loaded by partial name, a static public
                // property of one of its types, then two public instance properties. A missing
                // assembly, type, property or null value along the way throws, which is recorded
                // under Bit20 and gives false.
                Assembly hostAssembly = Assembly.LoadWithPartialName(StringTable.GetString(13574));
                Type hostType = hostAssembly.GetType(StringTable.GetString(13595));
                PropertyInfo property = hostType.GetProperty(StringTable.GetString(13640), BindingFlags.Static | BindingFlags.Public);
                object host = property.GetValue(null, null);
                property = host.GetType().GetProperty(StringTable.GetString(13655), BindingFlags.Instance | BindingFlags.Public);
                object runtime = property.GetValue(host, null);
                property = runtime.GetType().GetProperty(StringTable.GetString(13670), BindingFlags.Instance | BindingFlags.Public);
                object value = property.GetValue(runtime, null);
                string text = value.ToString();
                // allowedHostPatterns holds wildcard patterns separated by '#'. Each pattern gets
                // a string-table suffix, is turned into a regex, and the first one that matches
                // the property text returns true. An empty allowedHostPatterns still yields one
                // pattern made of the suffix alone.
                string[] patterns = allowedHostPatterns.Split(new[] { '#' });
                foreach (string pattern in patterns)
                {
                    string expression = StringChecks.WildcardToRegex(pattern + StringTable.GetString(13677));
                    Regex regex = new Regex(expression);
                    if (regex.IsMatch(text))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorStore[ValueFlags.Bit20] = ex;
                return false;
            }

            return false;
        }

        /// <summary>
        /// Upper-cases the full assembly name and then tests it case-sensitively against ten
        /// string-table suffixes. A suffix therefore matches only where its own letters are upper
        /// case. FindCallerAssembly uses this test to skip frames.
        /// </summary>
        private bool IsExcludedAssemblyName(string assemblyName)
        {
            assemblyName = assemblyName.ToUpper();
            string[] excludedSuffixes = new string[10];
            excludedSuffixes[0] = StringTable.GetString(13680);
            excludedSuffixes[1] = StringTable.GetString(13713);
            excludedSuffixes[2] = StringTable.GetString(13746);
            excludedSuffixes[3] = StringTable.GetString(13779);
            excludedSuffixes[4] = StringTable.GetString(13812);
            excludedSuffixes[5] = StringTable.GetString(13845);
            excludedSuffixes[6] = StringTable.GetString(13878);
            excludedSuffixes[7] = StringTable.GetString(13911);
            excludedSuffixes[8] = StringTable.GetString(13944);
            excludedSuffixes[9] = StringTable.GetString(13977);
            for (int i = 0; i < excludedSuffixes.Length; i++)
            {
                if (assemblyName.EndsWith(excludedSuffixes[i]))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Runs only while callerAssembly is null, so the first assembly found stays cached for
        /// every later check. Frames are walked from the innermost outward, and frames without a
        /// method or declaring type are skipped. The first assembly whose full name is not excluded
        /// is kept. Exceptions are swallowed and leave the field null.
        /// </summary>
        private void FindCallerAssembly()
        {
            try
            {
                if (callerAssembly == null)
                {
                    StackTrace stackTrace = new StackTrace(false);
                    int index = 0;
                    while (index < stackTrace.FrameCount)
                    {
                        StackFrame frame = stackTrace.GetFrame(index);
                        MethodBase method = frame.GetMethod();
                        if (method != null)
                        {
                            Type declaringType = method.DeclaringType;
                            if (declaringType != null)
                            {
                                Assembly assembly = declaringType.Assembly;
                                if (!IsExcludedAssemblyName(assembly.GetName().FullName))
                                {
                                    callerAssembly = assembly;
                                    return;
                                }
                            }
                        }

                        index++;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns false when there is no reference name or no caller, and also after storing an
        /// exception under Bit16.
        /// </summary>
        internal virtual bool MatchesReferenceAssembly()
        {
            try
            {
                FindCallerAssembly();
                if (referenceAssemblyName == null || callerAssembly == null)
                {
                    return false;
                }

                AssemblyName callerName = callerAssembly.GetName();
                return MatchesAssemblyName(callerName);
            }
            catch (Exception ex)
            {
                ErrorStore[ValueFlags.Bit16] = ex;
            }

            return false;
        }

        /// <summary>
        /// Each set bit in matchFlags requires one part of the name to be equal: name, major,
        /// minor, build, revision or public key token. With no bits set, any name matches. With
        /// Flag1 and Flag2 set, a caller at 2.1 matches a reference at 2.5, because the minor part
        /// is not compared.
        /// </summary>
        internal bool MatchesAssemblyName(AssemblyName assemblyName)
        {
            if ((matchFlags & ConnectionFlags.Flag1) != 0)
            {
                if (assemblyName.Name != referenceAssemblyName.Name)
                {
                    return false;
                }
            }

            if ((matchFlags & ConnectionFlags.Flag2) != 0)
            {
                if (assemblyName.Version.Major != referenceAssemblyName.Version.Major)
                {
                    return false;
                }
            }

            if ((matchFlags & ConnectionFlags.Flag4) != 0)
            {
                if (assemblyName.Version.Minor != referenceAssemblyName.Version.Minor)
                {
                    return false;
                }
            }

            if ((matchFlags & ConnectionFlags.Flag8) != 0)
            {
                if (assemblyName.Version.Build != referenceAssemblyName.Version.Build)
                {
                    return false;
                }
            }

            if ((matchFlags & ConnectionFlags.Flag16) != 0)
            {
                if (assemblyName.Version.Revision != referenceAssemblyName.Version.Revision)
                {
                    return false;
                }
            }

            if ((matchFlags & ConnectionFlags.Flag64) != 0)
            {
                // Compares the first 8 bytes of the two public key tokens, which is the standard
                // length of a token.
                if (!StringChecks.BytesEqual(assemblyName.GetPublicKeyToken(), 0, referenceAssemblyName.GetPublicKeyToken(), 0, 8))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The caller must carry a non-empty public key, and then the file at its Location must
        /// pass native strong-name verification. Errors are stored under Bit17 and give false.
        /// </summary>
        internal virtual bool IsSignedByTrustedKey()
        {
            try
            {
                FindCallerAssembly();
                if (callerAssembly == null)
                {
                    return false;
                }

                byte[] publicKey = callerAssembly.GetName().GetPublicKey();
                if (StringChecks.IsNullOrEmpty(publicKey))
                {
                    return false;
                }

                string location = callerAssembly.Location;
                return VerifyStrongName(location);
            }
            catch (Exception ex)
            {
                ErrorStore[ValueFlags.Bit17] = ex;
            }

            return false;
        }

        /// <summary>
        /// Passes true as the force-verification argument. The native result is trusted only when
        /// the call reports that verification actually took place; otherwise the method returns
        /// false.
        /// </summary>
        internal static bool VerifyStrongName(string path)
        {
            bool wasVerified = false;
            bool result = NativeInterop.StrongNameSignatureVerificationEx(path, true, ref wasVerified);
            if (wasVerified)
            {
                return result;
            }

            return false;
        }

        /// <summary>
        /// An assembly whose simple name differs from the string-table name is accepted without
        /// checks. Otherwise its token must be non-empty, must equal trustedPublicKeyToken over
        /// that field's full length, and the file must pass strong-name verification.
        /// </summary>
        internal virtual bool IsOwnAssemblyIntact()
        {
            try
            {
                Assembly assembly = typeof(KeyContainer).Assembly;
                AssemblyName assemblyName = assembly.GetName();
                if (assemblyName.Name != StringTable.GetString(14010))
                {
                    return true;
                }

                byte[] token = assemblyName.GetPublicKeyToken();
                if (StringChecks.IsNullOrEmpty(token))
                {
                    return false;
                }

                if (!StringChecks.BytesEqual(token, 0, trustedPublicKeyToken, 0, trustedPublicKeyToken.Length))
                {
                    return false;
                }

                string location = assembly.Location;
                return VerifyStrongName(location);
            }
            catch (Exception ex)
            {
                ErrorStore[ValueFlags.Bit23] = ex;
            }

            return false;
        }

        /// <summary>
        /// Expiry timer callback. It stops the timer first and sets Bit13, the same bit used when
        /// the timer cannot be created, then raises Expired with empty arguments.
        /// </summary>
        internal void OnTick(object sender, EventArgs e)
        {
            StopExpiryTimer();
            currentState |= ValueFlags.Bit13;
            if (Expired != null)
            {
                Expired.Invoke(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
