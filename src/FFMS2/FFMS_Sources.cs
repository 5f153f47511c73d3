/*
 * Names source kinds, where zero is the default and the rest are single bits.
 */
namespace QuavaBex.FFMS2
{
	internal enum FFMS_Sources
	{
		FFMS_SOURCE_DEFAULT   = 0x00,
		FFMS_SOURCE_LAVF      = 0x01,
		FFMS_SOURCE_MATROSKA  = 0x02,
		FFMS_SOURCE_HAALIMPEG = 0x04,
		FFMS_SOURCE_HAALIOGG  = 0x08
	}
}
