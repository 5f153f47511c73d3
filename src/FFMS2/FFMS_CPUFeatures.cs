/*
 * Names CPU capability bits as single distinct flags from 0x01 to 0x20, which combine by bitwise
 * OR.
 */
namespace QuavaBex.FFMS2
{
	/// <summary>
	/// See FFMS_Init()
	/// </summary>
	internal enum FFMS_CPUFeatures
	{
		FFMS_CPU_CAPS_MMX    = 0x01,
		FFMS_CPU_CAPS_MMX2   = 0x02,
		FFMS_CPU_CAPS_3DNOW  = 0x04,
		FFMS_CPU_CAPS_ALTIVEC= 0x08,
		FFMS_CPU_CAPS_BFIN   = 0x10,
		FFMS_CPU_CAPS_SSE2   = 0x20
	}
}
