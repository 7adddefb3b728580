/*
 * A four-byte value type whose copy and release operations are static methods over raw pointers,
 * each handing its pointers unchanged to Module1, which does the actual work.
 */
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using System.Runtime.CompilerServices;

namespace NativeInterop
{
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[DebugInfoInPDB]
	[NativeCppClass]
	[MiscellaneousBits(64)]
	internal struct NativeHandle
	{
		[SpecialName]
		public unsafe static void CopyFrom(NativeHandle* target, NativeHandle* source)
		{
            Module1.CopyHandle(target, source);
		}

		[SpecialName]
		public unsafe static void Release(NativeHandle* target)
		{
            Module1.ReleaseHandle(target);
		}
	}
}
