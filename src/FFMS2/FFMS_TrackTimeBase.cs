using System;
using System.Runtime.InteropServices;

namespace QuavaBex.FFMS2
{
	/// <summary>
	/// A track time base (in seconds) is given by num/den
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct FFMS_TrackTimeBase
	{
		/// <summary>
		/// Seconds per tick is Num/Den; 1/1000 means timestamps count milliseconds.
		/// </summary>
		public Int64 Num;
		public Int64 Den;
	}
}
