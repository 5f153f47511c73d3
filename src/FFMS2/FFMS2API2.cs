/*
 * Declares the native ffms2.dll entry points used to open a video through an index file, all with
 * the StdCall convention. File names go out as ANSI char pointers, and each call that can fail
 * takes an FFMS_ErrorInfo by ref so the library can write its message into the caller's buffer.
 * Handles come back as IntPtr and are passed on unchanged: an index handle feeds track lookup and
 * video source creation, and a video source handle feeds property, output-format and frame calls
 * until it is destroyed.
 */
using System;
using System.Runtime.InteropServices;
namespace QuavaBex.FFMS2
{
    class FFMS2API2
    {
        [DllImport("ffms2.dll", EntryPoint = "FFMS_Init", CallingConvention = CallingConvention.StdCall)]
        public static extern void Init(/* int */int CPUFeatures, /* int */ int UseUTF8Paths);

        /// <summary>
        /// Callers treat IntPtr.Zero as a failed read.
        /// </summary>
        [DllImport("ffms2.dll", EntryPoint = "FFMS_ReadIndex", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ReadIndex(/* const char */ [In][MarshalAs(UnmanagedType.LPStr)] string IndexFile,
         /* FFMS_ErrorInfo */ref FFMS_ErrorInfo ErrorMsg);


        /// <summary>
        /// Callers treat -1 as meaning the index has no track of the requested type.
        /// </summary>
        [DllImport("ffms2.dll", EntryPoint = "FFMS_GetFirstTrackOfType", CallingConvention = CallingConvention.StdCall)]
        public static extern int GetFirstTrackOfType(
      IntPtr pTrackIndices,/* struct FFMS_Index */
     FFMS_TrackType TrackType,
          ref FFMS_ErrorInfo ErrorMsg);

        //创建视频base
        [DllImport("ffms2.dll", EntryPoint = "FFMS_CreateVideoSource", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr CreateVideoSource(
        /* const char */ [In][MarshalAs(UnmanagedType.LPStr)] string SourceFile,
        /* int */ int Track,
         IntPtr pTrackIndices,/* struct FFMS_Index */
        /* int */int Threads,
        /* int */int SeekMode,
          /*FFMS_ErrorInfo */ ref FFMS_ErrorInfo ErrorMsg);

        [DllImport("ffms2.dll", EntryPoint = "FFMS_GetVideoProperties", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr GetVideoProperties(IntPtr pVideoBase);

        [DllImport("ffms2.dll", EntryPoint = "FFMS_GetFrame", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr GetFrame(
        IntPtr pVideoBase,
        /* int */ int n,
            /*FFMS_ErrorInfo */ ref FFMS_ErrorInfo ErrorMsg
        );

        /// <summary>
        /// pTargetFormat points to a list of int format codes ending in -1, not to a single value;
        /// Width and Height set the size of the frames GetFrame returns afterwards.
        /// </summary>
        [DllImport("ffms2.dll", EntryPoint = "FFMS_SetOutputFormatV2", CallingConvention = CallingConvention.StdCall)]
        public static extern int SetOutputFormatV2(
        IntPtr pVideoBase,/* struct FFMS_VideoSource */
         /* const int64 */ IntPtr pTargetFormat, /* int */  int Width, /* int */   int Height,
            int Resizer,
          ref FFMS_ErrorInfo ErrorMsg);



        [DllImport("ffms2.dll", EntryPoint = "FFMS_GetPixFmt", CallingConvention = CallingConvention.StdCall)]
        public static extern int GetPixFmt(/* const char */ [In][MarshalAs(UnmanagedType.LPStr)] string pix);


        //销毁
        [DllImport("ffms2.dll", EntryPoint = "FFMS_DestroyIndex", CallingConvention = CallingConvention.StdCall)]
        public static extern void DestroyIndex(IntPtr pTrackIndices);
        /// <summary>
        /// Each Destroy call takes a handle returned by ReadIndex or CreateVideoSource
        /// respectively.
        /// </summary>
        [DllImport("ffms2.dll", EntryPoint = "FFMS_DestroyVideoSource", CallingConvention = CallingConvention.StdCall)]
        public static extern void DestroyVideoSource(IntPtr pVideoBase);
    }
}
