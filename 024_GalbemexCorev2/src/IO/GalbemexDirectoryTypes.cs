/*
 * Combinable directory-scope flags. ProgramData and CommonAppData are both aliases of
 * PerApplication, which has the value 2.
 */
using Microsoft.Win32;
using System;

namespace Galbemex.Core.v2.IO {
    [Flags] public enum GalbemexDirectoryTypes {
		None = 0,
		PerUser = 1,
		PerApplication = 2,
		PerVersion = 0x4,
		NotPerComputer = 0x8,
        ProgramData = PerApplication,
		CommonAppData = PerApplication
	};
}
