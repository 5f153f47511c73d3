/*
 * Holds subtitle timing data and the frame thumbnail control. TimeAndText is built from a regex
 * match over one dialogue line, keeps start and end as hours, minutes, seconds and hundredths,
 * converts them to and from total milliseconds so TimeChangeCalc can shift them, and formats them
 * back as H:MM:SS.CC. FrameThumb shows one frame number and bitmap; a mouse press anywhere on it
 * paints it blue, paints its siblings in the shared ftarray grey, and stores its ThumbID in
 * LyricViewr.LastSelectedThumbID.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
namespace QuavaBex
{
    public struct TimeAndText
    {
        /// <summary>
        /// 起始时间: 时
        /// </summary>
        public int StartTime_Hour;
        /// <summary>
        /// 起始时间: 分
        /// </summary>
        public int StartTime_Minute;
        /// <summary>
        /// 起始时间: 秒
        /// </summary>
        public int StartTime_Second;
        /// <summary>
        /// 起始时间: 查分秒(10毫秒)
        /// </summary>
        public int StartTime_MilliSecond;

        /// <summary>
        /// 结尾时间: 时
        /// </summary>
        public int EndTime_Hour;
        /// <summary>
        /// 结尾时间: 分
        /// </summary>
        public int EndTime_Minute;
        /// <summary>
        /// 结尾时间: 秒
        /// </summary>
        public int EndTime_Second;
        /// <summary>
        /// 结尾时间: 查分秒(10毫秒)
        /// </summary>
        public int EndTime_MilliSecond;

        /// <summary>
        /// 文本
        /// </summary>
        public string Text;

        /// <summary>
        /// 以 ASS对话 行内容输入的构造函数
        /// </summary>
        /// <param name="m">行表达式</param>
        public TimeAndText(System.Text.RegularExpressions.Match m)
        {
            // Groups 2 to 9 must hold digits, or Int32.Parse throws FormatException; only each
            // group's first capture is read.
            this.StartTime_Hour = Int32.Parse(m.Groups[2].Captures[0].Value);
            this.StartTime_Minute = Int32.Parse(m.Groups[3].Captures[0].Value);
            this.StartTime_Second = Int32.Parse(m.Groups[4].Captures[0].Value);
            this.StartTime_MilliSecond = Int32.Parse(m.Groups[5].Captures[0].Value);

            this.EndTime_Hour = Int32.Parse(m.Groups[6].Captures[0].Value);
            this.EndTime_Minute = Int32.Parse(m.Groups[7].Captures[0].Value);
            this.EndTime_Second = Int32.Parse(m.Groups[8].Captures[0].Value);
            this.EndTime_MilliSecond = Int32.Parse(m.Groups[9].Captures[0].Value);

            // Group 16 becomes the text; the groups between the end time and it are not read here.
            this.Text = m.Groups[16].Captures[0].Value;
        }

        public Int32 StartTime_MilliSecondFormat
        {
            get
            {
                // Worked example: 1:02:03.45 gives 3600000 + 120000 + 3000 + 450 = 3723450 ms.
                return (this.StartTime_Hour * 3600 * 1000 +//时
                       this.StartTime_Minute * 60 * 1000 +//分
                       this.StartTime_Second * 1000 +//秒
                       this.StartTime_MilliSecond * 10);//毫秒

            }
            set //根据设置的时间写入4个数据.
            {
                // Splits by integer division, the reverse of the getter: 3723450 gives 1 hour, 2
                // minutes, 3 seconds and 45 hundredths. Any remainder below 10 ms is dropped, so
                // 1237 reads back as 1230.
                this.StartTime_Hour = value / 3600 / 1000;
                this.StartTime_Minute = (value - this.StartTime_Hour * 3600 * 1000) / 60 / 1000;
                this.StartTime_Second = (value - this.StartTime_Hour * 3600 * 1000 - this.StartTime_Minute * 60 * 1000) / 1000;
                this.StartTime_MilliSecond = (value % 1000) / 10;
            }

        }

        public Int32 EndTime_MilliSecondFormat
        {
            get
            {
                return (this.EndTime_Hour * 3600 * 1000 +//时
                       this.EndTime_Minute * 60 * 1000 +//分
                       this.EndTime_Second * 1000 +//秒
                       this.EndTime_MilliSecond * 10);//毫秒
            }
            set //根据设置的时间写入4个数据.
            {
                this.EndTime_Hour = value / 3600 / 1000;
                this.EndTime_Minute = (value - this.EndTime_Hour * 3600 * 1000) / 60 / 1000;
                this.EndTime_Second = (value - this.EndTime_Hour * 3600 * 1000 - this.EndTime_Minute * 60 * 1000) / 1000;
                this.EndTime_MilliSecond = (value % 1000) / 10;
            }
        }
        /// <summary>
        /// Shifts the start and the end time by their offsets in ms; a time that would fall below
        /// zero becomes zero.
        /// </summary>
        public void TimeChangeCalc(int startplus_ms, int endplus_ms)
        {
            // Each side is clamped on its own, so a negative end shift can put the end before the
            // start and make Lengthms negative.
            this.StartTime_MilliSecondFormat = Math.Max(this.StartTime_MilliSecondFormat + startplus_ms, 0);
            this.EndTime_MilliSecondFormat = Math.Max(this.EndTime_MilliSecondFormat + endplus_ms, 0);
        }
        /// <summary>
        /// 长度(毫秒)
        /// </summary>
        public Int32 Lengthms
        {
            get
            {
                return this.EndTime_MilliSecondFormat - this.StartTime_MilliSecondFormat;
            }
        }


        public String FormattedStarttime
        {
            get
            {
                // Hours use at least one digit and the other parts two, e.g. 0:01:05.07; an hour
                // value of 10 prints as 10.
                return String.Format("{0:D1}:{1:D2}:{2:D2}.{3:D2}", this.StartTime_Hour, this.StartTime_Minute, this.StartTime_Second, this.StartTime_MilliSecond);
            }
        }

        public String FormattedEndtime
        {
            get
            {
                return String.Format("{0:D1}:{1:D2}:{2:D2}.{3:D2}", this.EndTime_Hour, this.EndTime_Minute, this.EndTime_Second, this.EndTime_MilliSecond);
            }
        }

    }

    public class FrameThumb : UserControl
    {
        /// <summary>
        /// 帧数
        /// </summary>
        int framenumber;
        /// <summary>
        /// 位图
        /// </summary>
        Bitmap bmp;
        /// <summary>
        /// setBgColor greys every sibling whose ID differs from this one, so a sibling sharing the
        /// same ID keeps its old color.
        /// </summary>
        int thumbID;

        /// <summary>
        /// Shared sibling array that setBgColor walks; it must be assigned and hold at least 24
        /// non-null thumbs, this one included, before any click.
        /// </summary>
        public FrameThumb[] ftarray;

        private System.ComponentModel.IContainer components;
        private Label framenumberlabel;
        private PictureBox pictureBox1;

        public FrameThumb()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 窗口ID
        /// </summary>
        public int ThumbID
        {
            get
            {
                return this.thumbID;
            }
            set
            {
                this.thumbID = value;
            }
        }

        public int FrameNumber
        {
            get
            {
                return this.framenumber;
            }
            set
            {
                this.framenumber = value;
                this.framenumberlabel.Text = value.ToString();
            }
        }

        public Bitmap FrameBMP
        {
            get
            {
                return this.bmp;
            }
            set
            {
                this.bmp = value;
                // The picture box shows this same Bitmap instance, and Dispose disposes it, so the
                // thumb ends the bitmap's lifetime.
                this.pictureBox1.Image = value;
            }
        }
        public void setBgColor(Color color)
        {
            this.BackColor = color;
            // Only the first 24 entries are visited; the selected thumb itself keeps the color
            // passed in.
            for (Int32 i = 0; i < 24; i++)
            {
                if (this.ftarray[i].ThumbID != this.thumbID)//把其他的都刷灰...
                    this.ftarray[i].BackColor = Color.FromArgb(192, 192, 192);
            }
            LyricViewr.LastSelectedThumbID = this.thumbID;
        }

        /// <summary>
        /// The label, the picture and the control's own background each handle MouseDown, so a
        /// press anywhere on the thumb selects it in blue.
        /// </summary>
        private void framenumberlabel_MouseDown(object sender, MouseEventArgs e)
        {
            this.setBgColor(Color.Blue);
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            this.setBgColor(Color.Blue);
        }

        private void FrameThumb_MouseDown(object sender, MouseEventArgs e)
        {
            this.setBgColor(Color.Blue);
        }

        protected override void Dispose(bool disposing)
        {
            // Runs whether or not disposing is true, and frees the image shown, which is the
            // bitmap last given to FrameBMP.
            if (this.pictureBox1.Image != null)
                this.pictureBox1.Image.Dispose();
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.framenumberlabel = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // framenumberlabel
            // 
            this.framenumberlabel.Location = new System.Drawing.Point(10, 1);
            this.framenumberlabel.Name = "framenumberlabel";
            this.framenumberlabel.Size = new System.Drawing.Size(100, 13);
            this.framenumberlabel.TabIndex = 1;
            this.framenumberlabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.framenumberlabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.framenumberlabel_MouseDown);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.pictureBox1.Location = new System.Drawing.Point(10, 17);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 100);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            // 
            // FrameThumb
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.framenumberlabel);
            this.Name = "FrameThumb";
            this.Size = new System.Drawing.Size(120, 126);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FrameThumb_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
