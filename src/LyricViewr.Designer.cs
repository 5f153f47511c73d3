namespace QuavaBex {
    partial class LyricViewr {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        private FrameThumb frameThumb19;
        private FrameThumb frameThumb20;
        private FrameThumb frameThumb21;
        private FrameThumb frameThumb22;
        private FrameThumb frameThumb23;
        private FrameThumb frameThumb24;
        private FrameThumb frameThumb13;
        private FrameThumb frameThumb14;
        private FrameThumb frameThumb15;
        private FrameThumb frameThumb16;
        private FrameThumb frameThumb17;
        private FrameThumb frameThumb18;
        private FrameThumb frameThumb7;
        private FrameThumb frameThumb8;
        private FrameThumb frameThumb9;
        private FrameThumb frameThumb10;
        private FrameThumb frameThumb11;
        private FrameThumb frameThumb12;
        private FrameThumb frameThumb4;
        private FrameThumb frameThumb5;
        private FrameThumb frameThumb6;
        private FrameThumb frameThumb3;
        private FrameThumb frameThumb2;
        private FrameThumb frameThumb1;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.frameThumb19 = new QuavaBex.FrameThumb();
            this.frameThumb20 = new QuavaBex.FrameThumb();
            this.frameThumb21 = new QuavaBex.FrameThumb();
            this.frameThumb22 = new QuavaBex.FrameThumb();
            this.frameThumb23 = new QuavaBex.FrameThumb();
            this.frameThumb24 = new QuavaBex.FrameThumb();
            this.frameThumb13 = new QuavaBex.FrameThumb();
            this.frameThumb14 = new QuavaBex.FrameThumb();
            this.frameThumb15 = new QuavaBex.FrameThumb();
            this.frameThumb16 = new QuavaBex.FrameThumb();
            this.frameThumb17 = new QuavaBex.FrameThumb();
            this.frameThumb18 = new QuavaBex.FrameThumb();
            this.frameThumb7 = new QuavaBex.FrameThumb();
            this.frameThumb8 = new QuavaBex.FrameThumb();
            this.frameThumb9 = new QuavaBex.FrameThumb();
            this.frameThumb10 = new QuavaBex.FrameThumb();
            this.frameThumb11 = new QuavaBex.FrameThumb();
            this.frameThumb12 = new QuavaBex.FrameThumb();
            this.frameThumb4 = new QuavaBex.FrameThumb();
            this.frameThumb5 = new QuavaBex.FrameThumb();
            this.frameThumb6 = new QuavaBex.FrameThumb();
            this.frameThumb3 = new QuavaBex.FrameThumb();
            this.frameThumb2 = new QuavaBex.FrameThumb();
            this.frameThumb1 = new QuavaBex.FrameThumb();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(15, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(462, 303);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.frameThumb19);
            this.panel2.Controls.Add(this.frameThumb20);
            this.panel2.Controls.Add(this.frameThumb21);
            this.panel2.Controls.Add(this.frameThumb22);
            this.panel2.Controls.Add(this.frameThumb23);
            this.panel2.Controls.Add(this.frameThumb24);
            this.panel2.Controls.Add(this.frameThumb13);
            this.panel2.Controls.Add(this.frameThumb14);
            this.panel2.Controls.Add(this.frameThumb15);
            this.panel2.Controls.Add(this.frameThumb16);
            this.panel2.Controls.Add(this.frameThumb17);
            this.panel2.Controls.Add(this.frameThumb18);
            this.panel2.Controls.Add(this.frameThumb7);
            this.panel2.Controls.Add(this.frameThumb8);
            this.panel2.Controls.Add(this.frameThumb9);
            this.panel2.Controls.Add(this.frameThumb10);
            this.panel2.Controls.Add(this.frameThumb11);
            this.panel2.Controls.Add(this.frameThumb12);
            this.panel2.Controls.Add(this.frameThumb4);
            this.panel2.Controls.Add(this.frameThumb5);
            this.panel2.Controls.Add(this.frameThumb6);
            this.panel2.Controls.Add(this.frameThumb3);
            this.panel2.Controls.Add(this.frameThumb2);
            this.panel2.Controls.Add(this.frameThumb1);
            this.panel2.Location = new System.Drawing.Point(483, 12);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(730, 514);
            this.panel2.TabIndex = 1;
            // 
            // frameThumb19
            // 
            this.frameThumb19.FrameBMP = null;
            this.frameThumb19.FrameNumber = 0;
            this.frameThumb19.Location = new System.Drawing.Point(4, 384);
            this.frameThumb19.Name = "frameThumb19";
            this.frameThumb19.Size = new System.Drawing.Size(120, 126);
            this.frameThumb19.TabIndex = 26;
            this.frameThumb19.ThumbID = 0;
            // 
            // frameThumb20
            // 
            this.frameThumb20.FrameBMP = null;
            this.frameThumb20.FrameNumber = 0;
            this.frameThumb20.Location = new System.Drawing.Point(125, 384);
            this.frameThumb20.Name = "frameThumb20";
            this.frameThumb20.Size = new System.Drawing.Size(120, 126);
            this.frameThumb20.TabIndex = 25;
            this.frameThumb20.ThumbID = 0;
            // 
            // frameThumb21
            // 
            this.frameThumb21.FrameBMP = null;
            this.frameThumb21.FrameNumber = 0;
            this.frameThumb21.Location = new System.Drawing.Point(246, 384);
            this.frameThumb21.Name = "frameThumb21";
            this.frameThumb21.Size = new System.Drawing.Size(120, 126);
            this.frameThumb21.TabIndex = 24;
            this.frameThumb21.ThumbID = 0;
            // 
            // frameThumb22
            // 
            this.frameThumb22.FrameBMP = null;
            this.frameThumb22.FrameNumber = 0;
            this.frameThumb22.Location = new System.Drawing.Point(367, 384);
            this.frameThumb22.Name = "frameThumb22";
            this.frameThumb22.Size = new System.Drawing.Size(120, 126);
            this.frameThumb22.TabIndex = 23;
            this.frameThumb22.ThumbID = 0;
            // 
            // frameThumb23
            // 
            this.frameThumb23.FrameBMP = null;
            this.frameThumb23.FrameNumber = 0;
            this.frameThumb23.Location = new System.Drawing.Point(488, 384);
            this.frameThumb23.Name = "frameThumb23";
            this.frameThumb23.Size = new System.Drawing.Size(120, 126);
            this.frameThumb23.TabIndex = 22;
            this.frameThumb23.ThumbID = 0;
            // 
            // frameThumb24
            // 
            this.frameThumb24.FrameBMP = null;
            this.frameThumb24.FrameNumber = 0;
            this.frameThumb24.Location = new System.Drawing.Point(609, 384);
            this.frameThumb24.Name = "frameThumb24";
            this.frameThumb24.Size = new System.Drawing.Size(120, 126);
            this.frameThumb24.TabIndex = 21;
            this.frameThumb24.ThumbID = 0;
            // 
            // frameThumb13
            // 
            this.frameThumb13.FrameBMP = null;
            this.frameThumb13.FrameNumber = 0;
            this.frameThumb13.Location = new System.Drawing.Point(4, 257);
            this.frameThumb13.Name = "frameThumb13";
            this.frameThumb13.Size = new System.Drawing.Size(120, 126);
            this.frameThumb13.TabIndex = 20;
            this.frameThumb13.ThumbID = 0;
            // 
            // frameThumb14
            // 
            this.frameThumb14.FrameBMP = null;
            this.frameThumb14.FrameNumber = 0;
            this.frameThumb14.Location = new System.Drawing.Point(125, 257);
            this.frameThumb14.Name = "frameThumb14";
            this.frameThumb14.Size = new System.Drawing.Size(120, 126);
            this.frameThumb14.TabIndex = 19;
            this.frameThumb14.ThumbID = 0;
            // 
            // frameThumb15
            // 
            this.frameThumb15.FrameBMP = null;
            this.frameThumb15.FrameNumber = 0;
            this.frameThumb15.Location = new System.Drawing.Point(246, 257);
            this.frameThumb15.Name = "frameThumb15";
            this.frameThumb15.Size = new System.Drawing.Size(120, 126);
            this.frameThumb15.TabIndex = 18;
            this.frameThumb15.ThumbID = 0;
            // 
            // frameThumb16
            // 
            this.frameThumb16.FrameBMP = null;
            this.frameThumb16.FrameNumber = 0;
            this.frameThumb16.Location = new System.Drawing.Point(367, 257);
            this.frameThumb16.Name = "frameThumb16";
            this.frameThumb16.Size = new System.Drawing.Size(120, 126);
            this.frameThumb16.TabIndex = 17;
            this.frameThumb16.ThumbID = 0;
            // 
            // frameThumb17
            // 
            this.frameThumb17.FrameBMP = null;
            this.frameThumb17.FrameNumber = 0;
            this.frameThumb17.Location = new System.Drawing.Point(488, 257);
            this.frameThumb17.Name = "frameThumb17";
            this.frameThumb17.Size = new System.Drawing.Size(120, 126);
            this.frameThumb17.TabIndex = 16;
            this.frameThumb17.ThumbID = 0;
            // 
            // frameThumb18
            // 
            this.frameThumb18.FrameBMP = null;
            this.frameThumb18.FrameNumber = 0;
            this.frameThumb18.Location = new System.Drawing.Point(609, 257);
            this.frameThumb18.Name = "frameThumb18";
            this.frameThumb18.Size = new System.Drawing.Size(120, 126);
            this.frameThumb18.TabIndex = 15;
            this.frameThumb18.ThumbID = 0;
            // 
            // frameThumb7
            // 
            this.frameThumb7.FrameBMP = null;
            this.frameThumb7.FrameNumber = 0;
            this.frameThumb7.Location = new System.Drawing.Point(4, 130);
            this.frameThumb7.Name = "frameThumb7";
            this.frameThumb7.Size = new System.Drawing.Size(120, 126);
            this.frameThumb7.TabIndex = 14;
            this.frameThumb7.ThumbID = 0;
            // 
            // frameThumb8
            // 
            this.frameThumb8.FrameBMP = null;
            this.frameThumb8.FrameNumber = 0;
            this.frameThumb8.Location = new System.Drawing.Point(125, 130);
            this.frameThumb8.Name = "frameThumb8";
            this.frameThumb8.Size = new System.Drawing.Size(120, 126);
            this.frameThumb8.TabIndex = 13;
            this.frameThumb8.ThumbID = 0;
            // 
            // frameThumb9
            // 
            this.frameThumb9.FrameBMP = null;
            this.frameThumb9.FrameNumber = 0;
            this.frameThumb9.Location = new System.Drawing.Point(246, 130);
            this.frameThumb9.Name = "frameThumb9";
            this.frameThumb9.Size = new System.Drawing.Size(120, 126);
            this.frameThumb9.TabIndex = 12;
            this.frameThumb9.ThumbID = 0;
            // 
            // frameThumb10
            // 
            this.frameThumb10.FrameBMP = null;
            this.frameThumb10.FrameNumber = 0;
            this.frameThumb10.Location = new System.Drawing.Point(367, 130);
            this.frameThumb10.Name = "frameThumb10";
            this.frameThumb10.Size = new System.Drawing.Size(120, 126);
            this.frameThumb10.TabIndex = 11;
            this.frameThumb10.ThumbID = 0;
            // 
            // frameThumb11
            // 
            this.frameThumb11.FrameBMP = null;
            this.frameThumb11.FrameNumber = 0;
            this.frameThumb11.Location = new System.Drawing.Point(488, 130);
            this.frameThumb11.Name = "frameThumb11";
            this.frameThumb11.Size = new System.Drawing.Size(120, 126);
            this.frameThumb11.TabIndex = 10;
            this.frameThumb11.ThumbID = 0;
            // 
            // frameThumb12
            // 
            this.frameThumb12.FrameBMP = null;
            this.frameThumb12.FrameNumber = 0;
            this.frameThumb12.Location = new System.Drawing.Point(609, 130);
            this.frameThumb12.Name = "frameThumb12";
            this.frameThumb12.Size = new System.Drawing.Size(120, 126);
            this.frameThumb12.TabIndex = 9;
            this.frameThumb12.ThumbID = 0;
            // 
            // frameThumb4
            // 
            this.frameThumb4.FrameBMP = null;
            this.frameThumb4.FrameNumber = 0;
            this.frameThumb4.Location = new System.Drawing.Point(367, 3);
            this.frameThumb4.Name = "frameThumb4";
            this.frameThumb4.Size = new System.Drawing.Size(120, 126);
            this.frameThumb4.TabIndex = 8;
            this.frameThumb4.ThumbID = 0;
            // 
            // frameThumb5
            // 
            this.frameThumb5.FrameBMP = null;
            this.frameThumb5.FrameNumber = 0;
            this.frameThumb5.Location = new System.Drawing.Point(488, 3);
            this.frameThumb5.Name = "frameThumb5";
            this.frameThumb5.Size = new System.Drawing.Size(120, 126);
            this.frameThumb5.TabIndex = 7;
            this.frameThumb5.ThumbID = 0;
            // 
            // frameThumb6
            // 
            this.frameThumb6.FrameBMP = null;
            this.frameThumb6.FrameNumber = 0;
            this.frameThumb6.Location = new System.Drawing.Point(609, 3);
            this.frameThumb6.Name = "frameThumb6";
            this.frameThumb6.Size = new System.Drawing.Size(120, 126);
            this.frameThumb6.TabIndex = 6;
            this.frameThumb6.ThumbID = 0;
            // 
            // frameThumb3
            // 
            this.frameThumb3.FrameBMP = null;
            this.frameThumb3.FrameNumber = 0;
            this.frameThumb3.Location = new System.Drawing.Point(246, 3);
            this.frameThumb3.Name = "frameThumb3";
            this.frameThumb3.Size = new System.Drawing.Size(120, 126);
            this.frameThumb3.TabIndex = 5;
            this.frameThumb3.ThumbID = 0;
            // 
            // frameThumb2
            // 
            this.frameThumb2.FrameBMP = null;
            this.frameThumb2.FrameNumber = 0;
            this.frameThumb2.Location = new System.Drawing.Point(125, 3);
            this.frameThumb2.Name = "frameThumb2";
            this.frameThumb2.Size = new System.Drawing.Size(120, 126);
            this.frameThumb2.TabIndex = 4;
            this.frameThumb2.ThumbID = 0;
            // 
            // frameThumb1
            // 
            this.frameThumb1.FrameBMP = null;
            this.frameThumb1.FrameNumber = 0;
            this.frameThumb1.Location = new System.Drawing.Point(4, 3);
            this.frameThumb1.Name = "frameThumb1";
            this.frameThumb1.Size = new System.Drawing.Size(120, 126);
            this.frameThumb1.TabIndex = 3;
            this.frameThumb1.ThumbID = 0;
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.LargeChange = 1;
            this.vScrollBar1.Location = new System.Drawing.Point(1216, 12);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(16, 523);
            this.vScrollBar1.TabIndex = 2;
            this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
            // 
            // LyricViewr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1236, 538);
            this.Controls.Add(this.vScrollBar1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "LyricViewr";
            this.Text = "LyricViewr";
            this.Load += new System.EventHandler(this.LyricViewr_Load);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
