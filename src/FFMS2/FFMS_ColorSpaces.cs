/*
 * Names colour space codes, with 2 marking an unspecified space.
 */
namespace QuavaBex.FFMS2
{
	internal enum FFMS_ColorSpaces
	{
		FFMS_CS_RGB			= 0,
		FFMS_CS_BT709		= 1,
		FFMS_CS_UNSPECIFIED	= 2,
		FFMS_CS_FCC			= 4,
		FFMS_CS_BT470BG		= 5,
		FFMS_CS_SMPTE170M	= 6,
		FFMS_CS_SMPTE240M	= 7
	}
}
