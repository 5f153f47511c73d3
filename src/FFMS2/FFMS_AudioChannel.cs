/*
 * Names the channel bits of an audio channel layout. Every member is one distinct bit, so a layout
 * is the bitwise OR of its channels; for example, front left 0x1 with front right 0x2 gives 0x3.
 */
namespace QuavaBex.FFMS2
{
	/// <summary>
	/// Bit mask of present channels for FFMS_AudioProperties::ChannelLayout
	/// </summary>
	internal enum FFMS_AudioChannel
	{
		FFMS_CH_FRONT_LEFT             = 0x00000001,
		FFMS_CH_FRONT_RIGHT            = 0x00000002,
		FFMS_CH_FRONT_CENTER           = 0x00000004,
		FFMS_CH_LOW_FREQUENCY          = 0x00000008,
		FFMS_CH_BACK_LEFT              = 0x00000010,
		FFMS_CH_BACK_RIGHT             = 0x00000020,
		FFMS_CH_FRONT_LEFT_OF_CENTER   = 0x00000040,
		FFMS_CH_FRONT_RIGHT_OF_CENTER  = 0x00000080,
		FFMS_CH_BACK_CENTER            = 0x00000100,
		FFMS_CH_SIDE_LEFT              = 0x00000200,
		FFMS_CH_SIDE_RIGHT             = 0x00000400,
		FFMS_CH_TOP_CENTER             = 0x00000800,
		FFMS_CH_TOP_FRONT_LEFT         = 0x00001000,
		FFMS_CH_TOP_FRONT_CENTER       = 0x00002000,
		FFMS_CH_TOP_FRONT_RIGHT        = 0x00004000,
		FFMS_CH_TOP_BACK_LEFT          = 0x00008000,
		FFMS_CH_TOP_BACK_CENTER        = 0x00010000,
		FFMS_CH_TOP_BACK_RIGHT         = 0x00020000,
		/// <summary>
		/// The two stereo downmix bits, 0x20000000 and 0x40000000, sit well above the highest
		/// speaker bit, 0x20000, so they never overlap any other member.
		/// </summary>
		FFMS_CH_STEREO_LEFT            = 0x20000000,  ///< Stereo downmix.
		FFMS_CH_STEREO_RIGHT           = 0x40000000   ///< See FFMS_CH_STEREO_LEFT.
	}
}
