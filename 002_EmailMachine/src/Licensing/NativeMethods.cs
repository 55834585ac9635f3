using System;

namespace Licensing
{
    // STAND-INS: the Windows calls the licence check makes (native debugger check, system
    // metrics, strong-name verification) are not available on this platform. Each one reports
    // that by throwing PlatformNotSupportedException; KeyContainer treats that as a failed check.
    internal static class NativeMethods
    {
        internal static bool IsDebuggerPresentNative()
        {
            throw new PlatformNotSupportedException();
        }
    }

    internal static class NativeInterop
    {
        internal static int GetSystemFlags(int index)
        {
            throw new PlatformNotSupportedException();
        }

        internal static bool StrongNameSignatureVerificationEx(string path, bool forceVerification, ref bool wasVerified)
        {
            wasVerified = false;
            throw new PlatformNotSupportedException();
        }
    }
}
