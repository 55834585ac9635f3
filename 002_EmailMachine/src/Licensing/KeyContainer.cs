/*
 * Presents single bits of the shared StateFlags field as boolean properties, each reading one
 * PermissionFlags bit and setting or clearing only that bit. Reads go through EnsureLoaded first.
 * Writes throw an InvalidOperationException unless isInitialized is already true, so callers must
 * finish initialization before changing any property. Verify requires ContainerName and fileName
 * to be non-empty before handing the object and its KeyBlob to CryptoHelper.VerifyKey. Disposal
 * runs a fixed teardown sequence unless currentState is ValueFlags.Bit0, and swallows any
 * exception that sequence raises.
 */
namespace Licensing
{
    internal partial class KeyContainer
    {
        /// <summary>
        /// Reflects the Flag2 bit of StateFlags; the five properties below follow the same get/set
        /// pattern, each with a different bit.
        /// </summary>
        public bool ReadAccess
        {
            get
            {
                // The getter calls EnsureLoaded before reading, so StateFlags is read only after
                // that call returns; the getter itself never checks isInitialized.
                EnsureLoaded();
                // A nonzero result of the AND means Flag2 is set, whatever other bits are also
                // present.
                return ((StateFlags & PermissionFlags.Flag2) != 0);
            }
            set
            {
                // The setter checks isInitialized but does not call EnsureLoaded, so a write
                // changes StateFlags as it stands at that moment.
                if (!isInitialized)
                {
                    // The message text comes from StringTable by a numeric id, and every setter
                    // here uses the same id.
                    throw new global::System.InvalidOperationException(StringTable.GetString(13369));
                }
                if (value)
                {
                    // OR-ing sets Flag2 and leaves all other bits as they were; setting it when it
                    // is already set changes nothing.
                    StateFlags |= PermissionFlags.Flag2;
                }
                else
                {
                    // ANDs with a mask of every flag from Flag1 to Flag2147483648 except Flag2,
                    // which clears only Flag2. For example, if StateFlags holds Flag2 and Flag4,
                    // the result holds just Flag4; if Flag2 was already clear, the value is
                    // unchanged.
                    StateFlags &= (PermissionFlags.Flag1 | PermissionFlags.Flag4 | PermissionFlags.Flag8 | PermissionFlags.Flag16 | PermissionFlags.Flag32 | PermissionFlags.Flag64 | PermissionFlags.Flag128 | PermissionFlags.Flag256 | PermissionFlags.Flag512 | PermissionFlags.Flag1024 | PermissionFlags.Flag2048 | PermissionFlags.Flag4096 | PermissionFlags.Flag8192 | PermissionFlags.Flag16384 | PermissionFlags.Flag32768 | PermissionFlags.Flag65536 | PermissionFlags.Flag131072 | PermissionFlags.Flag262144 | PermissionFlags.Flag524288 | PermissionFlags.Flag1048576 | PermissionFlags.Flag2097152 | PermissionFlags.Flag4194304 | PermissionFlags.Flag8388608 | PermissionFlags.Flag16777216 | PermissionFlags.Flag33554432 | PermissionFlags.Flag67108864 | PermissionFlags.Flag134217728 | PermissionFlags.Flag268435456 | PermissionFlags.Flag536870912 | PermissionFlags.Flag1073741824 | PermissionFlags.Flag2147483648);
                }
            }
        }

        /// <summary>
        /// Reflects the Flag4 bit, with the same load-on-read and initialized-on-write rules as
        /// ReadAccess.
        /// </summary>
        public bool IsActivated
        {
            get
            {
                EnsureLoaded();
                return ((StateFlags & PermissionFlags.Flag4) != 0);
            }
            set
            {
                if (!isInitialized)
                {
                    throw new global::System.InvalidOperationException(StringTable.GetString(13369));
                }
                if (value)
                {
                    StateFlags |= PermissionFlags.Flag4;
                }
                else
                {
                    // The mask leaves out only Flag4, so clearing IsActivated keeps ReadAccess and
                    // every other bit as it was.
                    StateFlags &= (PermissionFlags.Flag1 | PermissionFlags.Flag2 | PermissionFlags.Flag8 | PermissionFlags.Flag16 | PermissionFlags.Flag32 | PermissionFlags.Flag64 | PermissionFlags.Flag128 | PermissionFlags.Flag256 | PermissionFlags.Flag512 | PermissionFlags.Flag1024 | PermissionFlags.Flag2048 | PermissionFlags.Flag4096 | PermissionFlags.Flag8192 | PermissionFlags.Flag16384 | PermissionFlags.Flag32768 | PermissionFlags.Flag65536 | PermissionFlags.Flag131072 | PermissionFlags.Flag262144 | PermissionFlags.Flag524288 | PermissionFlags.Flag1048576 | PermissionFlags.Flag2097152 | PermissionFlags.Flag4194304 | PermissionFlags.Flag8388608 | PermissionFlags.Flag16777216 | PermissionFlags.Flag33554432 | PermissionFlags.Flag67108864 | PermissionFlags.Flag134217728 | PermissionFlags.Flag268435456 | PermissionFlags.Flag536870912 | PermissionFlags.Flag1073741824 | PermissionFlags.Flag2147483648);
                }
            }
        }

