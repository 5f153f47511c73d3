/*
 * A window that shows a subtitle file's text in a non-wrapping editor box and takes the file name
 * as its title.
 */
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace QuavaBex
{
    /// <summary>
    /// 可视化制作的字幕文本窗口
    /// </summary>
    public class VisualStaffMaker_TextBox : Form
    {
        private IContainer components;
        private RichTextBox richTextBox1;

        public VisualStaffMaker_TextBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示字幕文件的文本; the byte order mark sets the encoding, else UTF-8.
        /// </summary>
        public void OpenFile(string path)
        {
            // Any read error, such as a missing file, goes to the caller, and the title is set
            // only after the text has loaded.
            richTextBox1.Text = File.ReadAllText(path);
            Text = Path.GetFileName(path);
        }

        #region Windows 窗体设计器生成的代码
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(0, 0);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(600, 400);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "";
            this.richTextBox1.WordWrap = false;
            // 
            // VisualStaffMaker_TextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.richTextBox1);
            this.Name = "VisualStaffMaker_TextBox";
            this.Text = "字幕";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
