/*
 * User control offering a drop-down list of effect names, taken from the keys of
 * Const.effectslist, with the first entry selected on creation.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuavaBex
{
    public class UserControl_Effect : UserControl
    {
        private IContainer components;
        private GroupBox groupBox1;
        public ComboBox EffectStyle_combobox;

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
        /// The combo box is added before groupBox1, so it sits in front of the group box rather
        /// than inside it.
        /// </summary>
        private void InitializeComponent()
        {
            this.EffectStyle_combobox = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.SuspendLayout();
            // 
            // EffectStyle_combobox
            // 
            this.EffectStyle_combobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.EffectStyle_combobox.FormattingEnabled = true;
            this.EffectStyle_combobox.Location = new System.Drawing.Point(21, 24);
            this.EffectStyle_combobox.Name = "EffectStyle_combobox";
            this.EffectStyle_combobox.Size = new System.Drawing.Size(121, 21);
            this.EffectStyle_combobox.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(9, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(470, 57);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // UserControl_Effect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.EffectStyle_combobox);
            this.Controls.Add(this.groupBox1);
            this.Name = "UserControl_Effect";
            this.Size = new System.Drawing.Size(482, 67);
            this.ResumeLayout(false);

        }

        #endregion

        public UserControl_Effect()
        {
            InitializeComponent();
            foreach (string key in Const.effectslist.Keys)
            {
                EffectStyle_combobox.Items.Add(key);
            }
            // Throws ArgumentOutOfRangeException if Const.effectslist has no keys.
            EffectStyle_combobox.SelectedIndex = 0;
        }
    }
}
