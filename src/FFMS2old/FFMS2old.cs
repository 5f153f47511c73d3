/*
 * Binds native ffms2.dll functions through P/Invoke and declares structs for the property and
 * frame blocks those functions point to. It also declares a per-frame record and a fixed-size ring
 * cache of Bitmaps. Native calls hand back opaque IntPtr handles or pointers, and many of them
 * write failure text into a caller-supplied StringBuilder of a stated size. FrameBuffer expects
 * callers to look a frame number up with Find first. On a miss, Enqueue takes the oldest Bitmap
 * for the caller to fill.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;

namespace QuavaBex.FFMS2old
{
  /// <summary>
  /// Members take the implicit values 0 and 1 in declaration order. The enum is passed as-is to
  /// GetFirstTrackOfType, so inserting a member before FFMS_TYPE_AUDIO would change the number sent
  /// for it.
  /// </summary>
  enum TrackType
  {
    FFMS_TYPE_VIDEO,
    // not needed by scochecker so no need to populate the remaining tracktype here.
    FFMS_TYPE_AUDIO
  }

  /// <summary>
  /// Field order fixes the memory layout, since a C# struct defaults to sequential layout for
  /// marshalling. Reordering or retyping a field shifts every later offset. Each DataN is a plane
  /// pointer whose row stride is LinesizeN, and a stride may exceed the visible row width because
  /// of padding.
  /// </summary>
  struct AVFrameLite
  {
    public IntPtr Data0;
    public IntPtr Data1;
    public IntPtr Data2;
    public IntPtr Data3;
    public int Linesize0;
    public int Linesize1;
    public int Linesize2;
    public int Linesize3;
    public IntPtr Base0;
    public IntPtr Base1;
    public IntPtr Base2;
    public IntPtr Base3;
    public int KeyFrame;
    public int PictType;
  }

  /// <summary>
  /// The fields are readonly and there is no constructor, so values only arrive by copying a native
  /// block. With default marshalling the bool is a 4-byte BOOL, giving offsets SampleRate 0,
  /// Channels 4, BitsPerSample 8, Float 12 and NumSamples 16.
  /// </summary>
  struct AudioProperties
  {
    public readonly int SampleRate;
    public readonly int Channels;
    public readonly int BitsPerSample;
    public readonly bool Float;
    public readonly Int64 NumSamples;
  }

  /// <summary>
  /// Num/Den form a rational unit. For example, Num 1 and Den 1000 make one unit a thousandth.
  /// </summary>
  struct TrackTimeBase
  {
    public int Num;
    public int Den;
  }

  /// <summary>
  /// Frame rate is FPSNumerator/FPSDenominator, so 30000/1001 gives about 29.97. The denominator is
  /// declared first, and that order is part of the layout. SARNum/SARDen likewise forms one ratio.
  /// </summary>
  struct VideoProperties
  {
    public readonly int Width;
    public readonly int Height;
    public readonly int FPSDenominator;
    public readonly int FPSNumerator;
    public readonly int NumFrames;
    public readonly PixelFormat PixelFormat;
    public readonly int SARNum;
    public readonly int SARDen;
    public readonly int CropTop;
    public readonly int CropBottom;
    public readonly int CropLeft;
    public readonly int CropRight;
    /// <summary>
    /// The twelve 4-byte fields before these, with the enum counting as an int, total 48 bytes.
    /// FirstTime therefore lands at offset 48 and LastTime at 56.
    /// </summary>
    public readonly double FirstTime;
    public readonly double LastTime;
  };

  /// <summary>
  /// Int-backed, so the member's number is passed straight through as TargetFormat to
  /// SetOutputFormat.
  /// </summary>
  enum PixelFormat : int
  {
    // only need values up to 2 - but populate up to 4:2:0 for warning avoidance
    FFMS_PIX_FMT_NONE = -1,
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


  // scochecker uses FFMS_API so we only need to define the functions of FFMS_API we actually use.
  // (calls to FFMS_Index_* and FFMS_GetPixFmt do not exist here etc.)
  sealed class FFMS2API
  {
    /// <summary>
    /// Callback type for MakeIndex's IP parameter. StdCall makes the marshalled function pointer
    /// use stdcall. The delegate instance must stay referenced for as long as native code may
    /// invoke it, or the garbage collector can reclaim it.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate int IndexCallbackDelegate(int State, Int64 Current,
      Int64 Total, IntPtr Private);

    [DllImport("ffms2.dll", EntryPoint = "_FFMS_Init@0",
      CallingConvention = CallingConvention.StdCall)]
    public static extern void Init();

    [DllImport("ffms2.dll", EntryPoint = "_FFMS_ClosestFrameFromDTS@12",
      CallingConvention = CallingConvention.StdCall)]
    public static extern int ClosestFrameFromDTS(IntPtr pFIV, Int64 DTS);

    /// <summary>
    /// The marshaller sizes the native error buffer from the StringBuilder's capacity. MsgSize must
    /// not exceed that capacity.
    /// </summary>
    [DllImport("ffms2.dll", EntryPoint = "_FFMS_CreateAudioSource@20",
      CallingConvention = CallingConvention.StdCall)]
    public static extern IntPtr CreateAudioSource(
        [In, MarshalAs(UnmanagedType.LPStr)]string SourceFile,
        int Track,
        IntPtr pTrackIndices,
        [MarshalAs(UnmanagedType.LPStr)]StringBuilder ErrorMsg,
        UInt32 MsgSize);

    [DllImport("ffms2.dll", EntryPoint = "_FFMS_CreateVideoSource@32",
      CallingConvention = CallingConvention.StdCall)]
    public static extern IntPtr CreateVideoSource(
        [In, MarshalAs(UnmanagedType.LPStr)]string SourceFile,
        int Track,
        IntPtr pTrackIndices,
        [In, MarshalAs(UnmanagedType.LPStr)]string PP,
        int Threads,
        int SeekMode,
        [MarshalAs(UnmanagedType.LPStr)]StringBuilder ErrorMsg,
        UInt32 MsgSize);

    [DllImport("ffms2.dll", EntryPoint = "_FFMS_DestroyAudioSource@4",
      CallingConvention = CallingConvention.StdCall)]
    public static extern void DestroyAudioSource(IntPtr pAudioBase);

    [DllImport("ffms2.dll", EntryPoint = "_FFMS_DestroyFrameIndex@4",
      CallingConvention = CallingConvention.StdCall)]
    public static extern void DestroyFrameIndex(IntPtr pFrameindex);

    [DllImport("ffms2.dll", EntryPoint = "_FFMS_DestroyVideoSource@4",
      CallingConvention = CallingConvention.StdCall)]
    public static extern void DestroyVideoSource(IntPtr pVideoBase);

    [DllImport("ffms2.dll", EntryPoint = "_FFMS_FindClosestKeyFrame@16",
      CallingConvention = CallingConvention.StdCall)]
    public static extern int FindClosestKeyFrame(IntPtr pFIV, int Frame,
        [MarshalAs(UnmanagedType.LPStr)]StringBuilder ErrorMsg,
        UInt32 MsgSize);

    [DllImport("ffms2.dll", EntryPoint = "_FFMS_FrameFromDTS@12",
      CallingConvention = CallingConvention.StdCall)]
    public static extern int FrameFromDTS(IntPtr pFIV, Int64 DTS);

    [DllImport("ffms2.dll", EntryPoint = "_FFMS_GetAudio@32",
      CallingConvention = CallingConvention.StdCall)]
    public static extern int GetAudio(IntPtr pAudioBase, IntPtr Buf,
        Int64 Start, Int64 Count,
        [MarshalAs(UnmanagedType.LPStr)]StringBuilder ErrorMsg,
        UInt32 MsgSize);

    [DllImport("ffms2.dll", EntryPoint = "_FFMS_GetAudioProperties@4",
      CallingConvention = CallingConvention.StdCall)]
    public static extern IntPtr GetAudioProperties(IntPtr pAudioBase);

    [DllImport("ffms2.dll", EntryPoint = "_FFMS_GetFirstTrackOfType@16",
       CallingConvention = CallingConvention.StdCall)]
    public static extern int GetFirstTrackOfType(IntPtr TrackIndices,
        TrackType TrackType,
        [MarshalAs(UnmanagedType.LPStr)]StringBuilder ErrorMsg,
        UInt32 MsgSize);

    [DllImport("ffms2.dll", EntryPoint = "_FFMS_GetFrame@16",
      CallingConvention = CallingConvention.StdCall)]
    public static extern IntPtr GetFrame(IntPtr pVideoBase, int n,
        [MarshalAs(UnmanagedType.LPStr)]StringBuilder ErrorMsg,
        UInt32 MsgSize);

    [DllImport("ffms2.dll", EntryPoint = "_FFMS_GetFrameByTime@20",
      CallingConvention = CallingConvention.StdCall)]
    public static extern IntPtr GetFrameByTime(IntPtr pVideoBase, double Time,
        [MarshalAs(UnmanagedType.LPStr)]StringBuilder ErrorMsg,
        UInt32 MsgSize);

    [DllImport("ffms2.dll", EntryPoint = "_FFMS_GetFrameInfo@16",
      CallingConvention = CallingConvention.StdCall)]
    public static extern IntPtr GetFrameInfo(IntPtr pFIV, int Frame,
        [MarshalAs(UnmanagedType.LPStr)]StringBuilder ErrorMsg,
        UInt32 MsgSize);

    [DllImport("ffms2.dll", EntryPoint = "_FFMS_GetNumFrames@4",
      CallingConvention = CallingConvention.StdCall)]
    public static extern int GetNumFrames(IntPtr pFIV);

    [DllImport("ffms2.dll", EntryPoint = "_FFMS_GetNumTracks@4",
      CallingConvention = CallingConvention.StdCall)]
    public static extern int GetNumTracks(IntPtr pTrackIndices);

    [DllImport("ffms2.dll", EntryPoint = "_FFMS_GetTITrackIndex@16",
      CallingConvention = CallingConvention.StdCall)]
    public static extern IntPtr GetTITrackIndex(IntPtr pTrackIndices, int Track,
        [MarshalAs(UnmanagedType.LPStr)]StringBuilder ErrorMsg,
        UInt32 MsgSize);

    //<warning<
    // suppress the 'not directly assigned to' warning for MarshalAsStruct 
    // as a direct assignment caused a crash.
#pragma warning disable 618
    
    [DllImport("ffms2.dll", EntryPoint = "_FFMS_GetTimeBase@4",
       CallingConvention = CallingConvention.StdCall)]
    public static extern IntPtr GetTimeBase(IntPtr pFIV);
    
#pragma warning restore 618
    //>warning>

    [DllImport("ffms2.dll", EntryPoint = "_FFMS_GetTrackType@4",
       CallingConvention = CallingConvention.StdCall)]
    public static extern int GetTrackType(IntPtr pFIV);

    [DllImport("ffms2.dll", EntryPoint = "_FFMS_GetVSTrackIndex@4",
      CallingConvention = CallingConvention.StdCall)]
    public static extern IntPtr GetVSTrackIndex(IntPtr pVideoBase);

    [DllImport("ffms2.dll", EntryPoint = "_FFMS_GetVideoProperties@4",
      CallingConvention = CallingConvention.StdCall)]
    public static extern IntPtr GetVideoProperties(IntPtr pVideoBase);

    [DllImport("ffms2.dll", EntryPoint = "_FFMS_MakeIndex@36",
      CallingConvention = CallingConvention.StdCall)]
    public static extern IntPtr MakeIndex(
        [In, MarshalAs(UnmanagedType.LPStr)]string SourceFile,
        int IndexMask,
        int DumpMask,
        [In, MarshalAs(UnmanagedType.LPStr)]string AudioFile,
        bool IgnoreDecodeErrors,
        IndexCallbackDelegate IP,
        IntPtr Private,
        [MarshalAs(UnmanagedType.LPStr)]StringBuilder ErrorMsg,
        UInt32 MsgSize);

    [DllImport("ffms2.dll", EntryPoint = "_FFMS_ReadIndex@12",
      CallingConvention = CallingConvention.StdCall)]
    public static extern IntPtr ReadIndex(
        [In, MarshalAs(UnmanagedType.LPStr)]string IndexFile,
        [MarshalAs(UnmanagedType.LPStr)]StringBuilder ErrorMsg,
        UInt32 MsgSize);

    [DllImport("ffms2.dll", EntryPoint = "_FFMS_ResetOutputFormat@4",
      CallingConvention = CallingConvention.StdCall)]
    public static extern void ResetOutputFormat(IntPtr pVideoBase);

    [DllImport("ffms2.dll", EntryPoint = "_FFMS_SetOutputFormat@24",
      CallingConvention = CallingConvention.StdCall)]
    public static extern int SetOutputFormat(IntPtr pVideoBase,
        PixelFormat TargetFormat,
        int Width, int Height,
        [MarshalAs(UnmanagedType.LPStr)]StringBuilder ErrorMsg,
        UInt32 MsgSize);

    [DllImport("ffms2.dll", EntryPoint = "_FFMS_WriteIndex@16",
      CallingConvention = CallingConvention.StdCall)]
    public static extern int WriteIndex(
        [In, MarshalAs(UnmanagedType.LPStr)]string IndexFile,
        IntPtr TrackIndices,
        [MarshalAs(UnmanagedType.LPStr)]StringBuilder ErrorMsg,
        UInt32 MsgSize);

    [DllImport("ffms2.dll", EntryPoint = "_FFMS_WriteTimecodes@16",
      CallingConvention = CallingConvention.StdCall)]
    public static extern int WriteTimecodes(IntPtr pFIV,
        [In, MarshalAs(UnmanagedType.LPStr)]string TimecodeFile,
        [MarshalAs(UnmanagedType.LPStr)]StringBuilder ErrorMsg,
        UInt32 MsgSize);
  }

  /// <summary>
  /// This is a class, so instances are shared by reference. Each constructor assigns all five
  /// fields and zeroes those it does not take. For example, FrameInfo(100, true) gives DTS 100,
  /// SampleStart 0, FilePos 0, FrameSize 0 and KeyFrame true.
  /// </summary>
  class FrameInfo
  {
    public Int64 DTS;
    public Int64 SampleStart;
    public Int64 FilePos;
    public UInt32 FrameSize;
    public bool KeyFrame;

    public FrameInfo(Int64 DTS, bool KeyFrame)
    {
      this.DTS = DTS;
      SampleStart = 0;
      FilePos = 0;
      FrameSize = 0;
      this.KeyFrame = KeyFrame;
    }

    public FrameInfo(Int64 DTS, Int64 SampleStart, bool KeyFrame)
    {
      this.DTS = DTS;
      this.SampleStart = SampleStart;
      FilePos = 0;
      FrameSize = 0;
      this.KeyFrame = KeyFrame;
    }

    //<warning<
    // suppress unused-but-assigned warning for SampleStart and FrameSize
#pragma warning  disable 0219

    public FrameInfo(Int64 SampleStart, Int64 FilePos, UInt32 FrameSize,
      bool KeyFrame)
    {
      // This overload fixes DTS at 0, so its records cannot be told apart by DTS from a frame
      // whose real DTS is 0.
      DTS = 0;
      this.SampleStart = SampleStart;
      this.FilePos = FilePos;
      this.FrameSize = FrameSize;
      this.KeyFrame = KeyFrame;
    }

#pragma warning  restore 0219
    //>warning>
  }

  // created a modified heavily stripped down frame buffer for two reasons:
  // (a) FFMS_GetFrame doesn't update SourceBuffer directly so we have to lock() 
  // both the output buffers and the frame buffer when obtaining a frame in 
  // FrameVisible - which was prohibitiative to thread performance. This is 
  // fixed in modified FFMS.DLL 1.9
  // (b) changing the ColourSpace should force a flush of the frame buffer but 
  // the overhead of changing the ColourSpace is getting the frame buffer to
  // modify itself so that subsequent frames don't match. Fixed in modified 
  // dll.

  class FrameBuffer : IDisposable
  {
    /// <summary>
    /// Parallel arrays: slot i holds a Bitmap and the frame number it was last tagged with, where
    /// -1 means untagged. currentpos is the next slot Enqueue hands out. It starts at 0 by default
    /// initialisation and stays within 0..num-1.
    /// </summary>
    private Bitmap[] framebitmapbuffer;
    private int[] framenumbuffer;
    private int num, currentpos;

    public FrameBuffer(int n, int width, int height)
    {
      // Both checks run before any allocation, so a rejected argument leaves no Bitmaps behind to
      // dispose.
      if (n < 1)
      {
        throw (new Exception("缓冲区小于1。"));
      }

      if (width < 1 || height < 1)
      {
        throw (new Exception("指定的图像尺寸非法。"));
      }

      framebitmapbuffer = new Bitmap[n];
      framenumbuffer = new int[n];

      for (int i = 0; i < n; ++i)
      {
        // Bitmap(width, height) uses the default 32bpp ARGB format. Every slot keeps this same
        // size for the buffer's lifetime.
        framebitmapbuffer[i] = new Bitmap(width, height);
        framenumbuffer[i] = -1;
      }

      num = n;
    }

    //here we also need indirect access to the underlying data
    public Bitmap Find(int framenum)
    {
      // A linear scan over all slots returns the first match, or null on a miss. If one frame
      // number was enqueued twice, the lower slot index wins. Passing -1 matches a still-untagged
      // slot.
      for (int i = 0; i < num; ++i)
      {
        if (framenumbuffer[i] == framenum)
        {
          return framebitmapbuffer[i];
        }
      }

      return null;
    }

    // where there is a cache miss, we take the Bitmap at the current 
    // (oldest) location, allow it to be overwritten by GetFrame, then 
    // requeue. Neater to do both this time so that we lock only for 
    // C# operations and then do actual decoding with the pointer we
    // took a copy of.
    // (and this avoids lock(this) which seemed to be a bit clunky anyway)
    public void Enqueue(int n, ref Bitmap b)
    {
      // Hands the caller the oldest slot's Bitmap through ref and tags it with n before the caller
      // writes into it. Subtracting num wraps correctly because currentpos only grows by one. With
      // num 3 the slots go 0, 1, 2, 0, so the fourth Enqueue reuses slot 0 and Find no longer
      // returns its old frame.
      b = framebitmapbuffer[currentpos];
      framenumbuffer[currentpos] = n;
      currentpos++;
      if (currentpos >= num)
      {
        currentpos = currentpos - num;
      }
    }

    /// <summary>
    /// Disposes every Bitmap, including ones already handed out by Enqueue or Find, so none of them
    /// may be used afterwards. The arrays themselves keep their references and tags.
    /// </summary>
    public void Dispose()
    {
      foreach (Bitmap b in framebitmapbuffer)
      {
        b.Dispose();
      }
    }
  }
}
