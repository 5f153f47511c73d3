/*
 * Lets the user turn the main window's text into output text in one of three work modes and save
 * it to a file. The constructor shows only the options panel for the given mode and proposes the
 * main window's path with an .ass extension. Build runs that mode's converter on the stored main
 * text and puts the result in richTextBox1, which also enables Save. Save writes whatever the box
 * then holds to the path in the read-only path box, which only the constructor or the save dialog
 * fill. Closing the form raises SetMainFormTopMost(true).
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
namespace QuavaBex
{
    public class Export : Form
    {
        public event SetMainFormTopMostHandle SetMainFormTopMost;
        public delegate void SetMainFormTopMostHandle(bool topmost);

        WorkMode workmode;
        string MainRichText;

        System.ComponentModel.IContainer components;

        private UserControl_Staff userControl_Staff1;

        private UserControl_Effect userControl_Effect1;
        private UserControl_Time userControl_Time1;
        public System.Windows.Forms.RichTextBox richTextBox1;
        private TextBox SaveFilePath_textBox;
        private Button SavePathbutton;
        private CheckBox Encode_checkBox;
        private Button Build_button;
        private Button Save_button;
        private SaveFileDialog saveFileDialog1;
        private ToolTip toolTip1;

        /// <summary>
        /// Set once the save dialog's OK is accepted; a path supplied through the constructor
        /// leaves it false.
        /// </summary>
        bool hasChooseSavePath = false;

        /// <summary>
        /// 输出框
        /// </summary>
        /// <param name="MainRichText">主界面文本</param>
        /// <param name="workmode">工作模式</param>
        public Export(string MainRichText, WorkMode workmode,string savepath)
        {
            this.InitializeComponent();
            this.workmode = workmode;
            this.MainRichText = MainRichText;

            // Runs after InitializeComponent, so Const.DoTopMost replaces the designer's TopMost =
            // true.
            this.TopMost = Const.DoTopMost;

            // The three panels share one spot and all start hidden, so only the matching one
            // appears; a mode not listed here shows none.
            switch (workmode)
            {
                case WorkMode.Staff:
                    this.userControl_Staff1.Visible = true;
                    break;

                case WorkMode.Time:
                    this.userControl_Time1.Visible = true;
                    break;

                case WorkMode.Effect:
                    this.userControl_Effect1.Visible = true;
                    break;
            }
            // An empty path leaves the box empty, and a later Save then fails when the
            // StreamWriter is created, which savefile reports as a write error.
            if (savepath != string.Empty)
            {
                this.SaveFilePath_textBox.Text = Path.ChangeExtension(savepath, ".ass");//把主界面的txt后缀改为ass.
            }
        }
        
        

        /// <summary>
        /// 释放所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所必需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.SaveFilePath_textBox = new System.Windows.Forms.TextBox();
            this.SavePathbutton = new System.Windows.Forms.Button();
            this.Encode_checkBox = new System.Windows.Forms.CheckBox();
            this.Build_button = new System.Windows.Forms.Button();
            this.Save_button = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.userControl_Effect1 = new UserControl_Effect();
            this.userControl_Time1 = new UserControl_Time();
            this.userControl_Staff1 = new UserControl_Staff();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Location = new System.Drawing.Point(0, 97);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(501, 309);
            this.richTextBox1.TabIndex = 1;
            this.richTextBox1.Text = "";
            // 
            // SaveFilePath_textBox
            // 
            this.SaveFilePath_textBox.Location = new System.Drawing.Point(5, 1);
            this.SaveFilePath_textBox.Name = "SaveFilePath_textBox";
            this.SaveFilePath_textBox.ReadOnly = true;
            this.SaveFilePath_textBox.Size = new System.Drawing.Size(258, 20);
            this.SaveFilePath_textBox.TabIndex = 4;
            this.toolTip1.SetToolTip(this.SaveFilePath_textBox, "保存到..");
            // 
            // SavePathbutton
            // 
            this.SavePathbutton.Location = new System.Drawing.Point(263, 1);
            this.SavePathbutton.Name = "SavePathbutton";
            this.SavePathbutton.Size = new System.Drawing.Size(25, 20);
            this.SavePathbutton.TabIndex = 5;
            this.SavePathbutton.Text = "...";
            this.SavePathbutton.UseVisualStyleBackColor = true;
            this.SavePathbutton.Click += new System.EventHandler(this.SavePathbutton_Click);
            // 
            // Encode_checkBox
            // 
            this.Encode_checkBox.AutoSize = true;
            this.Encode_checkBox.Checked = true;
            this.Encode_checkBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Encode_checkBox.Location = new System.Drawing.Point(294, 3);
            this.Encode_checkBox.Name = "Encode_checkBox";
            this.Encode_checkBox.Size = new System.Drawing.Size(66, 17);
            this.Encode_checkBox.TabIndex = 6;
            this.Encode_checkBox.Text = "Unicode";
            this.Encode_checkBox.UseVisualStyleBackColor = true;
            // 
            // Build_button
            // 
            this.Build_button.Location = new System.Drawing.Point(366, 0);
            this.Build_button.Name = "Build_button";
            this.Build_button.Size = new System.Drawing.Size(64, 20);
            this.Build_button.TabIndex = 7;
            this.Build_button.Text = "生成";
            this.Build_button.UseVisualStyleBackColor = true;
            this.Build_button.Click += new System.EventHandler(this.Build_button_Click);
            // 
            // Save_button
            // 
            this.Save_button.Enabled = false;
            this.Save_button.Location = new System.Drawing.Point(430, 0);
            this.Save_button.Name = "Save_button";
            this.Save_button.Size = new System.Drawing.Size(64, 20);
            this.Save_button.TabIndex = 8;
            this.Save_button.Text = "保存";
            this.Save_button.UseVisualStyleBackColor = true;
            this.Save_button.Click += new System.EventHandler(this.Save_button_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog1_FileOk);
            // 
            // userControl_Effect1
            // 
            this.userControl_Effect1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.userControl_Effect1.Location = new System.Drawing.Point(5, 27);
            this.userControl_Effect1.Name = "userControl_Effect1";
            this.userControl_Effect1.Size = new System.Drawing.Size(489, 65);
            this.userControl_Effect1.TabIndex = 9;
            this.userControl_Effect1.Visible = false;
            // 
            // userControl_Time1
            // 
            this.userControl_Time1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.userControl_Time1.Location = new System.Drawing.Point(5, 27);
            this.userControl_Time1.Name = "userControl_Time1";
            this.userControl_Time1.Size = new System.Drawing.Size(489, 65);
            this.userControl_Time1.TabIndex = 3;
            this.userControl_Time1.Visible = false;
            // 
            // userControl_Staff1
            // 
            this.userControl_Staff1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.userControl_Staff1.Location = new System.Drawing.Point(0, 26);
            this.userControl_Staff1.Name = "userControl_Staff1";
            this.userControl_Staff1.Size = new System.Drawing.Size(494, 76);
            this.userControl_Staff1.TabIndex = 0;
            this.userControl_Staff1.Visible = false;
            // 
            // Export
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(501, 406);
            this.Controls.Add(this.userControl_Effect1);
            this.Controls.Add(this.Save_button);
            this.Controls.Add(this.Build_button);
            this.Controls.Add(this.Encode_checkBox);
            this.Controls.Add(this.SavePathbutton);
            this.Controls.Add(this.SaveFilePath_textBox);
            this.Controls.Add(this.userControl_Time1);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.userControl_Staff1);
            this.Name = "Export";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "输出";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Export_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private void Export_FormClosed(object sender, FormClosedEventArgs e)
        {
            SetMainFormTopMost(true);
        }
        #region EventHandle
        /// <summary>
        /// Only sets the filter and opens the dialog; the chosen path arrives through
        /// saveFileDialog1_FileOk, and a cancel keeps the old path.
        /// </summary>
        private void SavePathbutton_Click(object sender, EventArgs e)
        {
            this.saveFileDialog1.Filter = Errors.Export_SaveFileDialogFilter;
            this.saveFileDialog1.ShowDialog();
        }
        private void Save_button_Click(object sender, EventArgs e)
        {
            this.savefile(this.SaveFilePath_textBox.Text, this.richTextBox1.Text);
        }


        /// <summary>
        /// Returns false only when the file cannot be opened, after showing the exception in an
        /// error box. A checked box selects Encoding.Unicode (UTF-16), otherwise Encoding.Default;
        /// an existing file is overwritten, not appended to.
        /// </summary>
        private bool savefile(string path, string note)
        {
            StreamWriter s;
            StringReader r = new StringReader(note);

            try
            {
                s = new StreamWriter(path, false,
                    Encode_checkBox.Checked ? Encoding.Unicode : Encoding.Default);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Errors.Er_Write + "\n" + ex,
                    Errors.Er_Write_Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Copies line by line, so every line ends with the writer's newline: text "a\nb" is
            // written as "a", newline, "b", newline, and empty text writes no lines.
            while (r.Peek() > -1)
            {
                s.WriteLine(r.ReadLine());
            }
            s.Dispose();
            return true;
        }





        private void Build_button_Click(object sender, EventArgs e)
        {
            // Save is enabled before the switch, so it becomes available even for a mode the
            // switch does not handle.
            this.Save_button.Enabled = true;

            switch (this.workmode)
            {
                default:
                    break;

                case WorkMode.Staff:
                    IStaffModeBuildable i;
                    i = new ChangeFormat_Staff_Mode();
                    // Constant frame rate: the fps numeric's decimal value is passed as a double.
                    if (this.userControl_Staff1.CFR_radioButton.Checked)
                    {
                        this.richTextBox1.Text = i.Run(this.MainRichText, (double)this.userControl_Staff1.fps_numeric.Value);
                    }
                    else
                    {
                        // Without a loaded timecode object, the text of tcpath_textbox is passed
                        // instead, which selects the string overload of Run.
                        if (this.userControl_Staff1.tc == null)
                        {
                            //注意是文本
                            this.richTextBox1.Text = i.Run(this.MainRichText,
                                this.userControl_Staff1.tcpath_textbox.Text);
                        }
                        else
                        {
                            this.richTextBox1.Text = i.Run(this.MainRichText, userControl_Staff1.tc);
                        }
                    }
                    break;

                case WorkMode.Time:
                    ITimeModeBuildable j;
                    j = new ChangeFormat_Time_Mode();
                    this.richTextBox1.Text = j.Run(this.MainRichText, this.userControl_Time1);
                    break;

                case WorkMode.Effect:
                    IEffectModeBuildable k;
                    k = new ChangeFormatEffects();
                    this.richTextBox1.Text = k.effectbuild(this.MainRichText, this.userControl_Effect1.EffectStyle_combobox.Text.Trim());
                    break;
            }
        }

        /// <summary>
        /// Fires only when the user confirms a file name, and is the only place after construction
        /// that fills the read-only path box.
        /// </summary>
        private void saveFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.SaveFilePath_textBox.Text = this.saveFileDialog1.FileName;
            this.hasChooseSavePath = true;
        }
        #endregion
    }
}
