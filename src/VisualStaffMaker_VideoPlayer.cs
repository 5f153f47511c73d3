/*
 * Shows a video one frame at a time. OpenFile builds an FFMS2VideoProvider, fits the trackbar to
 * the frame count and shows frame 0. Each Scroll then fetches the frame at the bar's value.
 * Closing the form releases the provider and raises PlayClose.
 */
using System;
using System.Windows.Forms;
using QuavaBex.FFMS2;

namespace QuavaBex
{
    /// <summary>
    /// 可视化制作的视频窗口: 显示一帧, 拖动滑块换帧
    /// </summary>
    public partial class VisualStaffMaker_VideoPlayer : Form
    {
        #region 事件订阅组织
        public delegate void PlayCloseHandle();

        public event PlayCloseHandle PlayClose;
        #endregion

        /// <summary>
        /// Null until OpenFile succeeds, which is why FormClosed checks it before disposing.
        /// </summary>
        private FFMS2VideoProvider ff;

        public VisualStaffMaker_VideoPlayer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 打开视频文件
        /// </summary>
        public void OpenFile(string filename)
        {
            try
            {
                ff = new FFMS2VideoProvider(filename);
            }
            catch (Exception e)
            {
                // If the provider cannot be built, the error is shown and the window closes, and
                // the return leaves the trackbar and picture untouched.
                MessageBox.Show(e.ToString());
                Close();
                return;
            }
            // The trackbar counts frame indices from 0, so a 75-frame video gives a Maximum of 74.
            trackBar1.Maximum = ff.Videoproperties.NumFrames - 1;
            trackBar1.Value = 0;
            pictureBox1.Image = ff.GetFrameBitmap(0);
        }

        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            pictureBox1.Image = ff.GetFrameBitmap(trackBar1.Value);
        }

        private void VisualStaffMaker_VideoPlayer_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The shown bitmap belongs to the provider's frame cache, which Dispose frees.
            pictureBox1.Image = null;
            if (ff != null) ff.Dispose();
            PlayClose();
        }
    }
}
