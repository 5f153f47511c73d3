/*
 * Names resizer choices as single bit flags from 1 to 0x400. Each one takes its own bit of an
 * integer option, and none is zero.
 */
namespace QuavaBex.FFMS2
{
	/// <summary>
	/// See swscale.c:sws_init_swScale()
	/// </summary>
	internal enum FFMS_Resizers
	{
		FFMS_RESIZER_FAST_BILINEAR  = 1,
		FFMS_RESIZER_BILINEAR       = 2,
		FFMS_RESIZER_BICUBIC        = 4,
		FFMS_RESIZER_X              = 8,
		FFMS_RESIZER_POINT          = 0x10,
		FFMS_RESIZER_AREA           = 0x20,
		FFMS_RESIZER_BICUBLIN       = 0x40,
		FFMS_RESIZER_GAUSS          = 0x80,
		FFMS_RESIZER_SINC           = 0x100,
		FFMS_RESIZER_LANCZOS        = 0x200,
		FFMS_RESIZER_SPLINE         = 0x400
	}
}
