/*
 * Identifies the running Windows edition from the runtime's OSVersion data and, through the
 * kernel32 GetVersionExA call, whether the machine is a domain controller. GetOsVersion maps
 * platform, major and minor version, build number and service-pack text onto the WindowVersion
 * enum, falling back to winNotValid for anything it does not recognise. IsDomainController fills
 * the native OSVERSIONINFOEX structure and reads its product type byte. Both methods are static
 * and share no state.
 */
using System;
using System.Runtime.InteropServices;

namespace Galbemex.Core.v2.Utilities.Windows
{
	public class OSIdentifier
	{
		/// <summary>
		/// Values rise along the list with gaps between them; winNotValid is zero and winLater is
		/// the highest value.
		/// </summary>
		public enum WindowVersion
		{
			winNotValid			= 0,
			winCE1				= 1,
			winCE2				= 2,
			winCE21				= 3,
			winCE3				= 4,
			win95				= 5,
			win95sp1			= 8,
			win95osr2			= 10,
			win98				= 15,
			win98sp1			= 18,
			win98se				= 20,
			winME				= 25,
			winNT4				= 30,
			winNT4sp6			= 35,
			winNT4sp6a			= 40,
			win2000				= 45,
			win2000sp1			= 50,
			win2000sp2			= 55,
			win2000sp3			= 60,
			win2000sp4			= 65,
			winXP				= 75,
			winXPsp1			= 80,
			winXPsp2			= 82,
			winServer2003		= 90,
			winLater			= 100
		}

        /// <summary>
        /// Mirrors the native OSVERSIONINFOEX layout field by field in declaration order, so fields
        /// must not be reordered; the 128-element character array is marshalled inline.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct OSVERSIONINFOEX
        {
            [MarshalAs(UnmanagedType.U4)]
            public int dwOSVersionInfoSize;

            [MarshalAs(UnmanagedType.U4)]
            public int dwMajorVersion;

            [MarshalAs(UnmanagedType.U4)]
            public int dwMinorVersion;

            [MarshalAs(UnmanagedType.U4)]
            public int dwBuildNumber;

            [MarshalAs(UnmanagedType.U4)]
            public int dwPlatformId;

            [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 128)]
            public char[] szCSDVersion;

            [MarshalAs(UnmanagedType.U2)]
            public short wServicePackMajor;

            [MarshalAs(UnmanagedType.U2)]
            public short wServicePackMinor;

            [MarshalAs(UnmanagedType.U2)]
            public short wSuiteMask;

            public byte wProductType;

            public byte wReserved;
        }

        /// <summary>
        /// The ANSI entry point matches CharSet.Ansi, and SetLastError lets the failure branch read
        /// the native error code.
        /// </summary>
        [DllImport("kernel32.dll",SetLastError=true, CharSet = CharSet.Ansi)]
        static extern bool GetVersionExA([MarshalAs(UnmanagedType.Struct)] ref OSVERSIONINFOEX lpVersionInfo);

        public static bool IsDomainController()
        {
            bool bResult = false;

            // Attempt to detect OS internal version

            OSVERSIONINFOEX osVersionInfo = new OSVERSIONINFOEX();

            // The size field must hold the marshalled size of the structure before the call,
            // because the native function reads it to learn which structure variant it was given.
            osVersionInfo.dwOSVersionInfoSize = Marshal.SizeOf(osVersionInfo);

            // On failure the last Win32 error is converted to an HRESULT and raised as an
            // exception.
            if (GetVersionExA(ref osVersionInfo) == true)
            {
                // VER_NT_DOMAIN_CONTROLLER = 0x0000002
                
                bResult = (osVersionInfo.wProductType == 2);
            }
            else
            {
                // not possible to detect OS internal version

                Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
            }

            return (bResult);
        }