        /// <summary>
        /// Reflects the Flag4096 bit; its clearing mask below leaves out only Flag4096.
        /// </summary>
        public bool ExecuteAccess
        {
            get
            {
                EnsureLoaded();
                return ((StateFlags & PermissionFlags.Flag4096) != 0);
            }
            set
            {
                if (!isInitialized)
                {
                    throw new global::System.InvalidOperationException(StringTable.GetString(13369));
                }
                if (value)
                {
                    StateFlags |= PermissionFlags.Flag4096;
                }
                else
                {
                    StateFlags &= (PermissionFlags.Flag1 | PermissionFlags.Flag2 | PermissionFlags.Flag4 | PermissionFlags.Flag8 | PermissionFlags.Flag16 | PermissionFlags.Flag32 | PermissionFlags.Flag64 | PermissionFlags.Flag128 | PermissionFlags.Flag256 | PermissionFlags.Flag512 | PermissionFlags.Flag1024 | PermissionFlags.Flag2048 | PermissionFlags.Flag8192 | PermissionFlags.Flag16384 | PermissionFlags.Flag32768 | PermissionFlags.Flag65536 | PermissionFlags.Flag131072 | PermissionFlags.Flag262144 | PermissionFlags.Flag524288 | PermissionFlags.Flag1048576 | PermissionFlags.Flag2097152 | PermissionFlags.Flag4194304 | PermissionFlags.Flag8388608 | PermissionFlags.Flag16777216 | PermissionFlags.Flag33554432 | PermissionFlags.Flag67108864 | PermissionFlags.Flag134217728 | PermissionFlags.Flag268435456 | PermissionFlags.Flag536870912 | PermissionFlags.Flag1073741824 | PermissionFlags.Flag2147483648);
                }
            }
        }

        /// <summary>
        /// Reflects the Flag131072 bit; clearing it keeps every other flag.
        /// </summary>
        public bool DeleteAccess
        {
            get
            {
                EnsureLoaded();
                return ((StateFlags & PermissionFlags.Flag131072) != 0);
            }
            set
            {
                if (!isInitialized)
                {
                    throw new global::System.InvalidOperationException(StringTable.GetString(13369));
                }
                if (value)
                {
                    StateFlags |= PermissionFlags.Flag131072;
                }
                else
                {
                    StateFlags &= (PermissionFlags.Flag1 | PermissionFlags.Flag2 | PermissionFlags.Flag4 | PermissionFlags.Flag8 | PermissionFlags.Flag16 | PermissionFlags.Flag32 | PermissionFlags.Flag64 | PermissionFlags.Flag128 | PermissionFlags.Flag256 | PermissionFlags.Flag512 | PermissionFlags.Flag1024 | PermissionFlags.Flag2048 | PermissionFlags.Flag4096 | PermissionFlags.Flag8192 | PermissionFlags.Flag16384 | PermissionFlags.Flag32768 | PermissionFlags.Flag65536 | PermissionFlags.Flag262144 | PermissionFlags.Flag524288 | PermissionFlags.Flag1048576 | PermissionFlags.Flag2097152 | PermissionFlags.Flag4194304 | PermissionFlags.Flag8388608 | PermissionFlags.Flag16777216 | PermissionFlags.Flag33554432 | PermissionFlags.Flag67108864 | PermissionFlags.Flag134217728 | PermissionFlags.Flag268435456 | PermissionFlags.Flag536870912 | PermissionFlags.Flag1073741824 | PermissionFlags.Flag2147483648);
                }
            }
        }

