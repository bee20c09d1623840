/*
 * Embedded COM interop enum for horizontal alignment, matched to its library type by identifier.
 */
using System.Runtime.InteropServices;

namespace EXGRIDLib
{
	[TypeIdentifier("5c7de3e1-ace7-4a83-9f0f-dea49ea9bff4", "EXGRIDLib.AlignmentEnum")]
	public enum AlignmentEnum
	{
		LeftAlignment,
		CenterAlignment,
		RightAlignment,
	}
}
