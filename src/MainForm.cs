/*
 * Keeps a text draft in the editor box, loading it with the system default encoding and saving it
 * as UTF-8, and tracks the open path and an unsaved-changes flag that the close prompt relies on.
 * Before showing a tool window it drops its own TopMost, and the tool raises an event back to
 * SetTopMost to restore it. The insert commands write a frame number from the viewer, or text from
 * GetInfo_staff, at the caret.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace QuavaBex
{
    /// <summary>
    /// 主界面: 编辑草稿, 打开其他窗口
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// 打开的草稿路径, 没有时为空
        /// </summary>
        string filepath = string.Empty;
        /// <summary>
        /// Set by every edit and cleared only after a successful open or save; MainForm_FormClosing
        /// decides on it whether to ask about saving.
        /// </summary>
        bool changed = false;
        /// <summary>
        /// Holds the last viewer opened, which may already be a closed, disposed form, so code
        /// using it checks IsDisposed.
        /// </summary>
        LyricViewr lyricviewr;

        public MainForm()
        {
            InitializeComponent();
            TopMost = Const.DoTopMost;
        }

        /// <summary>
        /// 在状态栏显示信息
        /// </summary>
        public void updateStatus(string s)
        {
            toolStripStatusLabel1.Text = s;
        }

        /// <summary>
        /// Opened windows raise this with true when they close.
        /// </summary>
        void SetTopMost(bool topmost)
        {
            // With Const.DoTopMost false the window stays not topmost even when a tool passes
            // true.
            TopMost = topmost && Const.DoTopMost;
        }

        internal void OpenDraft(string path)
        {
            try
            {
                richTextBox1.Text = File.ReadAllText(path, Encoding.Default);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Errors.Er_Read + "\n" + ex, Errors.Er_Read_Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            filepath = path;
            // Assigning the text above fires TextChanged and sets changed, so the flag is cleared
            // only after the load; on a failed read the path and flag keep their old values.
            changed = false;
        }

        internal void SaveDraft(string path)
        {
            try
            {
                File.WriteAllText(path, richTextBox1.Text, Encoding.UTF8);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Errors.Er_Write + "\n" + ex, Errors.Er_Write_Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            filepath = path;
            // Left true on a failed write, which keeps the form open when saving is chosen in
            // MainForm_FormClosing.
            changed = false;
        }

        internal void OpenLyricViewr(string path)
        {
            lyricviewr = new LyricViewr();
            // Hooked before Show so TopMost comes back even when the viewer is closed during
            // OpenFile.
            lyricviewr.FormClosed += delegate { SetTopMost(true); };
            TopMost = false;
            lyricviewr.Show();
            try
            {
                lyricviewr.OpenFile(path);
            }
            catch
            {
                // OpenFile has shown the error and closed the viewer.
                lyricviewr = null;
            }
        }

        WorkMode CheckedWorkMode()
        {
            // Time wins over Effect if both are checked; with none checked the mode falls back to
            // Staff.
            if (timeToolStripMenuItem.Checked) return WorkMode.Time;
            if (effectToolStripMenuItem.Checked) return WorkMode.Effect;
            return WorkMode.Staff;
        }

        private void richTextBox1_TextChanged(object sender, EventArgs e)
        {
            changed = true;
        }

        private void 打开ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                OpenDraft(openFileDialog1.FileName);
        }

        private void 保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A cancelled save dialog writes nothing and leaves changed set.
            if (filepath != string.Empty)
                SaveDraft(filepath);
            else if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                SaveDraft(saveFileDialog1.FileName);
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!changed) return;
            // No closes without saving; Yes runs the normal save path, which may still show the
            // save dialog.
            switch (MessageBox.Show(Errors.Er_askSave, Errors.Er_askSave_Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    保存ToolStripMenuItem_Click(sender, e);
                    // Stays open when the draft could not be saved.
                    e.Cancel = changed;
                    break;
                case DialogResult.Cancel:
                    e.Cancel = true;
                    break;
            }
        }

        private void 模式ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ToolStripMenuItem item in 模式ToolStripMenuItem.DropDownItems)
            {
                // Checks only the clicked item, so one mode stays checked; every drop-down entry
                // must be a ToolStripMenuItem for the loop's cast.
                item.Checked = item == sender;
            }
        }

        private void 输出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Export export = new Export(richTextBox1.Text, CheckedWorkMode(), filepath);
            export.SetMainFormTopMost += SetTopMost;
            TopMost = false;
            export.Show();
        }

        private void 特效大小写转换ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpLowChange uplowchange = new UpLowChange();
            uplowchange.SetMainFormTopMost += SetTopMost;
            TopMost = false;
            uplowchange.Show();
        }

        private void 处理10ms位置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process100ms process100ms = new Process100ms();
            process100ms.SetFormTopMostEvent += SetTopMost;
            TopMost = false;
            process100ms.Show();
        }

        private void 可视化制作歌词和StaffToolStripMenuItem_Click(object sender, EventArgs e)
        {
            VisualStaffMaker visualstaffmaker = new VisualStaffMaker();
            // The main window hides rather than closing, and the maker's ShowMainForm event brings
            // it back.
            visualstaffmaker.ShowMainForm += Show;
            Hide();
            visualstaffmaker.Show();
        }

        private void lyricViewrToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (openFileDialog2.ShowDialog() == DialogResult.OK)
                OpenLyricViewr(openFileDialog2.FileName);
        }

        private void 从LyricViewr插入ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The reference outlives the viewer window, so a closed viewer is caught by
            // IsDisposed.
            if (lyricviewr == null || lyricviewr.IsDisposed)
            {
                updateStatus("没有打开LyricViewr");
                return;
            }
            // Replaces the selection with a plus sign and the frame number of the last selected
            // thumbnail, zero-padded to eight digits: frame 1234 gives +00001234.
            richTextBox1.SelectedText = string.Format("+{0:D8}", lyricviewr.FrameThumbArray[LyricViewr.LastSelectedThumbID].FrameNumber);
        }

        private void 从VirtualDub插入ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string tip;
            // On failure GetInfo_staff has already played the sound and set the status.
            if (new GetInfo_staff(this).getTimeTip_staff(out tip))
                richTextBox1.SelectedText = tip;
        }
    }
}
