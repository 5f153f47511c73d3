using System;
using System.Runtime.InteropServices;

namespace QuavaBex.FFMS2
{
	/// <summary>
	/// Read from the pointer FFMS_GetVideoProperties returns, so the fields follow the native
	/// struct's order; it ends at the last field that is read.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct FFMS_VideoProperties
	{
		public Int32   FPSDenominator;
		public Int32   FPSNumerator;
		public Int32   RFFDenominator;
		public Int32   RFFNumerator;
		public Int32   NumFrames;
	}
}
