namespace QuavaBex {
    partial class MainForm {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 文件ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 打开ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 保存ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 模式ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem staffToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem timeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem effectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 工具ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 输出ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 特效大小写转换ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 处理10ms位置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 可视化制作歌词和StaffToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lyricViewrToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 插入ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 从LyricViewr插入ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 从VirtualDub插入ToolStripMenuItem;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog2;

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
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.打开ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.模式ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.staffToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.effectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.工具ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.输出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.特效大小写转换ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.处理10ms位置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.可视化制作歌词和StaffToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lyricViewrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.插入ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.从LyricViewr插入ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.从VirtualDub插入ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.文件ToolStripMenuItem,
            this.模式ToolStripMenuItem,
            this.工具ToolStripMenuItem,
            this.插入ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(584, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 文件ToolStripMenuItem
            // 
            this.文件ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.打开ToolStripMenuItem,
            this.保存ToolStripMenuItem});
            this.文件ToolStripMenuItem.Name = "文件ToolStripMenuItem";
            this.文件ToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            this.文件ToolStripMenuItem.Text = "文件(&F)";
            // 
            // 打开ToolStripMenuItem
            // 
            this.打开ToolStripMenuItem.Name = "打开ToolStripMenuItem";
            this.打开ToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.打开ToolStripMenuItem.Text = "打开";
            this.打开ToolStripMenuItem.Click += new System.EventHandler(this.打开ToolStripMenuItem_Click);
            // 
            // 保存ToolStripMenuItem
            // 
            this.保存ToolStripMenuItem.Name = "保存ToolStripMenuItem";
            this.保存ToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.保存ToolStripMenuItem.Text = "保存";
            this.保存ToolStripMenuItem.Click += new System.EventHandler(this.保存ToolStripMenuItem_Click);
            // 
            // 模式ToolStripMenuItem
            // 
            this.模式ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.staffToolStripMenuItem,
            this.timeToolStripMenuItem,
            this.effectToolStripMenuItem});
            this.模式ToolStripMenuItem.Name = "模式ToolStripMenuItem";
            this.模式ToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            this.模式ToolStripMenuItem.Text = "模式(&M)";
            // 
            // staffToolStripMenuItem
            // 
            this.staffToolStripMenuItem.Checked = true;
            this.staffToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.staffToolStripMenuItem.Name = "staffToolStripMenuItem";
            this.staffToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.staffToolStripMenuItem.Text = "Staff";
            this.staffToolStripMenuItem.Click += new System.EventHandler(this.模式ToolStripMenuItem_Click);
            // 
            // timeToolStripMenuItem
            // 
            this.timeToolStripMenuItem.Name = "timeToolStripMenuItem";
            this.timeToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.timeToolStripMenuItem.Text = "Time";
            this.timeToolStripMenuItem.Click += new System.EventHandler(this.模式ToolStripMenuItem_Click);
            // 
            // effectToolStripMenuItem
            // 
            this.effectToolStripMenuItem.Name = "effectToolStripMenuItem";
            this.effectToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.effectToolStripMenuItem.Text = "Effect";
            this.effectToolStripMenuItem.Click += new System.EventHandler(this.模式ToolStripMenuItem_Click);
            // 
            // 工具ToolStripMenuItem
            // 
            this.工具ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.输出ToolStripMenuItem,
            this.特效大小写转换ToolStripMenuItem,
            this.处理10ms位置ToolStripMenuItem,
            this.可视化制作歌词和StaffToolStripMenuItem,
            this.lyricViewrToolStripMenuItem});
            this.工具ToolStripMenuItem.Name = "工具ToolStripMenuItem";
            this.工具ToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            this.工具ToolStripMenuItem.Text = "工具(&T)";
            // 
            // 输出ToolStripMenuItem
            // 
            this.输出ToolStripMenuItem.Name = "输出ToolStripMenuItem";
            this.输出ToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.输出ToolStripMenuItem.Text = "输出";
            this.输出ToolStripMenuItem.Click += new System.EventHandler(this.输出ToolStripMenuItem_Click);
            // 
            // 特效大小写转换ToolStripMenuItem
            // 
            this.特效大小写转换ToolStripMenuItem.Name = "特效大小写转换ToolStripMenuItem";
            this.特效大小写转换ToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.特效大小写转换ToolStripMenuItem.Text = "特效大小写转换";
            this.特效大小写转换ToolStripMenuItem.Click += new System.EventHandler(this.特效大小写转换ToolStripMenuItem_Click);
            // 
            // 处理10ms位置ToolStripMenuItem
            // 
            this.处理10ms位置ToolStripMenuItem.Name = "处理10ms位置ToolStripMenuItem";
            this.处理10ms位置ToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.处理10ms位置ToolStripMenuItem.Text = "处理10ms位置";
            this.处理10ms位置ToolStripMenuItem.Click += new System.EventHandler(this.处理10ms位置ToolStripMenuItem_Click);
            // 
            // 可视化制作歌词和StaffToolStripMenuItem
            // 
            this.可视化制作歌词和StaffToolStripMenuItem.Name = "可视化制作歌词和StaffToolStripMenuItem";
            this.可视化制作歌词和StaffToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.可视化制作歌词和StaffToolStripMenuItem.Text = "可视化制作歌词和Staff";
            this.可视化制作歌词和StaffToolStripMenuItem.Click += new System.EventHandler(this.可视化制作歌词和StaffToolStripMenuItem_Click);
            // 
            // lyricViewrToolStripMenuItem
            // 
            this.lyricViewrToolStripMenuItem.Name = "lyricViewrToolStripMenuItem";
            this.lyricViewrToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.lyricViewrToolStripMenuItem.Text = "LyricViewr";
            this.lyricViewrToolStripMenuItem.Click += new System.EventHandler(this.lyricViewrToolStripMenuItem_Click);
            // 
            // 插入ToolStripMenuItem
            // 
            this.插入ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.从LyricViewr插入ToolStripMenuItem,
            this.从VirtualDub插入ToolStripMenuItem});
            this.插入ToolStripMenuItem.Name = "插入ToolStripMenuItem";
            this.插入ToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            this.插入ToolStripMenuItem.Text = "插入(&I)";
            // 
            // 从LyricViewr插入ToolStripMenuItem
            // 
            this.从LyricViewr插入ToolStripMenuItem.Name = "从LyricViewr插入ToolStripMenuItem";
            this.从LyricViewr插入ToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.从LyricViewr插入ToolStripMenuItem.Text = "从LyricViewr插入";
            this.从LyricViewr插入ToolStripMenuItem.Click += new System.EventHandler(this.从LyricViewr插入ToolStripMenuItem_Click);
            // 
            // 从VirtualDub插入ToolStripMenuItem
            // 
            this.从VirtualDub插入ToolStripMenuItem.Name = "从VirtualDub插入ToolStripMenuItem";
            this.从VirtualDub插入ToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.从VirtualDub插入ToolStripMenuItem.Text = "从VirtualDub插入";
            this.从VirtualDub插入ToolStripMenuItem.Click += new System.EventHandler(this.从VirtualDub插入ToolStripMenuItem_Click);
            // 
            // richTextBox1
            // 
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(0, 24);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(584, 315);
            this.richTextBox1.TabIndex = 1;
            this.richTextBox1.Text = "";
            this.richTextBox1.WordWrap = false;
            this.richTextBox1.TextChanged += new System.EventHandler(this.richTextBox1_TextChanged);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 339);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(584, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "文本文件(*.txt)|*.txt";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "文本文件(*.txt)|*.txt";
            // 
            // openFileDialog2
            // 
            this.openFileDialog2.Filter = "视频|*.mkv;*.mp4;*.avi|所有文件|*.*";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 361);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.Text = "QuavaBex";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
