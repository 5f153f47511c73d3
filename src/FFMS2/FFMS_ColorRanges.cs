/*
 * Names colour range codes, where zero means the range is unspecified.
 */
namespace QuavaBex.FFMS2
{
	internal enum FFMS_ColorRanges
	{
		FFMS_CR_UNSPECIFIED	= 0,
		FFMS_CR_MPEG		= 1, // 16-235
		FFMS_CR_JPEG		= 2	 // 0-255
	}
}
