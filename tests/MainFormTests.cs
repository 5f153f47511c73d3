/*
 * Exercises the main window through its menu items, found by field name and clicked with
 * PerformClick. The tests cover opening, editing and saving a draft, handing the draft to Export,
 * and the tool windows that edit subtitle text. They also cover inserting frame numbers from
 * LyricViewr or VirtualDub at the caret. Opening a child window clears the main form's TopMost,
 * and closing the child sets it again. Most tests close the main form at the end. Tests that leave
 * an edited draft dispose it instead.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static QuavaBex.Tests.TestUtil;

namespace QuavaBex.Tests
{
    public class MainFormTests
    {
        static MainForm Shown()
        {
            MainForm main = new MainForm();
            main.Show();
            return main;
        }

        static string Status(MainForm main)
        {
            return Get<ToolStripStatusLabel>(main, "toolStripStatusLabel1").Text;
        }

        [Fact]
        public void Program_starts_with_the_main_window()
        {
            // Main forms already open are recorded, so the handler can pick out only the one the
            // entry point creates.
            MainForm[] before = Application.OpenForms.OfType<MainForm>().ToArray();
            MainForm shown = null;
            EventHandler idle = null;
            idle = delegate
            {
                // The handler unsubscribes first, so it runs once. Closing the new window lets the
                // entry point return.
                Application.Idle -= idle;
                shown = Application.OpenForms.OfType<MainForm>().Except(before).Single();
                shown.Close();
            };
            Application.Idle += idle;
            // A thread of its own, so that the message loop starts with an empty queue.
            Thread start = new Thread(() => typeof(MainForm).Assembly.EntryPoint.Invoke(null, null));
            // Windows Forms needs a single-threaded apartment.
            start.SetApartmentState(ApartmentState.STA);
            start.Start();
            // The test fails if the program is still running after 30 seconds.
            Assert.True(start.Join(30000));
            Assert.NotNull(shown);
        }

        [Fact]
        public void Draft_opens_is_edited_and_saved_to_its_path()
        {
            string path = TempFile("draft.txt");
            File.WriteAllText(path, "+00000010歌词", Encoding.UTF8);
            MainForm main = Shown();
            main.OpenDraft(path);
            RichTextBox box = Get<RichTextBox>(main, "richTextBox1");
            Assert.Equal("+00000010歌词", box.Text);
            // Loading a draft does not count as an edit.
            Assert.False(Get<bool>(main, "changed"));

            box.AppendText("+00000020");
            Assert.True(Get<bool>(main, "changed"));
            ClickMenu(main, "保存ToolStripMenuItem");
            // Save writes back to the path the draft was opened from, and the changed flag resets.
            Assert.Equal("+00000010歌词+00000020", File.ReadAllText(path));
            Assert.False(Get<bool>(main, "changed"));
            main.Close();
        }

        [Fact]
        public void Export_gets_the_draft_the_mode_and_the_path()
        {
            string path = TempFile("ep01.txt");
            File.WriteAllText(path, "+0000100Hi+0000200");
            MainForm main = Shown();
            main.OpenDraft(path);
            ClickMenu(main, "timeToolStripMenuItem");
            // Picking the Time mode unchecks the Staff mode.
            Assert.False(Get<ToolStripMenuItem>(main, "staffToolStripMenuItem").Checked);
            ClickMenu(main, "输出ToolStripMenuItem");

            Export export = Application.OpenForms.OfType<Export>().Single();
            Assert.Equal(WorkMode.Time, Get<WorkMode>(export, "workmode"));
            Assert.Equal("+0000100Hi+0000200", Get<string>(export, "MainRichText"));
            // Export receives the draft's path with its extension changed to .ass.
            Assert.Equal(Path.ChangeExtension(path, ".ass"), Get<TextBox>(export, "SaveFilePath_textBox").Text);
            // The main window stays below Export until Export closes.
            Assert.False(main.TopMost);
            export.Close();
            Assert.True(main.TopMost);
            main.Close();
        }

        [Fact]
        public void UpLowChange_converts_the_case_of_text_after_tags()
        {
            MainForm main = Shown();
            ClickMenu(main, "特效大小写转换ToolStripMenuItem");
            UpLowChange window = Application.OpenForms.OfType<UpLowChange>().Single();
            RichTextBox box = Get<RichTextBox>(window, "richTextBox1");

            Func<string, string, string> convert = (item, text) =>
            {
                box.Text = text;
                ClickMenu(window, item);
                return box.Text;
            };
            Assert.Equal("{\\k10}HELLO WORLD", convert("toolStripMenuItem1", "{\\k10}hello world"));
            Assert.Equal("{\\k10}hello world", convert("toolStripMenuItem2", "{\\k10}HELLO WORLD"));
            // The third item raises the first letter after the tags on each line and lowers the
            // rest. In "1st" that letter is s, since the digit is passed over.
            Assert.Equal("{\\k10}Hello world\n{\\k5}1St", convert("toolStripMenuItem3", "{\\k10}hELLO WORLD\n{\\k5}1st"));

            box.Text = "abc";
            // Item 7 selects all the text. Item 4 empties the box, and item 6 brings "abc" back.
            ClickMenu(window, "toolStripMenuItem7");
            Assert.Equal("abc", box.SelectedText);
            ClickMenu(window, "toolStripMenuItem4");
            Assert.Equal("", box.Text);
            ClickMenu(window, "toolStripMenuItem6");
            Assert.Equal("abc", box.Text);

            window.Close();
            Assert.True(main.TopMost);
            main.Close();
        }

        [Fact]
        public void Process100ms_rounds_dialogue_times_by_double_click()
        {
            MainForm main = Shown();
            ClickMenu(main, "处理10ms位置ToolStripMenuItem");
            Process100ms window = Application.OpenForms.OfType<Process100ms>().Single();
            RichTextBox box = Get<RichTextBox>(window, "richTextBox1");
            box.Text = "Dialogue: 0,0:00:01.36,0:00:02.45,Default,,0000,0000,0000,,Hello\n" +
                       "Dialogue: 0,0:00:59.97,0:01:02.44,Default,,0000,0000,0000,,World\n" +
                       "Comment: 0,0:00:01.36,0:00:02.45,Default,,0000,0000,0000,,Note";
            // The double-click handler is invoked directly, with a click count of 2.
            Call(window, "richTextBox1_MouseDoubleClick", box, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
            // Dialogue times move to a tenth of a second. 59.97 carries into the minute as
            // 1:00.00. The Comment line keeps its times.
            Assert.Equal("Dialogue: 0,0:00:01.30,0:00:02.50,Default,,0000,0000,0000,,Hello\n" +
                         "Dialogue: 0,0:01:00.00,0:01:02.40,Default,,0000,0000,0000,,World\n" +
                         "Comment: 0,0:00:01.36,0:00:02.45,Default,,0000,0000,0000,,Note", box.Text);

            window.Close();
            Assert.True(main.TopMost);
            main.Close();
        }

        [Fact]
        public void Insert_from_LyricViewr_puts_the_selected_frame_at_the_caret()
        {
            MainForm main = Shown();
            RichTextBox box = Get<RichTextBox>(main, "richTextBox1");
            ClickMenu(main, "从LyricViewr插入ToolStripMenuItem");
            // Without an open LyricViewr, the menu only sets this status text.
            Assert.Equal("没有打开LyricViewr", Status(main));

            main.OpenLyricViewr(Video);
            LyricViewr viewer = Get<LyricViewr>(main, "lyricviewr");
            // Pressing the sixth thumbnail selects frame 5. It turns blue while the others stay
            // gray.
            Call(viewer.FrameThumbArray[5], "FrameThumb_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.Equal(Color.Blue, viewer.FrameThumbArray[5].BackColor);
            Assert.Equal(Color.FromArgb(192, 192, 192), viewer.FrameThumbArray[4].BackColor);

            box.Text = "AB";
            box.SelectionStart = 1;
            ClickMenu(main, "从LyricViewr插入ToolStripMenuItem");
            // The frame is written as + and eight digits, inserted at caret position 1.
            Assert.Equal("A+00000005B", box.Text);
            viewer.Close();
            Assert.True(main.TopMost);
            // Edited drafts ask before closing.
            main.Dispose();
        }

        [Fact]
        public void Insert_from_VirtualDub_puts_its_current_frame_at_the_caret()
        {
            string position = TempFile("virtualdub.txt");
            // The main form reads VirtualDub's position from the file named by this environment
            // variable.
            Environment.SetEnvironmentVariable("VIRTUALDUB_POSITION", position);
            MainForm main = Shown();
            RichTextBox box = Get<RichTextBox>(main, "richTextBox1");

            File.WriteAllText(position, "Frame 1234 (0:00:49.360) [K]");
            ClickMenu(main, "从VirtualDub插入ToolStripMenuItem");
            File.WriteAllText(position, "Frame 77");
            ClickMenu(main, "从VirtualDub插入ToolStripMenuItem");
            // Only the frame number is taken, padded to eight digits. Each insert lands at the
            // caret, which follows the earlier insert.
            Assert.Equal("+00001234+00000077", box.Text);

            // Failures insert nothing and say why on the status line.
            File.WriteAllText(position, "no file");
            ClickMenu(main, "从VirtualDub插入ToolStripMenuItem");
            Assert.Equal(Errors.VDMNoFileOpen, Status(main));
            Environment.SetEnvironmentVariable("VIRTUALDUB_POSITION", null);
            // With the variable removed, the position file cannot be found.
            ClickMenu(main, "从VirtualDub插入ToolStripMenuItem");
            Assert.Equal(Errors.FailtoFindVDM, Status(main));
            // Neither failure changed the draft.
            Assert.Equal("+00001234+00000077", box.Text);
            // Edited drafts ask before closing.
            main.Dispose();
        }

        [Fact]
        public void VisualStaffMaker_hides_the_main_window_until_it_closes()
        {
            MainForm main = Shown();
            ClickMenu(main, "可视化制作歌词和StaffToolStripMenuItem");
            VisualStaffMaker maker = Application.OpenForms.OfType<VisualStaffMaker>().Single();
            // The main window is hidden while VisualStaffMaker is open and shown again when it
            // closes.
            Assert.False(main.Visible);
            maker.Close();
            Assert.True(main.Visible);
            main.Close();
        }
    }
}