        /// <summary>
        /// Reflects the Flag262144 bit. Because each property owns its own bit, IsTrial and
        /// IsActivated can both be true at once.
        /// </summary>
        public bool IsTrial
        {
            get
            {
                EnsureLoaded();
                return ((StateFlags & PermissionFlags.Flag262144) != 0);
            }
            set
            {
                if (!isInitialized)
                {
                    throw new global::System.InvalidOperationException(StringTable.GetString(13369));
                }
                if (value)
                {
                    StateFlags |= PermissionFlags.Flag262144;
                }
                else
                {
                    StateFlags &= (PermissionFlags.Flag1 | PermissionFlags.Flag2 | PermissionFlags.Flag4 | PermissionFlags.Flag8 | PermissionFlags.Flag16 | PermissionFlags.Flag32 | PermissionFlags.Flag64 | PermissionFlags.Flag128 | PermissionFlags.Flag256 | PermissionFlags.Flag512 | PermissionFlags.Flag1024 | PermissionFlags.Flag2048 | PermissionFlags.Flag4096 | PermissionFlags.Flag8192 | PermissionFlags.Flag16384 | PermissionFlags.Flag32768 | PermissionFlags.Flag65536 | PermissionFlags.Flag131072 | PermissionFlags.Flag524288 | PermissionFlags.Flag1048576 | PermissionFlags.Flag2097152 | PermissionFlags.Flag4194304 | PermissionFlags.Flag8388608 | PermissionFlags.Flag16777216 | PermissionFlags.Flag33554432 | PermissionFlags.Flag67108864 | PermissionFlags.Flag134217728 | PermissionFlags.Flag268435456 | PermissionFlags.Flag536870912 | PermissionFlags.Flag1073741824 | PermissionFlags.Flag2147483648);
                }
            }
        }

        /// <summary>
        /// Reflects the Flag2097152 bit; like the others, turning it on or off never changes the
        /// value of any other property.
        /// </summary>
        public bool AdminAccess
        {
            get
            {
                EnsureLoaded();
                return ((StateFlags & PermissionFlags.Flag2097152) != 0);
            }
            set
            {
                if (!isInitialized)
                {
                    throw new global::System.InvalidOperationException(StringTable.GetString(13369));
                }
                if (value)
                {
                    StateFlags |= PermissionFlags.Flag2097152;
                }
                else
                {
                    // The mask lists Flag1048576 and Flag4194304 but skips Flag2097152 between
                    // them, and that gap is what clears this single bit.
                    StateFlags &= (PermissionFlags.Flag1 | PermissionFlags.Flag2 | PermissionFlags.Flag4 | PermissionFlags.Flag8 | PermissionFlags.Flag16 | PermissionFlags.Flag32 | PermissionFlags.Flag64 | PermissionFlags.Flag128 | PermissionFlags.Flag256 | PermissionFlags.Flag512 | PermissionFlags.Flag1024 | PermissionFlags.Flag2048 | PermissionFlags.Flag4096 | PermissionFlags.Flag8192 | PermissionFlags.Flag16384 | PermissionFlags.Flag32768 | PermissionFlags.Flag65536 | PermissionFlags.Flag131072 | PermissionFlags.Flag262144 | PermissionFlags.Flag524288 | PermissionFlags.Flag1048576 | PermissionFlags.Flag4194304 | PermissionFlags.Flag8388608 | PermissionFlags.Flag16777216 | PermissionFlags.Flag33554432 | PermissionFlags.Flag67108864 | PermissionFlags.Flag134217728 | PermissionFlags.Flag268435456 | PermissionFlags.Flag536870912 | PermissionFlags.Flag1073741824 | PermissionFlags.Flag2147483648);
                }
            }
        }

        /// <summary>
        /// Returns false without calling the crypto check when either ContainerName or fileName is
        /// null or empty.
        /// </summary>
        internal bool Verify()
        {
            if (StringChecks.IsNullOrEmpty(ContainerName) || StringChecks.IsNullOrEmpty(fileName))
            {
                return false;
            }
            // Passes this object together with KeyBlob, so the result is whatever
            // CryptoHelper.VerifyKey decides; Verify adds no check of its own beyond the two
            // names.
            return CryptoHelper.VerifyKey(this, KeyBlob);
        }

        /// <summary>
        /// Public entry point of the dispose pattern: performs managed teardown, then tells the
        /// runtime that finalization is no longer needed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Runs after Dispose(true), so the object leaves the finalization queue only once
            // teardown has been attempted.
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Does work only when disposing is true; a call with false returns without touching any
        /// resource.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Any exception from the teardown steps is caught and discarded, so it never reaches
            // the caller, but a step that throws prevents every step after it from running.
            try
            {
                if (disposing)
                {
                    // When currentState is ValueFlags.Bit0 the whole teardown is skipped. This
                    // method does not change currentState itself, so a second Dispose call repeats
                    // the steps unless one of the called methods changes it.
                    if (currentState != ValueFlags.Bit0)
                    {
                        // The six steps run in a fixed order, releasing the store first and
                        // freeing the provider last, with key data and the key handle released
                        // before the state flags are reset.
                        ReleaseStore(true);
                        ClearKeyData();
                        ReleaseKeyHandle();
                        ResetStateFlags();
                        ReleaseContainer(true);
                        // As the last step, FreeProvider runs only if all five earlier calls
                        // complete without throwing.
                        FreeProvider();
                    }
                }
            }
            catch
            {
            }
        }
    }
}
