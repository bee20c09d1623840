/*
 * Looks up Windows security identifiers by account name through advapi32 and returns them in
 * string form. Each public entry point builds an account name and hands it to GetSidOfAccount.
 * That name is either a machine name as given or one with a trailing dollar sign. GetSidOfAccount
 * calls LookupAccountName once to learn the buffer sizes and again to fill them. It then converts
 * the binary SID to text and releases the native string. Failures surface as a plain Exception
 * carrying the Win32 error code.
 */
namespace Galbemex.Core.v2.Utilities.Windows
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    public class SIDRetriever
    {
        const int NO_ERROR = 0;
        /// <summary>
        /// Only this error code from the first lookup triggers the second, sized call; any other
        /// code goes straight to the failure branch.
        /// </summary>
        const int ERROR_INSUFFICIENT_BUFFER = 122;
        /// <summary>
        /// Numbering starts at 1 so the members line up with the native enumeration values.
        /// </summary>
        enum SID_NAME_USE
        {
            SidTypeUser = 1,
            SidTypeGroup,
            SidTypeDomain,
            SidTypeAlias,
            SidTypeWellKnownGroup,
            SidTypeDeletedAccount,
            SidTypeInvalid,
            SidTypeUnknown,
            SidTypeComputer
        }
        #region Native functions
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool LookupAccountName(
                string lpSystemName, string lpAccountName,
                [MarshalAs(UnmanagedType.LPArray)] byte[] Sid,
                ref uint cbSid,
                StringBuilder ReferencedDomainName,
                ref uint cchReferencedDomainName,
               out SID_NAME_USE peUse);

        // Converts a binary SID to its string form.
        [DllImport("advapi32", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool ConvertSidToStringSid(
            [MarshalAs(UnmanagedType.LPArray)] byte[] pSID,
            out IntPtr ptrSid);

        [DllImport("kernel32.dll")]
        private static extern IntPtr LocalFree(IntPtr hMem);
        #endregion

        public static string GetMachineSid()
        {
            string machineName = Environment.MachineName;
            return GetSidOfAccount(machineName);
        }

        public static string GetMachineSid(string machineName)
        {
            return GetSidOfAccount(machineName);
        }

        public static string GetNetworkUserSid()
        {
            string machineName = Environment.MachineName;
            // For example, machine name HOST1 is looked up as the account HOST1$.
            return GetSidOfAccount(machineName+"$");
        }

        public static string GetNetworkUserSid(string machineName)
        {
            return GetSidOfAccount(machineName+"$");
        }

        // Looks up the SID of the given account and returns it as a string.
        static string GetSidOfAccount(string accountName)
        {
            byte[] sid = null;
            // A null buffer with size 0 makes the first call fail on purpose, reporting the needed
            // SID size in cbSid and the domain name length in cchReferencedDomainName.
            uint cbSid = 0;
            StringBuilder referencedDomainName = new StringBuilder();
            uint cchReferencedDomainName = (uint)referencedDomainName.Capacity;
            SID_NAME_USE sidUse;
            int err = 0;

            // LookupAccountName won't give us the SID without a big enough buffer, and we
            // don't know the size of buffer we need.  So we have to call it once to get the
            // needed size, then again to fill in our buffer.
            if (!LookupAccountName(null, accountName, sid, ref cbSid, referencedDomainName, ref cchReferencedDomainName, out sidUse))
            {
                err = Marshal.GetLastWin32Error();
                if (err == ERROR_INSUFFICIENT_BUFFER)
                {
                    sid = new byte[cbSid];
                    referencedDomainName.EnsureCapacity((int)cchReferencedDomainName);
                    // Cleared so that a successful second call leaves err at 0 and reaches the
                    // conversion branch.
                    err = 0;
                    if (!LookupAccountName(null, accountName, sid, ref cbSid, referencedDomainName, ref cchReferencedDomainName, out sidUse))
                        err = Marshal.GetLastWin32Error();
                }
            }

            if (err == 0)
            {
                IntPtr ptrSid;
                if (!ConvertSidToStringSid(sid, out ptrSid))
                {
                    err = Marshal.GetLastWin32Error();
                    throw new Exception("Could not convert sid to string. Error : " + err.ToString());
                }
                String machineSID = Marshal.PtrToStringAuto(ptrSid);
                // The native string is released only after PtrToStringAuto has copied it into a
                // managed string.
                LocalFree(ptrSid);
                return machineSID;
            }
            else
            {
                string msg = string.Format("Error : Unable to get machine SID of {0}: {1}", accountName, err);
                throw new Exception(msg);
            }
        }
    }
}
