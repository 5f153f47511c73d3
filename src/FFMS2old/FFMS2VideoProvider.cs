/*
 * Decodes frames of a video through FFMS2 into 24-bit GDI+ bitmaps, caches them in a FrameBuffer
 * ring, and exposes keyframe numbers and per-frame timestamps. Load builds or reuses a temp-folder
 * index named from the hashed path, opens the first video track, sets BGR24 output at the size
 * reported in the video properties, then reads keyframes from the index file and timestamps from a
 * timecode file. Every native call reports errors as text in the shared errs builder, passed in
 * together with its capacity. GetFrameBitmap sets currentframe, and the keyframe search methods
 * read it.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace QuavaBex.FFMS2old
{
	/// <summary>
	/// 基于FFMS2的视频处理
	/// </summary>
	class FFMS2VideoProvider : IDisposable
	{
		/// <summary>
		/// 视频属性
		/// </summary>
		VideoProperties videoproperties;
		/// <summary>
		/// 视频基础结构
		/// </summary>
		IntPtr videobase;
		/// <summary>
		/// 帧缓存
		/// </summary>
		AVFrameLite framecache;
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
		StringBuilder errs;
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
		public VideoProperties Videoproperties
		{
			get
			{
				return this.videoproperties;
			}
		}
		/// <summary>
		/// 指定一个视频文件
		/// </summary>
		/// <param name="filename">视频文件的全路径</param>
		public FFMS2VideoProvider(string filename) : this(filename, null)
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
		public FFMS2VideoProvider(string filename, FFMS2API.IndexCallbackDelegate icd)
		{
			// A 1000-character builder shared by every FFMS2 call, each of which is passed
			// Capacity as the buffer size. The exceptions read it back with ToString.
			errs = new StringBuilder(1000);
			Load(filename, icd, Const.FFMS2VideoProviderFrameBuffer);
		}
		/// <summary>
		/// 指定一个视频文件和缓存大小
		/// </summary>
		/// <param name="filename">视频文件的全路径</param>
		/// <param name="framecacheCount">帧缓存的大小</param>
		public FFMS2VideoProvider(string filename, int framecacheCount)
		{
			errs = new StringBuilder(1000);
			Load(filename, null, framecacheCount);
		}
		#region 公共类
		/// <summary>
		/// 获取当前帧的图像
		/// </summary>
		/// <returns>获取当前帧的图像</returns>
		public Bitmap GetFrameBitmap()
		{
			return GetFrameBitmap(currentframe);
		}
		/// <summary>
		/// 根据帧数获取图像
		/// </summary>
		/// <param name="n">第几帧</param>
		/// <returns>获取到的图像</returns>
		public Bitmap GetFrameBitmap(int n)
		{
			// A cache hit returns without decoding and still becomes the current frame.
			if (n < 0 || n >= videoproperties.NumFrames)
			{
				throw new Exception("指定的帧数超过最大值");
			}
			// Find scans every slot; slots never filled carry -1, which the range check above
			// keeps from matching.
			Bitmap bitmap = fb.Find(n);
			if (bitmap != null)
			{
				currentframe = n;
				return bitmap;
			}
			// On a decode failure the method returns null, and currentframe keeps its old value.
			IntPtr ptr = FFMS2API.GetFrame(videobase, n, errs, (uint)errs.Capacity);
			if(ptr == IntPtr.Zero)
			{
				return null;
			}
			framecache = (AVFrameLite)Marshal.PtrToStructure(ptr, typeof(AVFrameLite));
			// The width and height match the ones passed to SetOutputFormat and FrameBuffer, so
			// the copied frame fills the cached bitmap exactly.
			bitmapData.Width = videoproperties.Width;
			bitmapData.Height = videoproperties.Height;
			bitmapData.PixelFormat = System.Drawing.Imaging.PixelFormat.Format24bppRgb;
			// The decoder's row pitch for plane 0 is used, so padded rows are read correctly.
			bitmapData.Stride = framecache.Linesize0;
			bitmapData.Scan0 = framecache.Data0;
			// The ring reuses bitmaps: with a cache of 3, decoding frames 5, 6, 7 and then 8
			// overwrites the bitmap returned for 5. The FrameBuffer owns these bitmaps, so callers
			// must not dispose them.
			fb.Enqueue(n, ref bitmap);
			// With UserInputBuffer, bitmapData points at the decoded frame, so UnlockBits copies
			// those pixels into the cached bitmap.
			bitmap.LockBits(framedataRectangle, ImageLockMode.WriteOnly | ImageLockMode.UserInputBuffer, System.Drawing.Imaging.PixelFormat.Format24bppRgb, bitmapData);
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
			// With keyframes [0, 30, 60]: current 30 yields 60, current 45 (insertion point 2)
			// yields 60, and current 70 (insertion point 3) yields NumFrames-1. An empty list
			// always yields NumFrames-1.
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
			// With keyframes [0, 30, 60]: current 30 yields 0, current 45 (insertion point 2,
			// minus one) yields 30, and current 0 yields 0. An empty list always yields 0.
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
		/// 加载视频并获取关键帧列表
		/// </summary>
		/// <param name="filename">视频文件的全路径</param>
		/// <param name="icd">索引建立的回调</param>
		/// <param name="framecacheCount">帧缓存的大小</param>
		void Load(string filename, FFMS2API.IndexCallbackDelegate icd, int framecacheCount)
		{
			if (!File.Exists(filename))
			{
				throw new Exception("文件不存在");
			}
			FFMS2API.Init();
			index = IntPtr.Zero;
			// The name depends only on the path hash, so reopening a path reuses its index. An
			// unreadable index is rebuilt and written again.
			indexfile = Path.GetTempPath() + encodeFilename(filename) + ".ffms2index";
			if (File.Exists(indexfile))
			{
				IntPtr indextemp = FFMS2API.ReadIndex(indexfile, errs, (uint)errs.Capacity);
				if (indextemp == IntPtr.Zero)
				{
					indextemp = FFMS2API.MakeIndex(filename, 0, 0, null, true, icd, IntPtr.Zero, errs, (uint)errs.Capacity);
					if(indextemp == IntPtr.Zero)
					{
						throw new Exception("MakeIndex出错，无法创建索引\n" + errs.ToString());
					}
					FFMS2API.WriteIndex(indexfile, indextemp, errs, (uint)errs.Capacity);
				}
				index = indextemp;
			}
			else
			{
				index = FFMS2API.MakeIndex(filename, 0, 0, null, true, icd, IntPtr.Zero, errs, (uint)errs.Capacity);
				if (index == IntPtr.Zero)
				{
					throw new Exception("MakeIndex出错，无法创建索引\n" + errs.ToString());
				}
				FFMS2API.WriteIndex(indexfile, index, errs, (uint)errs.Capacity);
			}
			int videoTrack = FFMS2API.GetFirstTrackOfType(index, TrackType.FFMS_TYPE_VIDEO, errs, (uint)errs.Capacity);
			if (videoTrack == -1)
			{
				throw new Exception("GetFirstTrackOfType出错\n" + errs.ToString());
			}
			// The decoder is given one thread per logical processor.
			videobase = FFMS2API.CreateVideoSource(filename, videoTrack, index, string.Empty, System.Environment.ProcessorCount, 1, errs, (uint)errs.Capacity);
			if (videobase == IntPtr.Zero)
			{
				throw new Exception("CreateVideoSource出错\n" + errs.ToString());
			}
			IntPtr vp = FFMS2API.GetVideoProperties(videobase);
			if(vp == IntPtr.Zero)
			{
				throw new Exception("GetVideoProperties出错\n" + errs.ToString());
			}
			videoproperties = (VideoProperties)Marshal.PtrToStructure(vp, typeof(VideoProperties));
			// BGR24 matches the B, G, R byte order of GDI+ Format24bppRgb used in GetFrameBitmap.
			int i = FFMS2API.SetOutputFormat(videobase, PixelFormat.FFMS_PIX_FMT_BGR24, videoproperties.Width, videoproperties.Height, errs, (uint)errs.Capacity);
			if (i != 0)
			{
				 throw new Exception("SetOutputFormat出错\n" + errs.ToString());
			}
			// All cached bitmaps are allocated up front. A count below 1 makes FrameBuffer throw.
			fb = new FrameBuffer(framecacheCount, videoproperties.Width, videoproperties.Height);
			bitmapData = new BitmapData();
			framedataRectangle = new Rectangle(0, 0, videoproperties.Width, videoproperties.Height);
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
			// Frame i's flag byte sits at offset 60 + 32*i: one byte is read and 31 are skipped
			// per frame. A file shorter than that makes ReadBoolean throw.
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
			// Any failure fails Load with its cause.
			try
			{
				string timecodestr = Path.GetTempFileName();
				int videoTrack = FFMS2API.GetFirstTrackOfType(index, TrackType.FFMS_TYPE_VIDEO, errs, (uint)errs.Capacity);
				if (videoTrack == -1)
				{
					throw new Exception("查找轨道出错");
				}
				IntPtr IT = FFMS2API.GetTITrackIndex(index, videoTrack, errs, (uint)errs.Capacity);
				if(IT == IntPtr.Zero)
				{
					throw new Exception("GetTITrackIndex出错");
				}
				int r = FFMS2API.WriteTimecodes(IT, timecodestr, errs, (uint)errs.Capacity);
				if(r != 0)
				{
					throw new Exception("WriteTimecodes出错");
				}
				timecode = new List<double>();
				StreamReader sr = new StreamReader(timecodestr);
				// The header is compared ignoring case and surrounding spaces. An empty file makes
				// ReadLine return null and Trim throw, and the catch below wraps that.
				if (sr.ReadLine().Trim().ToLower() != "# timecode format v2")
				{
					throw new Exception();
				}
				while (sr.Peek() != -1)
				{
					double n = 0;
					// An unparsable line is stored as 0, so each entry stays at the position of
					// its line.
					double.TryParse(sr.ReadLine().Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out n);
					timecode.Add(n);
				}
				sr.Close();
				File.Delete(timecodestr);
			}
			catch (Exception e)
			{
				// timecode is cleared, and the wrapped message keeps the original cause.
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
			// Hashes the UTF-16 bytes of the path exactly as written.
			sha1.ComputeHash(ByteConverter.GetBytes(filename));
			StringBuilder sb = new StringBuilder(64);
			// Bytes are appended as unpadded decimal, so 7 and 200 give "7200"; the result has 20
			// to 60 digits.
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
			// Handles that are still zero are skipped, so index and video source are destroyed
			// only when they were created.
			if (index != IntPtr.Zero)
			{
				FFMS2API.DestroyFrameIndex(index);
			}
			if (videobase != IntPtr.Zero)
			{
				FFMS2API.DestroyVideoSource(videobase);
			}
			fb.Dispose();
		}
		#endregion
	}
}
