/*
 * Colour-space and audio sample-type codes, whose enum members carry the exact numeric values
 * listed here.
 */
namespace QuavaBex
{
    enum AviSynthColorspace
    {
        Unknown = 0x00000000,
        YV12 = unchecked((int)0xA0000008),
        RGB24 = 0x50000001,
        RGB32 = 0x50000002,
        YUY2 = 0x60000004,
        I420 = unchecked((int)0xA0000010),
        /// <summary>
        /// IYUV and I420 share one value, so the two names compare equal.
        /// </summary>
        IYUV = unchecked((int)0xA0000010),
    }
    enum AudioSampleType
    {
        Unknown = 0x00000000,
        INT8 = 0x00000001,
        INT16 = 0x00000002,
        INT24 = 0x00000004,
        INT32 = 0x00000008,
        FLOAT = 0x00000010,
    }
}
