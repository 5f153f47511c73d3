/*
 * Works as an MDI container that opens an AVS script in an owned video player window and a
 * subtitle file in a child text window. Opening a script disables its menu item until the player
 * raises PlayClose, and closing this form raises ShowMainForm.
 */
using System;
using System.Windows.Forms;

namespace QuavaBex
{
    public partial class VisualStaffMaker : Form
    {
        #region 事件订阅组织
        public delegate void ShowMainFormHandle();

        public event ShowMainFormHandle ShowMainForm;
        #endregion

        private VisualStaffMaker_VideoPlayer videoplayer;
        private VisualStaffMaker_TextBox textbox;
        public VisualStaffMaker()
        {
            InitializeComponent();
        }

        private void VisualStaffMaker_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The event is raised without a null check, so a handler must be subscribed before the
            // form closes.
            ShowMainForm();
        }

        private void opentoolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK != openFileDialog1.ShowDialog())
                return;
            videoplayer = new VisualStaffMaker_VideoPlayer();
            videoplayer.PlayClose += videoplayer_PlayClose;
            videoplayer.Owner = this;
            opentoolStripMenuItem.Enabled = false;
            videoplayer.Show();
            videoplayer.OpenFile(this.openFileDialog1.FileName);
        }

        private void 打开字幕ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK != openFileDialog2.ShowDialog())
                return;
            // Each click makes a new window and replaces the field; earlier windows stay open as
            // children.
            textbox = new VisualStaffMaker_TextBox();
            // 在本窗口内显示为子窗口
            textbox.MdiParent = this;
            textbox.Show();
            textbox.OpenFile(this.openFileDialog2.FileName);
        }

        private void videoplayer_PlayClose()
        {
            opentoolStripMenuItem.Enabled = true;
        }

        private void textbox_TextChanged(object sender, EventArgs e)
        {
        }
    }
}
