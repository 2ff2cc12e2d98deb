/*
 * Detects Yuma2 by calling QueryXBayStatus from Yuma2Api.dll through P/Invoke; only a zero return
 * code counts, and the status byte is discarded.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimeto.Ssi
{
    internal static class BrimetoRt71GApi
    {
        [DllImport("Yuma2Api.dll", EntryPoint = "QueryXBayStatus")]
        static extern BrimetoErrorCode QueryXBayStatus(out byte byteStatus);

        internal static bool IsRunningOnYuma2()
        {
            try
            {
                byte byteStatus;
                BrimetoErrorCode brimetoStatus = QueryXBayStatus(out byteStatus);
                return brimetoStatus == BrimetoErrorCode.BrimetoErrorSuccess;
            }
            catch (Exception)
            {
                // Any failure, such as a missing DLL or entry point, is reported as not running on
                // Yuma2 rather than thrown.
                return false;
            }
        }

        enum BrimetoErrorCode
        {
            BrimetoErrorSuccess = 0,
        };
    }
}
