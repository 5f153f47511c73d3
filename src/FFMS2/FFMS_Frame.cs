using System;
using System.Runtime.InteropServices;

namespace QuavaBex.FFMS2
{
	/// <summary>
	/// Read from the pointer FFMS_GetFrame returns, so the fields follow the native struct's
	/// order; it ends at the last field that is read.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct FFMS_Frame
	{
		/// <summary>
		/// the planes' pixel data
		/// </summary>
		public IntPtr  Data0;
		public IntPtr  Data1;
		public IntPtr  Data2;
		public IntPtr  Data3;

		/// <summary>
		/// bytes per line of each plane
		/// </summary>
		public Int32   Linesize0;
		public Int32   Linesize1;
		public Int32   Linesize2;
		public Int32   Linesize3;

		public Int32   EncodedWidth;
		public Int32   EncodedHeight;
	}
}
