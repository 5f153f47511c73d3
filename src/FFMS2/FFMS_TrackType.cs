/*
 * Names track kinds, with -1 for unknown and 0 to 4 otherwise.
 */
namespace QuavaBex.FFMS2
{
	internal enum FFMS_TrackType
	{
		FFMS_TYPE_UNKNOWN    = -1,
		FFMS_TYPE_VIDEO       = 0,
		FFMS_TYPE_AUDIO       = 1,
		FFMS_TYPE_DATA        = 2,
		FFMS_TYPE_SUBTITLE    = 3,
		FFMS_TYPE_ATTACHMENT  = 4
	}
}
