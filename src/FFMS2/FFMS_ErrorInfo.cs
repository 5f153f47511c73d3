using System;
using System.Runtime.InteropServices;

namespace QuavaBex.FFMS2
{
	/// <summary>
	/// Field order and widths must match the native struct, since it is marshalled sequentially.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct FFMS_ErrorInfo
	{
		public Int32   ErrorType;  // See FFMS_Errors
		public Int32   SubType;    // See FFMS_Errors
		public Int32   BufferSize;
		/// <summary>
		/// Points to native memory; read it as UTF-8.
		/// </summary>
		public IntPtr  Buffer; // Must be at least as large as specified by BufferSize and may be NULL.
                            // The error handler callback may use snprintf() to write a nice error 
                            // message to the buffer.
                            // The error message must be utf-8 encoded.
	}
}
