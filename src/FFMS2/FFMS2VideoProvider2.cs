/*
 * Opens a video through the FFMS2 native library and serves its frames as 24-bit GDI+ bitmaps,
 * together with its keyframe numbers and per-frame timestamps. Each constructor runs Load, which
 * builds or reuses an index file in the temp folder, opens the first video track, sets BGR24
 * output at frame 0's size, then reads keyframe flags from the index file and timestamps from a
 * timecode file. GetFrameBitmap first looks in a FrameBuffer ring of preallocated bitmaps, and on
 * a miss it decodes into the ring's next slot. The keyframe search methods read the currentframe
 * value that GetFrameBitmap sets. Dispose releases the native index, the video source, the bitmaps
 * and the error buffer.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace QuavaBex.FFMS2
{
	/// <summary>
	/// 基于FFMS2的视频处理
	/// </summary>
	class FFMS2VideoProvider2 : IDisposable
	{
		/// <summary>
		/// 视频属性
		/// </summary>
		FFMS_VideoProperties videoproperties;
		/// <summary>
		/// 视频基础结构
		/// </summary>
		IntPtr videobase;
		/// <summary>
		/// 帧缓存
		/// </summary>
		FFMS_Frame framecache;
		/// <summary>
		/// 当前帧
		/// </summary>
		int currentframe;
		/// <summary>
		/// 缓存
		/// </summary>
		FrameBuffer fb;
		/// <summary>
		/// 错误信息
		/// </summary>
		FFMS_ErrorInfo errinfo;
		/// <summary>
		/// BitmapData缓存
		/// </summary>
		BitmapData bitmapData;
		/// <summary>
		/// 矩阵缓存
		/// </summary>
		Rectangle framedataRectangle;
		/// <summary>
		/// 索引文件的路径
		/// </summary>
		string indexfile;
		/// <summary>
		/// 关键帧列表
		/// </summary>
		List<int> keyframeslist;
		/// <summary>
		/// PTS列表
		/// </summary>
		List<double> timecode;
		/// <summary>
		/// 获取视频的时间戳列表
		/// </summary>
		public double[] TimeCode
		{
			get
			{
				// Returns a copy, so changes to the returned array do not reach the stored list.
				return this.timecode.ToArray();
			}
		}
		/// <summary>
		/// 获取视频的关键帧列表
		/// </summary>
		public int[] KeyFrameList
		{
			get
			{
				// Frame numbers are in ascending order because getKeyFramesList adds them while
				// counting up.
				return this.keyframeslist.ToArray();
			}
		}
		/// <summary>
		/// 当前帧
		/// </summary>
		public int Currentframe
		{
			get
			{
				return this.currentframe;
			}
		}
		/// <summary>
		/// 视频属性
		/// </summary>
		public FFMS_VideoProperties Videoproperties
		{
			get
			{
				return this.videoproperties;
			}
		}
		/// <summary>
		/// 获取当前帧
		/// </summary>
		public FFMS_Frame Frame
		{
			get
			{
				// Holds the last frame actually decoded, which is frame 0 right after Load; a
				// cache hit in GetFrameBitmap does not update it.
				return this.framecache;
			}
		}
		/// <summary>
		/// 指定一个视频文件
		/// </summary>
		/// <param name="filename">视频文件的全路径</param>
		public FFMS2VideoProvider2(string filename) : this(filename, null)
		{
		}
		/// <summary>
		/// 索引
		/// </summary>
		IntPtr index = IntPtr.Zero;
		/// <summary>
		/// 指定一个视频文件和索引建立的回调
		/// </summary>
		/// <param name="filename">视频文件的全路径</param>
		/// <param name="icd">索引建立的回调</param>
		public FFMS2VideoProvider2(string filename, FFMS2API2.IndexCallbackDelegate icd)
		{
			// A failed load frees what it had opened before the error reaches the caller.
			try { Load(filename, icd, Const.FFMS2VideoProviderFrameBuffer); }
			catch { Dispose(); throw; }
		}
		/// <summary>
		/// 指定一个视频文件和缓存大小
		/// </summary>
		/// <param name="filename">视频文件的全路径</param>
		/// <param name="framecacheCount">帧缓存的大小</param>
		public FFMS2VideoProvider2(string filename, int framecacheCount)
		{
			try { Load(filename, null, framecacheCount); }
			catch { Dispose(); throw; }
		}
		#region 公共类
		/// <summary>
		/// 获取当前帧的图像
		/// </summary>
		/// <returns>获取当前帧的图像</returns>
		public Bitmap GetFrameBitmap()
		{
			// currentframe starts at 0 and Load does not put frame 0 into the ring, so a first
			// call decodes frame 0 again.
			return GetFrameBitmap(currentframe);
		}
		/// <summary>
		/// 根据帧数获取图像
		/// </summary>
		/// <param name="n">第几帧</param>
		/// <returns>获取到的图像</returns>
		public Bitmap GetFrameBitmap(int n)
		{
			// A cache hit below returns without decoding and still becomes the current frame.
			if (n < 0 || n >= videoproperties.NumFrames)
			{
				throw new Exception("指定的帧数超过最大值");
			}
			// Find scans every slot; slots never filled carry frame number -1, and the range check
			// above keeps that from matching.
			Bitmap bitmap = fb.Find(n);
			if (bitmap != null)
			{
				currentframe = n;
				return bitmap;
			}
			// On a decode failure the method returns null, currentframe keeps its old value, and
			// errinfo holds the message.
			IntPtr ptr = FFMS2API2.GetFrame(videobase, n, ref errinfo);
			if(ptr == IntPtr.Zero)
			{
				return null;
			}
			framecache = (FFMS_Frame)Marshal.PtrToStructure(ptr, typeof(FFMS_Frame));
			bitmapData.Width = framecache.EncodedWidth;
			bitmapData.Height = framecache.EncodedHeight;
			bitmapData.PixelFormat = PixelFormat.Format24bppRgb;
			// Stride takes the decoder's row pitch for plane 0, so padded rows are read correctly;
			// GDI+ Format24bppRgb stores bytes as B, G, R, which matches the BGR24 output chosen
			// in Load.
			bitmapData.Stride = framecache.Linesize0;
			bitmapData.Scan0 = framecache.Data0;
			// Enqueue hands back the ring's next bitmap and relabels it with n: with a cache of 3,
			// decoding frames 5, 6, 7 and then 8 writes 8 into the bitmap that held 5. The
			// FrameBuffer owns the bitmaps, so the caller must not dispose them.
			fb.Enqueue(n, ref bitmap);
			// With UserInputBuffer, LockBits/UnlockBits move the pixels at Scan0 into the cached
			// bitmap; the rectangle is the encoded size fixed in Load.
			bitmap.LockBits(framedataRectangle, ImageLockMode.WriteOnly | ImageLockMode.UserInputBuffer, PixelFormat.Format24bppRgb, bitmapData);
			bitmap.UnlockBits(bitmapData);
			currentframe = n;
			return bitmap;
		}
		/// <summary>
		/// 获取下一个最近的关键帧的索引
		/// </summary>
		/// <returns>下一个最近的关键帧的索引</returns>
		public int GetNextClosestKeyFrameIndex()
		{
			// BinarySearch needs the list to be ascending. With keyframes [0, 30, 60]: current 30
			// is found at 1 and yields 60; current 45 gives ~2, so 60; current 70 gives an
			// insertion point of 3, past the end, so NumFrames-1. An empty list always yields
			// NumFrames-1.
			int index = keyframeslist.BinarySearch(currentframe);
			if (index >= 0)
			{
				index++;
				if (index >= keyframeslist.Count)
				{
					return videoproperties.NumFrames - 1;
				}
				return keyframeslist[index];
			}
			else
			{
				index = ~index;
				if (index >= keyframeslist.Count)
				{
					return videoproperties.NumFrames - 1;
				}
				return keyframeslist[index];
			}
		}
		/// <summary>
		/// 获取上一个最近的关键帧的索引
		/// </summary>
		/// <returns>上一个最近的关键帧的索引</returns>
		public int GetPrevClosestKeyFrameIndex()
		{
			// With keyframes [0, 30, 60]: current 30 steps back to 0; current 45 has insertion
			// point 2, minus one gives 30; current 0 steps to -1, so 0 is returned. An empty list
			// always yields 0.
			int index = keyframeslist.BinarySearch(currentframe);
			if (index >= 0)
			{
				index--;
				if (index < 0)
				{
					return 0;
				}
				return keyframeslist[index];
			}
			else
			{
				index = ~index;
				index--;
				if (index < 0)
				{
					return 0;
				}
				return keyframeslist[index];
			}
		}
		#endregion
		#region 加载视频
		/// <summary>
		/// 加载视频并获取时间戳列表
		/// </summary>
		/// <param name="filename">视频文件的全路径</param>
		/// <param name="icd">索引建立的回调</param>
		/// <param name="framecacheCount">帧缓存的大小</param>
		void Load(string filename, FFMS2API2.IndexCallbackDelegate icd, int framecacheCount)
		{
			if (!File.Exists(filename))
			{
				throw new Exception("文件不存在");
			}
			// Initialises the library before any other FFMS2 call in this method.
			FFMS2API2.Init(0, 0);
			index = IntPtr.Zero;
			errinfo = new FFMS_ErrorInfo();
			// FFMS2 writes error text into this 10000-byte unmanaged buffer; the exceptions below
			// read it with PtrToStringAnsi, and Dispose frees it.
			errinfo.Buffer = Marshal.AllocHGlobal(10000);
			errinfo.BufferSize = 10000;
			errinfo.ErrorType = (int)FFMS_Errors.FFMS_ERROR_SUCCESS;
			errinfo.SubType = (int)FFMS_Errors.FFMS_ERROR_SUCCESS;
			// The index name depends only on the path hash, so reopening the same path skips
			// indexing. An index file that exists but fails to read is rebuilt and overwritten.
			indexfile = Path.GetTempPath() + encodeFilename(filename) + ".ffms2index";
			if (File.Exists(indexfile))
			{
				IntPtr indextemp = FFMS2API2.ReadIndex(indexfile, ref errinfo);
				if (indextemp == IntPtr.Zero)
				{
					indextemp = FFMS2API2.MakeIndex(filename, 0, 0, null, IntPtr.Zero, 0, icd, IntPtr.Zero, ref errinfo);
					if(indextemp == IntPtr.Zero)
					{
						throw new Exception("MakeIndex出错，无法创建索引\n" + Marshal.PtrToStringAnsi(errinfo.Buffer));
					}
					FFMS2API2.WriteIndex(indexfile, indextemp, ref errinfo);
				}
				index = indextemp;
			}
			else
			{
				index = FFMS2API2.MakeIndex(filename, 0, 0, null, IntPtr.Zero, 0, icd, IntPtr.Zero, ref errinfo);
				if (index == IntPtr.Zero)
				{
					throw new Exception("MakeIndex出错，无法创建索引\n" + Marshal.PtrToStringAnsi(errinfo.Buffer));
				}
				FFMS2API2.WriteIndex(indexfile, index, ref errinfo);
			}
			int videoTrack = FFMS2API2.GetFirstTrackOfType(index, FFMS_TrackType.FFMS_TYPE_VIDEO, ref errinfo);
			if (videoTrack == -1)
			{
				throw new Exception("GetFirstTrackOfType出错\n" + Marshal.PtrToStringAnsi(errinfo.Buffer));
			}
			// The decoder is given one thread per logical processor.
			videobase = FFMS2API2.CreateVideoSource(filename, videoTrack, index, System.Environment.ProcessorCount, (int)FFMS_SeekMode.FFMS_SEEK_NORMAL, ref errinfo);
			if (videobase == IntPtr.Zero)
			{
				throw new Exception("CreateVideoSource出错\n" + Marshal.PtrToStringAnsi(errinfo.Buffer));
			}
			IntPtr vp = FFMS2API2.GetVideoProperties(videobase);
			if(vp == IntPtr.Zero)
			{
				throw new Exception("GetVideoProperties出错\n" + Marshal.PtrToStringAnsi(errinfo.Buffer));
			}
			videoproperties = (FFMS_VideoProperties)Marshal.PtrToStructure(vp, typeof(FFMS_VideoProperties));
			
			// Frame 0 is decoded only to learn the encoded size. If this fails, Load fails.
			IntPtr frame_temp = FFMS2API2.GetFrame(videobase, 0, ref errinfo);
			if (frame_temp == IntPtr.Zero)
			{
				throw new Exception("GetFrame出错\n" + Marshal.PtrToStringAnsi(errinfo.Buffer));
			}
			framecache = (FFMS_Frame)Marshal.PtrToStructure(frame_temp, typeof(FFMS_Frame));
			
			// Two 4-byte ints: the BGR24 code, then -1 to end FFMS2's format list. The buffer is
			// freed right after the call, whether the call succeeds or fails.
			IntPtr pix_fmts = Marshal.AllocHGlobal(2 * 4);
			Marshal.WriteInt32(pix_fmts, (int)PixelFormat.FFMS_PIX_FMT_BGR24);
			Marshal.WriteInt32(pix_fmts, 4, -1);
			int i = FFMS2API2.SetOutputFormatV2(videobase, pix_fmts, framecache.EncodedWidth, framecache.EncodedHeight, (int)FFMS_Resizers.FFMS_RESIZER_LANCZOS, ref errinfo);
			Marshal.FreeHGlobal(pix_fmts);
			if (i != 0)
			{
				 throw new Exception("SetOutputFormat出错\n" + Marshal.PtrToStringAnsi(errinfo.Buffer));
			}
			// Every cached bitmap is allocated here at frame 0's size. A count below 1 makes
			// FrameBuffer throw, which fails Load.
			fb = new FrameBuffer(framecacheCount, framecache.EncodedWidth, framecache.EncodedHeight);
			bitmapData = new BitmapData();
			framedataRectangle = new Rectangle(0, 0, framecache.EncodedWidth, framecache.EncodedHeight);
			// Any failure in reading keyframes or timecodes fails Load.
			getKeyFramesList();
			getTimeCode();
		}
		/// <summary>
		/// 从index文件获取关键帧列表
		/// </summary>
		void getKeyFramesList()
		{
			FileStream fs = new FileStream(indexfile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			BinaryReader br = new BinaryReader(fs);
			keyframeslist = new List<int>();
			// After skipping 60 bytes, each frame reads one byte as its flag and skips 31 more, so
			// frame i's flag sits at offset 60 + 32*i. A file shorter than NumFrames records makes
			// ReadBoolean throw.
			br.BaseStream.Seek(60, SeekOrigin.Begin);
			bool flag = false;
			for (int i = 0; i < videoproperties.NumFrames; i++)
			{
				flag = br.ReadBoolean();
				br.BaseStream.Seek(31, SeekOrigin.Current);
				if (flag)
				{
					keyframeslist.Add(i);
				}
			}
			br.Close();
			fs.Dispose();
		}
		/// <summary>
		/// 获取PTS列表
		/// </summary>
		void getTimeCode()
		{
			try
			{
				// Each call creates a new temp file for FFMS2 to write into, deleted once read.
				string timecodestr = Path.GetTempFileName();
				int videoTrack = FFMS2API2.GetFirstTrackOfType(index, FFMS_TrackType.FFMS_TYPE_VIDEO, ref errinfo);
				if (videoTrack == -1)
				{
					throw new Exception("查找轨道出错");
				}
				IntPtr trackinfo = FFMS2API2.GetTrackFromIndex(index, videoTrack);
				if(trackinfo == IntPtr.Zero)
				{
					throw new Exception("GetTrackFromIndex出错");
				}
				int r = FFMS2API2.WriteTimecodes(trackinfo, timecodestr, ref errinfo);
				if(r != 0)
				{
					throw new Exception("WriteTimecodes出错");
				}
				timecode = new List<double>();
				StreamReader sr = new StreamReader(timecodestr);
				// The first line must equal the header, ignoring case and surrounding spaces. An
				// empty file makes ReadLine return null and Trim throw, and the catch below wraps
				// that like any other error.
				if (sr.ReadLine().Trim().ToLower() != "# timecode format v2")
				{
					throw new Exception();
				}
				while (sr.Peek() != -1)
				{
					double n = 0;
					// A line that does not parse leaves n at 0 and still adds an entry, so each
					// entry stays at the position of its line.
					double.TryParse(sr.ReadLine().Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out n);
					timecode.Add(n);
				}
				sr.Close();
				File.Delete(timecodestr);
			}
			catch (Exception e)
			{
				// The exception carries the inner message and propagates out of Load, so the
				// constructor disposes the provider.
				timecode = null;
				throw new Exception("获取时间戳出错\n" + e.Message);
			}
		}
		/// <summary>
		/// 为视频文件路径编码一个字符串
		/// </summary>
		/// <param name="filename">视频文件的全路径</param>
		/// <returns>编码后的文件名</returns>
		string encodeFilename(string filename)
		{
			System.Security.Cryptography.SHA1 sha1 = System.Security.Cryptography.SHA1.Create();
			UnicodeEncoding ByteConverter = new UnicodeEncoding();
			// Hashes the UTF-16 bytes of the path exactly as given, so two spellings of the same
			// file get different index files.
			sha1.ComputeHash(ByteConverter.GetBytes(filename));
			StringBuilder sb = new StringBuilder(64);
			// Each hash byte is appended as unpadded decimal, so bytes 7 and 200 give "7200"; the
			// 20 bytes give 20 to 60 digits.
			foreach(byte b in sha1.Hash)
			{
				sb.Append(b.ToString());
			}
			return sb.ToString();
		}
		/// <summary>
		/// 释放
		/// </summary>
		public void Dispose()
		{
			// Handles that are still zero are skipped, so Dispose can run after a Load that failed
			// partway.
			if (index != IntPtr.Zero)
			{
				FFMS2API2.DestroyIndex(index);
			}
			if (videobase != IntPtr.Zero)
			{
				FFMS2API2.DestroyVideoSource(videobase);
			}
			if (fb != null) fb.Dispose();
			// Zeroing Buffer after freeing it keeps a second Dispose from freeing it again.
			if (errinfo.Buffer != IntPtr.Zero) { Marshal.FreeHGlobal(errinfo.Buffer); errinfo.Buffer = IntPtr.Zero; }
		}
		#endregion
	}
}
