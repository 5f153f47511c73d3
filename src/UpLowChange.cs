/*
 * Shows a text window that changes letter case in the parts of each line that follow a '}', and
 * offers cut, copy, paste and select-all on its context menu. Each case menu item sets mode and
 * then runs RegexReplace with its pattern, and the MatchEvaluator Correct rebuilds each match
 * according to mode. Closing the window asks the main form through SetMainFormTopMost to go back
 * on top.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace QuavaBex
{
    /// <summary>
    /// 大小写转换窗口
    /// </summary>
    public partial class UpLowChange : Form
    {
        public delegate void SetMainFormTopMostHandle(bool topmost);

        /// <summary>
        /// Each match is a '}', then text without '{' or newline, then the '{' or newline that ends
        /// it; only the middle part changes, so text before a line's first '}' stays as it is. For
        /// example "{\b1}hello{\b0}" becomes "{\b1}HELLO{\b0}".
        /// </summary>
        const string RX_toUpper = @"([}])([^\{\n]*)([\n\{])";//()之间表示提取子表达式 [^abc]表示非abc [^ab-]非a到b之间的
        const string RX_toLower = @"([}])([^\{\n]*)([\n\{])";
        /// <summary>
        /// Skips non-letters after '}', makes the first letter upper case and the rest of the
        /// segment lower case: "}hELLO wORLD\n" becomes "}Hello world\n".
        /// </summary>
        const string RX_toFirstUpper = @"([}])([^a-zA-Z\{]*)([a-zA-Z]{1})([^\{\n]*)([\n\{])";

        public event SetMainFormTopMostHandle SetMainFormTopMost;
        
        /// <summary>
        /// Correct reads this value, so it must be set before each call to RegexReplace.
        /// </summary>
        int mode;//0大1小2首大

        public UpLowChange()
        {
            InitializeComponent();
            //顶置
            TopMost = Const.DoTopMost;
        }

        /// <summary>
        /// The event is raised with no null check, so a handler must be attached before the window
        /// closes.
        /// </summary>
        private void UpLowChange_FormClosed(object sender, FormClosedEventArgs e)
        {
            //恢复主窗口顶置
            SetMainFormTopMost(true);
        }

        /// <summary>
        /// 正则替换
        /// </summary>
        /// <param name="im"></param>
        /// <param name="regex"></param>
        /// <param name="ME"></param>
        /// <returns></returns>
        string RegexReplace(string im, string regex, MatchEvaluator ME)
        {
            // The added "\n" lets the last segment match when the text doesn't end with '{'. The
            // terminator is copied unchanged, so it is still the last character and is cut off.
            im += "\n";//保证能正则匹配到边界
            Regex rx = new Regex(regex);
            im = rx.Replace(im, ME);
            return im.Remove(im.Length - 1);
        }


        string Correct(Match m)
        {
            switch (mode)
            {
                // Group numbers follow the pattern used for the same mode: groups 1 and 3 in modes
                // 0 and 1 (and 1, 2 and 5 in mode 2) are delimiters copied as they are.
                case 0: return m.Groups[1].Captures[0].Value + m.Groups[2].Captures[0].Value.ToUpper() + m.Groups[3].Captures[0].Value;
                case 1: return m.Groups[1].Captures[0].Value + m.Groups[2].Captures[0].Value.ToLower() + m.Groups[3].Captures[0].Value;
                case 2: return m.Groups[1].Captures[0].Value + m.Groups[2].Captures[0].Value + m.Groups[3].Captures[0].Value.ToUpper() + m.Groups[4].Captures[0].Value.ToLower() + m.Groups[5].Captures[0].Value;
                default: return null;
            }

        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            mode = 0;
            richTextBox1.Text = RegexReplace(richTextBox1.Text, RX_toUpper, Correct);

        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            mode = 1;
            richTextBox1.Text = RegexReplace(richTextBox1.Text, RX_toLower, Correct);
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            mode = 2;
            richTextBox1.Text = RegexReplace(richTextBox1.Text, RX_toFirstUpper, Correct);
        }

        private void 复制ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string a = richTextBox1.SelectedText;
            // An empty selection leaves the clipboard unchanged, since Clipboard.SetText rejects
            // an empty string.
            if (a.Length == 0) { return; }
            Clipboard.SetText(a);
        }

        private void 剪切ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string a = richTextBox1.SelectedText;
            if (a.Length == 0) { return; }
            richTextBox1.SelectedText = "";
            Clipboard.SetText(a);
        }

        private void 粘贴ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Replaces the selection with the clipboard's plain text, or inserts it at the caret
            // when nothing is selected.
            richTextBox1.SelectedText = Clipboard.GetText();

        }

        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            richTextBox1.SelectedText = "";
        }

        private void 全选ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            richTextBox1.SelectAll();
        }

    }
}
