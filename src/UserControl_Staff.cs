/*
 * User control that collects frame-timing input. In constant-rate mode that is a frame rate from
 * fps_numeric; in variable-rate mode it is a timecode file path, or a timecode array read from an
 * MKV/MP4 through FFMS2VideoProvider. The CFR/VFR radio handlers swap which of these controls are
 * visible, and the public fields let the owner read the chosen values. tc stays null until an
 * extraction succeeds and is reset to null when one fails.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using QuavaBex.FFMS2;

namespace QuavaBex
{
    public class UserControl_Staff : UserControl
    {
        private IContainer components;
        private GroupBox groupBox1;
        private Button tcpath_button;
        private Label fps_label1;
        private GroupBox groupBox2;
        public TextBox tcpath_textbox;
        public NumericUpDown fps_numeric;
        public RadioButton VFR_radioButton;
        public RadioButton CFR_radioButton;
        private OpenFileDialog tc_openFileDialog1;
        private ToolTip toolTip1;
        private Button mkvmp4outtcbutton;
        private OpenFileDialog openmkvmp4FileDialog;
        /// <summary>
        /// Filled only by mkvmp4outtcbutton_Click from FFMS2VideoProvider.TimeCode; null before a
        /// load and after a failed one.
        /// </summary>
        public double[] tc;//tc数组
        #region 组件设计器生成的代码

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// The decimal bit arrays use scale 3 (196608 = 3 &lt;&lt; 16), so fps steps by 0.001
        /// within 1–120 and starts at 23.976.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.mkvmp4outtcbutton = new System.Windows.Forms.Button();
            this.tcpath_button = new System.Windows.Forms.Button();
            this.tcpath_textbox = new System.Windows.Forms.TextBox();
            this.fps_label1 = new System.Windows.Forms.Label();
            this.fps_numeric = new System.Windows.Forms.NumericUpDown();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.VFR_radioButton = new System.Windows.Forms.RadioButton();
            this.CFR_radioButton = new System.Windows.Forms.RadioButton();
            this.tc_openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.openmkvmp4FileDialog = new System.Windows.Forms.OpenFileDialog();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fps_numeric)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.mkvmp4outtcbutton);
            this.groupBox1.Controls.Add(this.tcpath_button);
            this.groupBox1.Controls.Add(this.tcpath_textbox);
            this.groupBox1.Controls.Add(this.fps_label1);
            this.groupBox1.Controls.Add(this.fps_numeric);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Location = new System.Drawing.Point(9, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(470, 57);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            // 
            // mkvmp4outtcbutton
            // 
            this.mkvmp4outtcbutton.Location = new System.Drawing.Point(325, 24);
            this.mkvmp4outtcbutton.Name = "mkvmp4outtcbutton";
            this.mkvmp4outtcbutton.Size = new System.Drawing.Size(109, 23);
            this.mkvmp4outtcbutton.TabIndex = 7;
            this.mkvmp4outtcbutton.Text = "从MKV提取";
            this.mkvmp4outtcbutton.UseVisualStyleBackColor = true;
            this.mkvmp4outtcbutton.Visible = false;
            this.mkvmp4outtcbutton.Click += new System.EventHandler(this.mkvmp4outtcbutton_Click);
            // 
            // tcpath_button
            // 
            this.tcpath_button.Location = new System.Drawing.Point(295, 24);
            this.tcpath_button.Name = "tcpath_button";
            this.tcpath_button.Size = new System.Drawing.Size(24, 23);
            this.tcpath_button.TabIndex = 6;
            this.tcpath_button.Text = "...";
            this.tcpath_button.UseVisualStyleBackColor = true;
            this.tcpath_button.Visible = false;
            this.tcpath_button.Click += new System.EventHandler(this.tcpath_button_Click);
            // 
            // tcpath_textbox
            // 
            this.tcpath_textbox.Location = new System.Drawing.Point(128, 25);
            this.tcpath_textbox.Name = "tcpath_textbox";
            this.tcpath_textbox.ReadOnly = true;
            this.tcpath_textbox.Size = new System.Drawing.Size(161, 20);
            this.tcpath_textbox.TabIndex = 5;
            this.tcpath_textbox.Text = "<TimecodeV2 路径>";
            this.toolTip1.SetToolTip(this.tcpath_textbox, "<TimecodeV2 路径>");
            this.tcpath_textbox.Visible = false;
            // 
            // fps_label1
            // 
            this.fps_label1.AutoSize = true;
            this.fps_label1.Location = new System.Drawing.Point(125, 29);
            this.fps_label1.Name = "fps_label1";
            this.fps_label1.Size = new System.Drawing.Size(27, 13);
            this.fps_label1.TabIndex = 4;
            this.fps_label1.Text = "FPS";
            // 
            // fps_numeric
            // 
            this.fps_numeric.DecimalPlaces = 3;
            this.fps_numeric.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.fps_numeric.Location = new System.Drawing.Point(152, 26);
            this.fps_numeric.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.fps_numeric.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.fps_numeric.Name = "fps_numeric";
            this.fps_numeric.Size = new System.Drawing.Size(85, 20);
            this.fps_numeric.TabIndex = 3;
            this.fps_numeric.Value = new decimal(new int[] {
            23976,
            0,
            0,
            196608});
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.VFR_radioButton);
            this.groupBox2.Controls.Add(this.CFR_radioButton);
            this.groupBox2.Location = new System.Drawing.Point(8, 10);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(111, 43);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "CFR/VFR";
            // 
            // VFR_radioButton
            // 
            this.VFR_radioButton.AutoSize = true;
            this.VFR_radioButton.Location = new System.Drawing.Point(58, 20);
            this.VFR_radioButton.Name = "VFR_radioButton";
            this.VFR_radioButton.Size = new System.Drawing.Size(46, 17);
            this.VFR_radioButton.TabIndex = 4;
            this.VFR_radioButton.Text = "VFR";
            this.VFR_radioButton.UseVisualStyleBackColor = true;
            this.VFR_radioButton.CheckedChanged += new System.EventHandler(this.VFR_radioButton_CheckedChanged);
            // 
            // CFR_radioButton
            // 
            this.CFR_radioButton.AutoSize = true;
            this.CFR_radioButton.Checked = true;
            this.CFR_radioButton.Location = new System.Drawing.Point(6, 19);
            this.CFR_radioButton.Name = "CFR_radioButton";
            this.CFR_radioButton.Size = new System.Drawing.Size(46, 17);
            this.CFR_radioButton.TabIndex = 3;
            this.CFR_radioButton.TabStop = true;
            this.CFR_radioButton.Text = "CFR";
            this.CFR_radioButton.UseVisualStyleBackColor = true;
            this.CFR_radioButton.CheckedChanged += new System.EventHandler(this.CFR_radioButton_CheckedChanged);
            // 
            // tc_openFileDialog1
            // 
            this.tc_openFileDialog1.Filter = "TimecodeV2(*.txt)|*.txt";
            this.tc_openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.tc_openFileDialog1_FileOk);
            // 
            // toolTip1
            // 
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // openmkvmp4FileDialog
            // 
            this.openmkvmp4FileDialog.DereferenceLinks = false;
            this.openmkvmp4FileDialog.Filter = "MKV,MP4|*.mkv;*.mp4";
            // 
            // UserControl_Staff
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "UserControl_Staff";
            this.Size = new System.Drawing.Size(482, 67);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fps_numeric)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public UserControl_Staff()
        {
            InitializeComponent();
        }

        private void CFR_radioButton_CheckedChanged(object sender, EventArgs e)
        {
            tcpath_button.Visible = false;
            tcpath_textbox.Visible = false;
            fps_numeric.Visible = true;
            fps_label1.Visible = true;
            mkvmp4outtcbutton.Visible = false;
        }

        private void VFR_radioButton_CheckedChanged(object sender, EventArgs e)
        {
            tcpath_button.Visible = true;
            tcpath_textbox.Visible = true;
            fps_numeric.Visible = false;
            fps_label1.Visible = false;
            mkvmp4outtcbutton.Visible = true;
        }

        private void tcpath_button_Click(object sender, EventArgs e)
        {
            // Replaces the designer's filter on every click; the chosen file is handled in
            // tc_openFileDialog1_FileOk.
            tc_openFileDialog1.Filter = Errors.Export_OpenFileDialogFilter;
            tc_openFileDialog1.ShowDialog();
        }

        private void tc_openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // FileInfo throws on a malformed path. On failure the old path text is kept, but
                // e.Cancel is not set, so the dialog still closes.
                new FileInfo(tc_openFileDialog1.FileName);
            }
            catch
            {
                MessageBox.Show(Errors.Er_Read, Errors.Er_Read_Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            tcpath_textbox.Text = tc_openFileDialog1.FileName;
        }

        private void mkvmp4outtcbutton_Click(object sender, EventArgs e)
        {
            if (openmkvmp4FileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    mkvmp4outtcbutton.Enabled = false;
                    FFMS2VideoProvider f = new FFMS2VideoProvider(openmkvmp4FileDialog.FileName);
                    tc = f.TimeCode;
                    // Disables the timecode file button; nothing in this control re-enables it.
                    tcpath_button.Enabled = false;
                    mkvmp4outtcbutton.Enabled = true;
                    mkvmp4outtcbutton.Text = "timecode已加载";
                }
                catch (Exception exp)
                {
                    MessageBox.Show(this, "提取出错\n" + exp);

                    mkvmp4outtcbutton.Enabled = true;
                    mkvmp4outtcbutton.Text = "从MKV/MP4提取";
                    tc = null;
                }
            }
        }
    }
}
