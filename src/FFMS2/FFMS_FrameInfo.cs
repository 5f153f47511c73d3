using System;
using System.Runtime.InteropServices;

namespace QuavaBex.FFMS2
{
	[StructLayout(LayoutKind.Sequential)]
	internal struct FFMS_FrameInfo
	{
		/// <summary>
		/// the timestamp of the frame
		/// (set to NOPTS_VALUE if frame has no timestamp)
		/// </summary>
		public Int64   PTS;

		/// <summary>
		/// MPEG-style frame repeat pict
		/// where the overall length of the frame is defined to be (1 + RepeatPict) * time_base
		/// </summary>
		public Int32   RepeatPict;

		/// <summary>
		/// Int32 rather than bool, so the marshalled layout matches the native integer field.
		/// </summary>
		public Int32   KeyFrame;
	}
}