        public static WindowVersion GetOsVersion()
		{
			System.OperatingSystem info = Environment.OSVersion;
			// Platforms outside the 9x, NT and CE families, such as Unix, return winNotValid
			// before the switch.
			if	(info.Platform != PlatformID.Win32Windows  &&
				info.Platform != PlatformID.Win32NT && info.Platform != PlatformID.WinCE )
			{
				return WindowVersion.winNotValid;
			}
			
			WindowVersion result;
            switch( info.Platform )
            {
                case PlatformID.Win32NT:
            // NT versions are tested from newest down: 5.2 is winServer2003, and anything above
            // it, for example 6.1, is winLater.
            if( (info.Version.Major == 5 && info.Version.Minor > 2) ||  info.Version.Major > 5)
            {
                result = WindowVersion.winLater;
            }
            else if(info.Version.Major == 5 && info.Version.Minor == 2)
            {
                result = WindowVersion.winServer2003;
            }
            else if(info.Version.Major == 5 && info.Version.Minor == 1)
            {
                result = WindowVersion.winXP;
                // Service-pack text must match exactly; any other text leaves the plain winXP
                // value.
                if(info.ServicePack.Equals("Service Pack 2")) result = WindowVersion.winXPsp2;
                if(info.ServicePack.Equals("Service Pack 1")) result = WindowVersion.winXPsp1;
            }
            else if(info.Version.Major == 5 && info.Version.Minor == 0)
            {
                result = WindowVersion.win2000;
                if(info.ServicePack.Equals("Service Pack 4")) result = WindowVersion.win2000sp4;
                if(info.ServicePack.Equals("Service Pack 3")) result = WindowVersion.win2000sp3;
                if(info.ServicePack.Equals("Service Pack 2")) result = WindowVersion.win2000sp2;
                if(info.ServicePack.Equals("Service Pack 1")) result = WindowVersion.win2000sp1;
            }
            else if(info.Version.Major == 4)
            {
                // Only the exact text "Service Pack 6" upgrades the result; other NT 4 service
                // packs stay winNT4.
                result = WindowVersion.winNT4;
                if( info.ServicePack.Equals("Service Pack 6") )
                {
                    result = WindowVersion.winNT4sp6;
                }
            }
            else
            {
                result = WindowVersion.winNotValid;
            }
                    break;
                case PlatformID.Win32Windows:
            // 9x versions above 4.90 go to winLater; 4.90 is winME and 4.10 is win98.
            if( (info.Version.Major   == 4 && info.Version.Minor > 90 ) || info.Version.Major > 4)
            {
                result = WindowVersion.winLater;
            }
            else if(info.Version.Major == 4 && info.Version.Minor == 90)
            {
                result = WindowVersion.winME;
            }
            else if(info.Version.Major == 4 && info.Version.Minor == 10)
            {
                result = WindowVersion.win98;
                // The build number picks the edition: build 2000 gives win98sp1, 2183 or more
                // gives win98se, and 1998 or less stays win98.
                if(info.Version.Build > 1998 && info.Version.Build < 2183) result = WindowVersion.win98sp1;
                else if(info.Version.Build >= 2183) result = WindowVersion.win98se;
            }
            else if(info.Version.Major == 4 && info.Version.Minor <= 10)
            {
                // Reached only for minor versions below 10, since 10 was taken above; build 1111
                // gives win95osr2, build 1000 gives win95sp1, and 950 or less stays win95.
                result = WindowVersion.win95;
                if(info.Version.Build > 1080) result = WindowVersion.win95osr2;
                else if(info.Version.Build > 950 && info.Version.Build <= 1080) result = WindowVersion.win95sp1;
            }
            else
            {
                result = WindowVersion.winNotValid;
            }
                    break;
                case PlatformID.WinCE:
            // CE versions are also checked from newest down; 2.1 becomes winCE21, any other 2.x
            // winCE2, and only 1.0 maps to winCE1.
            if( (info.Version.Major == 3 &&  info.Version.Minor > 0) || info.Version.Major > 3)
            {
                result = WindowVersion.winLater;
            }
            else if(info.Version.Major == 3 && info.Version.Minor == 0)
            {
                result = WindowVersion.winCE3;
            }
            else if(info.Version.Major == 2)
            {
                result = WindowVersion.winCE2;
                if(info.Version.Minor == 1)
                {
                    result = WindowVersion.winCE21;
                }
            }
            else if(info.Version.Major == 1 && info.Version.Minor == 0)
            {
                result = WindowVersion.winCE1;
            }
            else
            {
                result = WindowVersion.winNotValid;
            }
                    break;
                // The platforms filtered above never reach this branch, but it keeps result
                // definitely assigned.
                default:
                    result = WindowVersion.winNotValid;
                    break;
            }

            return result;

		}
	}
}
