/*
 * Declares the pixel-format codes as int-backed named constants. Because the enum is backed by
 * int, each member's number is the value that crosses into native code. The numbers must therefore
 * match the native numbering, not merely differ from one another.
 */
using System.Drawing.Imaging;

namespace QuavaBex.FFMS2
{
  enum PixelFormat : int
  {
    // only need values up to 2 - but populate up to 4:2:0 for warning avoidance
    FFMS_PIX_FMT_NONE = -1,
    /// <summary>
    /// Numbering starts at 0 and rises by one, while FFMS_PIX_FMT_NONE sits at -1 outside that run.
    /// A zero-initialised field of this type therefore reads as YUV420P, not NONE.
    /// </summary>
    FFMS_PIX_FMT_YUV420P = 0,
    FFMS_PIX_FMT_YUYV422 = 1,
    FFMS_PIX_FMT_RGB24 = 2,
    FFMS_PIX_FMT_BGR24 = 3,
    FFMS_PIX_FMT_YUV422P = 4,
    FFMS_PIX_FMT_YUV444P = 5,
    FFMS_PIX_FMT_RGB32 = 6,
    FFMS_PIX_FMT_YUV410P = 7,
    FFMS_PIX_FMT_YUV411P = 8,
    FFMS_PIX_FMT_RGB565 = 9,
    FFMS_PIX_FMT_RGB555 = 10,
    FFMS_PIX_FMT_GRAY8 = 11,
    FFMS_PIX_FMT_MONOWHITE = 12,
    FFMS_PIX_FMT_MONOBLACK = 13,
    FFMS_PIX_FMT_PAL8 = 14,
    FFMS_PIX_FMT_YUVJ420P = 15,
    FFMS_PIX_FMT_YUVJ422P = 16,
    FFMS_PIX_FMT_YUVJ444P = 17,
    FFMS_PIX_FMT_XVMC_MPEG2_MC = 18,
    FFMS_PIX_FMT_XVMC_MPEG2_IDCT = 19,
    FFMS_PIX_FMT_UYVY422 = 20,
    FFMS_PIX_FMT_UYYVYY411 = 21,
    FFMS_PIX_FMT_BGR32 = 22,
    FFMS_PIX_FMT_BGR565 = 23,
    FFMS_PIX_FMT_BGR555 = 24,
    FFMS_PIX_FMT_BGR8 = 25,
    FFMS_PIX_FMT_BGR4 = 26,
    FFMS_PIX_FMT_BGR4_BYTE = 27,
    FFMS_PIX_FMT_RGB8 = 28,
    FFMS_PIX_FMT_RGB4 = 29,
    FFMS_PIX_FMT_RGB4_BYTE = 30,
    FFMS_PIX_FMT_NV12 = 31,
    FFMS_PIX_FMT_NV21 = 32,
    FFMS_PIX_FMT_RGB32_1 = 33,
    FFMS_PIX_FMT_BGR32_1 = 34,
    FFMS_PIX_FMT_GRAY16BE = 35,
    FFMS_PIX_FMT_GRAY16LE = 36,
    FFMS_PIX_FMT_YUV440P = 37,
    FFMS_PIX_FMT_YUVJ440P = 38,
    FFMS_PIX_FMT_YUVA420P = 39,
  }
}
