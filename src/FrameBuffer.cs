/*
 * Keeps a fixed ring of preallocated bitmaps of one size, each tagged with a frame number. Find
 * returns the bitmap of a cached frame or null. Enqueue hands out the next slot for a new frame,
 * reusing the oldest once all are taken.
 */
using System;
using System.Drawing;

namespace QuavaBex
{
    class FrameBuffer : IDisposable
    {
        private Bitmap[] framebitmapbuffer;
        private int[] framenumbuffer;
        private int num;
        private int currentpos;

        public FrameBuffer(int n, int width, int height)
        {
            if (n < 1)
            {
                throw new Exception("缓冲区小于1。");
            }

            if (width <= 0 || height <= 0)
            {
                throw new Exception("指定的图像尺寸非法。");
            }

            this.framebitmapbuffer = new Bitmap[n];
            this.framenumbuffer = new int[n];

            for (int i = 0; i < n; i++)
            {
                this.framebitmapbuffer[i] = new Bitmap(width, height);
                this.framenumbuffer[i] = -1;
            }

            this.num = n;

        }

        public Bitmap Find(int framenum)
        {
            for (int i = 0; i < this.num; i++)
            {
                if (this.framenumbuffer[i] == framenum)
                {
                    return this.framebitmapbuffer[i];
                }
            }
            return null;
        }

        public void Enqueue(int n, ref Bitmap b)
        {
            // The caller receives the slot's bitmap to draw into, replacing whatever frame it
            // held; with 3 slots, positions go 0, 1, 2, 0.
            b = this.framebitmapbuffer[currentpos];
            this.framenumbuffer[currentpos] = n;

            currentpos++;

            if (currentpos >= num)
            {
                currentpos -= num;
            }
        }

        public void Dispose()
        {
            // Bitmaps handed out earlier by Find or Enqueue are disposed here too.
            foreach (Bitmap b in this.framebitmapbuffer)
            {
                b.Dispose();
            }
        }
    }
}
