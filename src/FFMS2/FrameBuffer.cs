using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace QuavaBex.FFMS2
{
	/// <summary>
	/// 图像的缓存
	/// </summary>
	class FrameBuffer : IDisposable
	{
		/// <summary>
		/// 帧缓存的图像
		/// </summary>
		Bitmap[] framebitmapbuffer;
		/// <summary>
		/// 帧缓存图像对应的帧数
		/// </summary>
		int[] framenumbuffer;
		/// <summary>
		/// 帧缓存的数目
		/// </summary>
		int num;
		/// <summary>
		/// 帧缓存坐标
		/// </summary>
		int currentpos;
		/// <summary>
		/// 指定帧缓存的数目和视频分辨率
		/// </summary>
		/// <param name="n">缓存的数目</param>
		/// <param name="width">视频宽度</param>
		/// <param name="height">视频高度</param>
		public FrameBuffer(int n, int width, int height)
		{
			// At least one slot is needed, because Enqueue always hands back a slot.
			if(n < 1)
			{
				throw new Exception("缓冲区小于1。");
			}
			if(width < 1 || height < 1)
			{
				throw new Exception("指定的图像尺寸非法。");
			}
			framebitmapbuffer = new Bitmap[n];
			framenumbuffer = new int[n];
			for(int i=0;i<n;i++)
			{
				// All bitmaps are allocated up front and reused for the life of the buffer, so
				// decoding never allocates new images.
				framebitmapbuffer[i] = new Bitmap(width, height);
				// -1 marks an empty slot, since real frame numbers start at 0.
				framenumbuffer[i] = -1;
			}
			num = n;
		}

		/// <summary>
		/// 查找图像
		/// </summary>
		/// <param name="framenum">帧数</param>
		/// <returns>图像</returns>
		public Bitmap Find(int framenum)
		{
			// Linear scan over every slot; with duplicate frame numbers the lowest slot wins.
			for(int i=0;i<num;i++)
			{
				if(framenumbuffer[i] == framenum)
				{
					return framebitmapbuffer[i];
				}
			}
			return null;
		}

		/// <summary>
		/// 写入图像和帧数到缓存中
		/// </summary>
		/// <param name="n">帧数</param>
		/// <param name="b">图像</param>
		public void Enqueue(int n, ref Bitmap b)
		{
			// Round-robin: the slot written longest ago is overwritten and returned to the caller,
			// who fills its pixels.
			b = framebitmapbuffer[currentpos];
			framenumbuffer[currentpos] = n;
			currentpos++;
			if(currentpos >= num)
			{
				// Wraps currentpos back to 0 after the last slot, so it stays in the range 0 to
				// num-1.
				currentpos -= num;
			}
		}
		/// <summary>
		/// 释放
		/// </summary>
		public void Dispose()
		{
			// The bitmaps still held by callers become unusable after this.
			foreach(Bitmap b in framebitmapbuffer)
			{
				b.Dispose();
			}
		}
	}
}
