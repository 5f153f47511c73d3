/*
 * A group of time options other forms read through its public fields: a precision choice, normal
 * by default, and start and end offsets in seconds.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuavaBex
{
    public class UserControl_Time : UserControl
    {
        private IContainer components;
        private GroupBox groupBox1;
        private Label StartTimeOffset_label1;
        private Label EndTimeOffset_label2;
        private RadioButton normalprecision_radioButton;
        public RadioButton lowprecision_radioButton;
        /// <summary>
        /// Both offset boxes take -3600 to 3600 seconds in 0.01 steps with two decimals, as set in
        /// InitializeComponent.
        /// </summary>
        public NumericUpDown StartTimeOffset_numericUpDown1;
        public NumericUpDown EndTimeOffset_numericUpDown2;

        #region 组件设计器生成的代码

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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.normalprecision_radioButton = new System.Windows.Forms.RadioButton();
            this.lowprecision_radioButton = new System.Windows.Forms.RadioButton();
            this.StartTimeOffset_label1 = new System.Windows.Forms.Label();
            this.StartTimeOffset_numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.EndTimeOffset_label2 = new System.Windows.Forms.Label();
            this.EndTimeOffset_numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StartTimeOffset_numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndTimeOffset_numericUpDown2)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.normalprecision_radioButton);
            this.groupBox1.Controls.Add(this.lowprecision_radioButton);
            this.groupBox1.Controls.Add(this.StartTimeOffset_label1);
            this.groupBox1.Controls.Add(this.StartTimeOffset_numericUpDown1);
            this.groupBox1.Controls.Add(this.EndTimeOffset_label2);
            this.groupBox1.Controls.Add(this.EndTimeOffset_numericUpDown2);
            this.groupBox1.Location = new System.Drawing.Point(9, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(470, 57);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // normalprecision_radioButton
            // 
            this.normalprecision_radioButton.AutoSize = true;
            this.normalprecision_radioButton.Checked = true;
            this.normalprecision_radioButton.Location = new System.Drawing.Point(6, 25);
            this.normalprecision_radioButton.Name = "normalprecision_radioButton";
            this.normalprecision_radioButton.Size = new System.Drawing.Size(73, 17);
            this.normalprecision_radioButton.TabIndex = 0;
            this.normalprecision_radioButton.TabStop = true;
            this.normalprecision_radioButton.Text = "普通精度";
            this.normalprecision_radioButton.UseVisualStyleBackColor = true;
            // 
            // lowprecision_radioButton
            // 
            this.lowprecision_radioButton.AutoSize = true;
            this.lowprecision_radioButton.Location = new System.Drawing.Point(76, 25);
            this.lowprecision_radioButton.Name = "lowprecision_radioButton";
            this.lowprecision_radioButton.Size = new System.Drawing.Size(61, 17);
            this.lowprecision_radioButton.TabIndex = 1;
            this.lowprecision_radioButton.Text = "低精度";
            this.lowprecision_radioButton.UseVisualStyleBackColor = true;
            // 
            // StartTimeOffset_label1
            // 
            this.StartTimeOffset_label1.AutoSize = true;
            this.StartTimeOffset_label1.Location = new System.Drawing.Point(136, 27);
            this.StartTimeOffset_label1.Name = "StartTimeOffset_label1";
            this.StartTimeOffset_label1.Size = new System.Drawing.Size(73, 13);
            this.StartTimeOffset_label1.TabIndex = 2;
            this.StartTimeOffset_label1.Text = "开始偏移(秒)";
            // 
            // StartTimeOffset_numericUpDown1
            // 
            this.StartTimeOffset_numericUpDown1.DecimalPlaces = 2;
            this.StartTimeOffset_numericUpDown1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.StartTimeOffset_numericUpDown1.Location = new System.Drawing.Point(206, 25);
            this.StartTimeOffset_numericUpDown1.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.StartTimeOffset_numericUpDown1.Minimum = new decimal(new int[] {
            3600,
            0,
            0,
            -2147483648});
            this.StartTimeOffset_numericUpDown1.Name = "StartTimeOffset_numericUpDown1";
            this.StartTimeOffset_numericUpDown1.Size = new System.Drawing.Size(56, 20);
            this.StartTimeOffset_numericUpDown1.TabIndex = 3;
            // 
            // EndTimeOffset_label2
            // 
            this.EndTimeOffset_label2.AutoSize = true;
            this.EndTimeOffset_label2.Location = new System.Drawing.Point(268, 27);
            this.EndTimeOffset_label2.Name = "EndTimeOffset_label2";
            this.EndTimeOffset_label2.Size = new System.Drawing.Size(73, 13);
            this.EndTimeOffset_label2.TabIndex = 4;
            this.EndTimeOffset_label2.Text = "结束偏移(秒)";
            // 
            // EndTimeOffset_numericUpDown2
            // 
            this.EndTimeOffset_numericUpDown2.DecimalPlaces = 2;
            this.EndTimeOffset_numericUpDown2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.EndTimeOffset_numericUpDown2.Location = new System.Drawing.Point(338, 25);
            this.EndTimeOffset_numericUpDown2.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.EndTimeOffset_numericUpDown2.Minimum = new decimal(new int[] {
            3600,
            0,
            0,
            -2147483648});
            this.EndTimeOffset_numericUpDown2.Name = "EndTimeOffset_numericUpDown2";
            this.EndTimeOffset_numericUpDown2.Size = new System.Drawing.Size(56, 20);
            this.EndTimeOffset_numericUpDown2.TabIndex = 5;
            // 
            // UserControl_Time
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "UserControl_Time";
            this.Size = new System.Drawing.Size(482, 67);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StartTimeOffset_numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndTimeOffset_numericUpDown2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public UserControl_Time()
        {
            InitializeComponent();
        }
    }
}
