/*
 * Drives the Export window the way a user would. Each test builds an Export from a draft string, a
 * WorkMode and a save path, sets options on its private user controls through reflection, clicks
 * Build and checks the text left in richTextBox1. The expected lines trace how frame drafts
 * (Staff), time drafts (Time) and karaoke drafts (Effect) become Dialogue lines. They also show
 * where warnings are written, how timecodes, offsets and rounding move the times, and which
 * encoding Save uses.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;
using static QuavaBex.Tests.TestUtil;

namespace QuavaBex.Tests
{
    public class ExportTests
    {
        /// <summary>
        /// Shows the form before running setup and clicking Build. The result is read from
        /// richTextBox1 before Close.
        /// </summary>
        static string Build(Export export, Action<Export> setup = null)
        {
            export.Show();
            if (setup != null) setup(export);
            export.Controls.OfType<Button>().Single(b => b.Name == "Build_button").PerformClick();
            string text = export.richTextBox1.Text;
            export.Close();
            return text;
        }

        static string[] Dialogues(string text)
        {
            // Trimming '\r' lets LF and CRLF output compare the same, and only Dialogue lines are
            // kept.
            return text.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.StartsWith("Dialogue:")).ToArray();
        }

        [Fact]
        public void Staff_CFR_frames_become_dialogue_lines_under_the_staff_header()
        {
            string head = Path.Combine(Application.StartupPath, "staff.h");
            File.Delete(head);
            // Each draft line runs from its own frame to the next line's frame, so the text-less
            // last line yields no Dialogue. At 25 fps, frame 10 is 400 ms and is expected as 0.38,
            // 20 ms early. Frame 25 is 1000 ms and ends at 1.02, 20 ms late.
            string text = Build(new Export("+00000010Hi\n+00000025There\n+00000050", WorkMode.Staff, string.Empty),
                e => Get<UserControl_Staff>(e, "userControl_Staff1").fps_numeric.Value = 25);

            Assert.StartsWith("[Script Info]", text);
            Assert.Equal(new[] {
                "Dialogue: 0,0:00:00.38,0:00:01.02,Default,,0000,0000,0000,,Hi",
                "Dialogue: 0,0:00:00.98,0:00:02.02,Default,,0000,0000,0000,,There" }, Dialogues(text));
            // Building with no staff.h present leaves a header file behind, and the second build
            // reads that file.
            Assert.True(File.Exists(head));

            // An edited header is read instead of the default one.
            File.WriteAllText(head, "[Script Info]\r\n; edited\r\n", Encoding.Unicode);
            text = Build(new Export("+00000010Hi\n+00000025", WorkMode.Staff, string.Empty));
            File.Delete(head);
            // The output starts with the edited header instead of the default one.
            Assert.StartsWith("[Script Info]\r\n; edited\n", text);
        }

        [Fact]
        public void Staff_start_after_end_is_warned_before_the_header_and_still_written()
        {
            string text = Build(new Export("+00000025Back\n+00000010", WorkMode.Staff, string.Empty));
            // The warning quotes the frames without their leading zeros and comes before the
            // header. The reversed line is still written as a Dialogue.
            Assert.StartsWith(";警告,此行\"+25Back+10\",检查开始时间是否小于结束时间.\n[Script Info]", text);
            Assert.Single(Dialogues(text));
        }

        [Fact]
        public void Staff_VFR_takes_times_from_a_TimecodeV2_file_or_says_it_is_missing()
        {
            string tc = TempFile("tc.txt");
            File.WriteAllText(tc, "# timecode format v2\n0\n40\n80\n120\n160\n");
            Action<Export> vfr = e =>
            {
                UserControl_Staff staff = Get<UserControl_Staff>(e, "userControl_Staff1");
                staff.VFR_radioButton.Checked = true;
                staff.tcpath_textbox.Text = tc;
            };

            // Frame 0 starts at 0, the last frame ends 20 ms after its time, a frame past the table
            // is reported.
            string text = Build(new Export("+00000000A+00000001B+00000004C+00000009", WorkMode.Staff, string.Empty), vfr);
            // The table gives frames 0 to 4 the times 0, 40, 80, 120 and 160 ms. A ends at frame
            // 1: 40 + 20 = 60 ms. B starts at frame 1: 40 − 20 = 20 ms, and ends at frame 4: 160 +
            // 20 = 180 ms. C ends at frame 9, past the five entries, so it is only reported.
            Assert.Equal(new[] {
                "Dialogue: 0,0:00:00.00,0:00:00.06,Default,,0000,0000,0000,,A",
                "Dialogue: 0,0:00:00.02,0:00:00.18,Default,,0000,0000,0000,,B" }, Dialogues(text));
            Assert.Contains("在timecode中找不到时间:+4C+9", text);

            File.Delete(tc);
            // When the timecode file is missing, the message is the whole output, with no header.
            Assert.Equal("timecode文件不存在", Build(new Export("+00000000A+00000001", WorkMode.Staff, string.Empty), vfr));
        }

        [Fact]
        public void Time_offsets_and_low_precision_shift_the_lines_and_warnings_follow()
        {
            // The draft times are in hundredths of a second: 136 is 1.36 s. The expected 0.90 and
            // 3.75 match 1.36 and 2.46 rounded to 1.4 and 2.5, then shifted by −0.5 and +1.25.
            string text = Build(new Export("+0000136Hello+0000246", WorkMode.Time, string.Empty), e =>
            {
                UserControl_Time time = Get<UserControl_Time>(e, "userControl_Time1");
                time.lowprecision_radioButton.Checked = true;
                time.StartTimeOffset_numericUpDown1.Value = -0.5m;
                time.EndTimeOffset_numericUpDown2.Value = 1.25m;
            });
            Assert.Equal(new[] { "Dialogue: 0,0:00:00.90,0:00:03.75,Default,,0000,0000,0000,,Hello" }, Dialogues(text));
            // The text ends right after the dialogue, so this line draws no warning.
            Assert.EndsWith("Hello\r\n", text);
        }

        [Fact]
        public void Time_warnings_for_order_length_and_duration()
        {
            string longtext = new string('x', 40);
            string text = Build(new Export("+0000200B+0000100\n+0000300" + longtext + "+0000400\n+0000500C+0000520", WorkMode.Time, string.Empty));
            // Warnings follow all Dialogue lines. This takes the text from the last Dialogue,
            // splits on CRLF and skips that Dialogue line itself.
            string[] lines = text.Substring(text.LastIndexOf("Dialogue:")).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Skip(1).ToArray();
            // One line can draw several warnings. 200→100 is out of order, its text is one
            // character and its duration is short. The 40-character text is too long. 500→520
            // lasts 0.2 s with one character.
            Assert.Equal(new[] {
                ";警告,此行+0000200B+0000100,检查开始时间是否小于等于结束时间.",
                ";警告,此行+0000200B+0000100错误,文本长度过短",
                ";警告,此行+0000200B+0000100错误,持续时间过短",
                ";警告,此行+0000300" + longtext + "+0000400,文本长度超过指定限度",
                ";警告,此行+0000500C+0000520错误,文本长度过短",
                ";警告,此行+0000500C+0000520错误,持续时间过短" }, lines);
        }

        [Fact]
        public void Time_negative_offset_stops_at_zero()
        {
            string text = Build(new Export("+0000030Hi+0000100", WorkMode.Time, string.Empty),
                e => Get<UserControl_Time>(e, "userControl_Time1").StartTimeOffset_numericUpDown1.Value = -1);
            // 0.30 − 1 would be negative, so the start is held at 0.00 while the end stays at
            // 1.00.
            Assert.Equal(new[] { "Dialogue: 0,0:00:00.00,0:00:01.00,Default,,0000,0000,0000,,Hi" }, Dialogues(text));
        }

        [Fact]
        public void Effect_styles_build_karaoke_lines_under_the_effect_header()
        {
            string draft = "+00100ka+00150ra+00230";
            string[] styles = Const.effectslist.Keys.ToArray();
            // The built array is indexed in this key order, so the asserts below depend on it.
            Assert.Equal(new[] { "BasicKaraoKe", "FadeKaraoKe", "conansPrivate" }, styles);
            string[][] built = styles.Select(style => Dialogues(Build(new Export(draft, WorkMode.Effect, string.Empty),
                e => Get<UserControl_Effect>(e, "userControl_Effect1").EffectStyle_combobox.SelectedItem = style))).ToArray();

            // ka runs from 1.00 to 1.50 s and ra from 1.50 to 2.30 s. That gives \K50 and \K80,
            // and the line widens by 0.1 s on each side.
            Assert.Equal(new[] { @"Dialogue: 0,0:00:00.90,0:00:02.40,optx2,,0000,0000,0000,KaraoKe,{\pos(30,30)}{\K50}ka{\K80}ra" }, built[0]);
            // This style starts 0.3 s early and ends 0.2 s late, and adds a \K20 lead-in and a 200
            // ms fade.
            Assert.Equal(new[] { @"Dialogue: 0,0:00:00.70,0:00:02.50,optx2,,0000,0000,0000,KaraoKe,{\pos(30,30)}{\K20}{\fad(200,200)}{\K50}ka{\K80}ra" }, built[1]);
            // This style writes one line per syllable, each widened by 0.05 s on each side, with
            // an 80 ms fade.
            Assert.Equal(new[] {
                @"Dialogue: 0,0:00:00.95,0:00:01.55,optx2,,0000,0000,0000,,{\fad(80,80)}ka",
                @"Dialogue: 0,0:00:01.45,0:00:02.35,optx2,,0000,0000,0000,,{\fad(80,80)}ra" }, built[2]);
        }

        [Fact]
        public void Save_writes_the_edited_text_as_UTF16_or_the_system_encoding()
        {
            string path = TempFile("out.ass");
            // The path passed in ends in .txt, but the file is expected at the .ass path.
            Export export = new Export("+00000010Hi+00000025", WorkMode.Staff, Path.ChangeExtension(path, ".txt"));
            export.Show();
            Button save = export.Controls.OfType<Button>().Single(b => b.Name == "Save_button");
            export.richTextBox1.Text = "Dialogue: 字幕";
            // PerformClick does nothing on a disabled button, and Build was never clicked here, so
            // the button is enabled by hand.
            save.Enabled = true;
            save.PerformClick();
            // The expected bytes are the UTF-16 preamble and the text, followed by a newline.
            Assert.Equal(Encoding.Unicode.GetPreamble().Concat(Encoding.Unicode.GetBytes("Dialogue: 字幕" + Environment.NewLine)), File.ReadAllBytes(path));

            // With the checkbox cleared, the same text is saved again over the same file in
            // Encoding.Default.
            Get<CheckBox>(export, "Encode_checkBox").Checked = false;
            save.PerformClick();
            export.Close();
            Assert.Equal(Encoding.Default.GetPreamble().Concat(Encoding.Default.GetBytes("Dialogue: 字幕" + Environment.NewLine)), File.ReadAllBytes(path));
        }
    }
}
