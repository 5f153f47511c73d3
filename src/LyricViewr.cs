using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuavaBex
{
    public partial class LyricViewr : Form
    {
        public FrameThumb[] FrameThumbArray;
        private QuavaBex.FFMS2.FFMS2VideoProvider ff;
        private int pageCount;

        /// <summary>
        /// 初始化
        /// </summary>
        public LyricViewr()
        {
            InitializeComponent();

            //Checkbox Array池
            FrameThumbArray = new FrameThumb[24];
            FrameThumbArray[0] = frameThumb1;
            FrameThumbArray[1] = frameThumb2;
            FrameThumbArray[2] = frameThumb3;
            FrameThumbArray[3] = frameThumb4;
            FrameThumbArray[4] = frameThumb5;
            FrameThumbArray[5] = frameThumb6;

            FrameThumbArray[6] = frameThumb7;
            FrameThumbArray[7] = frameThumb8;
            FrameThumbArray[8] = frameThumb9;
            FrameThumbArray[9] = frameThumb10;
            FrameThumbArray[10] = frameThumb11;
            FrameThumbArray[11] = frameThumb12;

            FrameThumbArray[12] = frameThumb13;
            FrameThumbArray[13] = frameThumb14;
            FrameThumbArray[14] = frameThumb15;
            FrameThumbArray[15] = frameThumb16;
            FrameThumbArray[16] = frameThumb17;
            FrameThumbArray[17] = frameThumb18;

            FrameThumbArray[18] = frameThumb19;
            FrameThumbArray[19] = frameThumb20;
            FrameThumbArray[20] = frameThumb21;
            FrameThumbArray[21] = frameThumb22;
            FrameThumbArray[22] = frameThumb23;
            FrameThumbArray[23] = frameThumb24;
            
            // ThumbID matches the slot in FrameThumbArray, and every thumb shares the same array
            // so it can reach the other thumbs.
            for (int i = 0; i < 24; i++)
            {
                FrameThumbArray[i].ThumbID = i;
                FrameThumbArray[i].ftarray = FrameThumbArray;
            }
        }

        /// <summary>
        /// 打开新的视频文件
        /// </summary>
        /// <param name="filename"></param>
        public void OpenFile(string filename)
        {
            // 打开视频文件
            if (ff != null) ff.Dispose();
            try
            {
                ff = new QuavaBex.FFMS2.FFMS2VideoProvider(filename);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                // The error is shown and this window disposed, and the exception still reaches the
                // caller.
                Dispose(true);
                throw;
            }

            // 计算分页数
            pageCount = ff.Videoproperties.NumFrames / 24 +
                (ff.Videoproperties.NumFrames % 24 == 0 ? 0 : 1);

            // 设置滚动条
            vScrollBar1.Minimum = 1;
            // One scroll position per page, rounded up: 50 frames give 3 pages and 48 give 2.
            vScrollBar1.Maximum = pageCount;
            vScrollBar1.Value = 1;

            // 初始化thumbckeckbox内的图像
            for (int i = 0; i < 24; i++)
            {
                // Allocated once per file; getpageBMP redraws into these bitmaps instead of
                // creating new ones. The previous file's bitmaps are freed first.
                if (FrameThumbArray[i].FrameBMP != null) FrameThumbArray[i].FrameBMP.Dispose();
                FrameThumbArray[i].FrameBMP = new Bitmap(100, 100);
            }

            getpageBMP(0, 24);

            // Repaint, since the thumb bitmaps were changed in place.
            panel2.Refresh();
        }

        /// <summary>
        /// 返回整页bmp图像
        /// </summary>
        /// <param name="startframe"></param>
        /// <param name="length"></param>
        private void getpageBMP(int startframe, int length)
        {
            int bmpidx = 0;
            // bmpidx is the thumb slot, so length must not exceed 24.
            for (int idx = startframe; idx < startframe + length; idx++)
            {
                // The last page stops at the last frame; the slots past it are hidden.
                bool inside = idx < ff.Videoproperties.NumFrames;
                FrameThumbArray[bmpidx].Visible = inside;
                if (inside)
                {
                    //这种方法不需要保存大量的bmp文件在内存中
                    BMPOpera.Resize(ff.GetFrameBitmap(idx), FrameThumbArray[bmpidx].FrameBMP,
                        new Size(100, 100));
                    FrameThumbArray[bmpidx].FrameNumber = idx;
                    // Set again, so that the picture box draws the redrawn bitmap and not its old copy.
                    FrameThumbArray[bmpidx].FrameBMP = FrameThumbArray[bmpidx].FrameBMP;
                }
                bmpidx++;
            }
        }

        private void LyricViewr_Load(object sender, EventArgs e)
        {
        }

        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            // NewValue is the 1-based page number the bar moves to (Value is set after this event),
            // so page 3 starts at frame 48.
            int nums = (e.NewValue - 1) * 24;
            // 改变小方块的图像序列
            getpageBMP(nums, 24);

            panel2.Refresh();
        }
        public static int LastSelectedThumbID = 0;
    }
}
