/*
 * Checks the video side against the ffmpeg test clip. LyricViewr pages thumbnails 24 at a time and
 * hides unused slots on the last page. FFMS2VideoProvider supplies timecodes, keyframes and
 * frames. Its per-frame times drive VFR export, and its current frame sets which keyframes come
 * before and after. The player and text windows are also opened on real files.
 */
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using QuavaBex.FFMS2;
using Xunit;
using static QuavaBex.Tests.TestUtil;

namespace QuavaBex.Tests
{
    public class VideoTests
    {
        [Fact]
        public void LyricViewr_shows_24_thumbnails_and_scrolls_to_the_last_frame()
        {
            LyricViewr viewer = new LyricViewr();
            viewer.Show();
            viewer.OpenFile(Video);
            Assert.Equal(Enumerable.Range(0, 24), viewer.FrameThumbArray.Select(t => t.FrameNumber));
            Bitmap first = viewer.FrameThumbArray[0].FrameBMP;
            // Two pixels of the first thumbnail differ, which shows a real picture was decoded.
            Assert.NotEqual(first.GetPixel(10, 50), first.GetPixel(90, 50));

            // 75 frames are 4 pages; the scroll bar's arrow reaches the fourth, which stops at the
            // last frame.
            VScrollBar bar = Get<VScrollBar>(viewer, "vScrollBar1");
            // Maximum − LargeChange + 1 is the largest value the user can scroll to.
            Assert.Equal(4, bar.Maximum - bar.LargeChange + 1);
            // The bar takes its new Value only after the Scroll event.
            Call(viewer, "vScrollBar1_Scroll", bar, new ScrollEventArgs(ScrollEventType.ThumbPosition, 4));
            // Page 4 starts at 3 × 24 = 72, and frames 72 to 74 fill only three of the 24 slots.
            Assert.Equal(new[] { 72, 73, 74 }, viewer.FrameThumbArray.Take(3).Select(t => t.FrameNumber));
            Assert.All(viewer.FrameThumbArray.Skip(3), t => Assert.False(t.Visible));
            viewer.Close();

            // A frame that already has the thumbnail size is copied as it is.
            Bitmap frame = new Bitmap(100, 100), thumb = new Bitmap(100, 100);
            using (Graphics g = Graphics.FromImage(frame)) g.Clear(Color.Red);
            BMPOpera.Resize(frame, thumb, new Size(100, 100));
            Assert.Equal(Color.Red.ToArgb(), thumb.GetPixel(50, 50).ToArgb());
        }

        [Fact]
        public void Staff_VFR_uses_the_timecodes_read_from_the_video()
        {
            // The timecode file's decimal points are read the same under a comma culture.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            FFMS2VideoProvider video;
            try { video = new FFMS2VideoProvider(Video); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
            // The clip has 75 frames and one timecode for each.
            Assert.Equal(75, video.TimeCode.Length);
            Export export = new Export("+00000010Hi+00000025", WorkMode.Staff, string.Empty);
            export.Show();
            UserControl_Staff staff = Get<UserControl_Staff>(export, "userControl_Staff1");
            staff.VFR_radioButton.Checked = true;
            staff.tc = video.TimeCode;
            export.Controls.OfType<Button>().Single(b => b.Name == "Build_button").PerformClick();
            // At 25 fps, frame 10 is 10 × 40 = 400 ms, less 20 gives 0.38. Frame 25 is 1000 ms,
            // plus 20 gives 1.02. This matches the CFR result.
            Assert.EndsWith("Dialogue: 0,0:00:00.38,0:00:01.02,Default,,0000,0000,0000,,Hi\n", export.richTextBox1.Text);
            export.Close();
            video.Dispose();
        }

        [Fact]
        public void Keyframes_next_and_previous_of_the_current_frame()
        {
            FFMS2VideoProvider video = new FFMS2VideoProvider(Video);
            // The keyframes come from ffmpeg's -g 25 over 75 frames.
            Assert.Equal(new[] { 0, 25, 50 }, video.KeyFrameList);
            // Past the last keyframe the previous one is the last keyframe.
            int[][] seen = new[] { 0, 25, 26, 60 }.Select(n =>
            {
                video.GetFrameBitmap(n);
                // Both lookups are relative to the frame last fetched with GetFrameBitmap.
                return new[] { video.GetPrevClosestKeyFrameIndex(), video.GetNextClosestKeyFrameIndex() };
            }).ToArray();
            video.Dispose();
            // At keyframe 25 itself, the previous keyframe is 0 and the next is 50. Neither is 25.
            Assert.Equal(new[] { new[] { 0, 25 }, new[] { 0, 50 }, new[] { 25, 50 }, new[] { 50, 50 } }, seen);
        }

        [Fact]
        public void VideoPlayer_shows_frames_by_the_trackbar_and_says_when_it_closes()
        {
            VisualStaffMaker_VideoPlayer player = new VisualStaffMaker_VideoPlayer();
            bool closed = false;
            player.PlayClose += () => closed = true;
            player.Show();
            player.OpenFile(Video);
            Assert.NotNull(Get<PictureBox>(player, "pictureBox1").Image);
            // 75 frames give a last index of 74.
            Assert.Equal(74, Get<TrackBar>(player, "trackBar1").Maximum);
            player.Close();
            Assert.True(closed);
        }

        [Fact]
        public void VisualStaffMaker_TextBox_shows_a_subtitle_file()
        {
            string path = TempFile("sub.ass");
            File.WriteAllText(path, "[Script Info]\nTitle: 字幕\n");
            VisualStaffMaker_TextBox box = new VisualStaffMaker_TextBox();
            box.OpenFile(path);
            Assert.Equal("[Script Info]\nTitle: 字幕\n", Get<RichTextBox>(box, "richTextBox1").Text);
            // The window's title is the file name without its folder.
            Assert.Equal("sub.ass", box.Text);
        }
    }
}
