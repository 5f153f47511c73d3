/*
 * Converts time-stamped script text into an ASS subtitle file. AddSourceText splits the input at
 * '+' markers carrying a seven-digit time, pairing each marker with the next as its end. Run then
 * optionally coarsens the times and applies the start and end offsets read from the
 * UserControl_Time controls. It runs four checks whose warnings pass through LastError, and writes
 * each entry as a Dialogue line. The header comes from time.h in the startup folder, created from
 * the default if absent, and warnings follow the dialogue lines.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace QuavaBex
{
    class ChangeFormat_Time_Mode:IChangeable,ITimeModeBuildable
    {
        public const string TimeDefaultHead = "[Script Info]\r\nScriptType: v4.00+\r\nCollisions: Normal\r\nPlayResX: 704\r\nPlayResY: 528\r\nTimer: 100.0000\r\n\r\n[V4+ Styles]\r\nFormat: Name, Fontname, Fontsize, PrimaryColour, SecondaryColour, OutlineColour, BackColour, Bold, Italic, Underline, StrikeOut, ScaleX, ScaleY, Spacing, Angle, BorderStyle, Outline, Shadow, Alignment, MarginL, MarginR, MarginV, Encoding\r\nStyle: Default,Simhei,30,&H00FFFFFF,&H00FFFFFF,&H00232323,&H80232323,-1,0,0,0,100,100,0,0.00,1,1,1,2,20,20,15,1\r\nStyle: Default2,Simhei,22,&H00FFFFFF,&H00FFFFFF,&H00666666,&H00666666,-1,0,0,0,100,100,0,0.00,1,1,1,2,20,20,15,1\r\nStyle: Default3,Simhei,24,&H00FFFFFF,&H00FFFFFF,&H00232323,&H80232323,-1,0,0,0,100,100,0,0.00,1,1,1,8,20,20,15,1\r\nStyle: Default4,Simhei,24,&H00FFFFFF,&H00FFFFFF,&H00666666,&H00666666,-1,0,0,0,100,100,0,0.00,1,1,1,8,20,20,15,1\r\n\r\n[Events]\r\nFormat: Layer, Start, End, Style, Actor, MarginL, MarginR, MarginV, Effect, Text\r\n";
        private string LastError = string.Empty;
        /// <summary>
        /// Reads time.h as UTF-16, or writes the default header there when it is missing and
        /// returns that default.
        /// </summary>
        public string CheckHeadFile()
        {
            string head;
            System.IO.FileInfo fi = new System.IO.FileInfo(System.Windows.Forms.Application.StartupPath + "\\time.h");
            if (fi.Exists)
            {
                System.IO.StreamReader sr = new System.IO.StreamReader(fi.FullName, System.Text.Encoding.Unicode);
                head = sr.ReadToEnd();
                sr.Dispose();
            }
            else
            {
                head = TimeDefaultHead;
                System.IO.StreamWriter sw = new System.IO.StreamWriter(fi.FullName, false, System.Text.Encoding.Unicode);
                System.IO.StringReader sr = new System.IO.StringReader(head);
                while (sr.Peek() > -1)
                {
                    sw.WriteLine(sr.ReadLine());
                }
                sw.Dispose();
            }
            return head;
        }
        /// <summary>
        /// The seven digits split into 1 hour, 2 minute, 2 second and 2 centisecond digits, so
        /// "+0012345" becomes 0:01:23.45. The next marker supplies the end time, blank entries are
        /// skipped, and the last marker only ends the previous entry.
        /// </summary>
        public List<TimeAndText> AddSourceText(string import)
        {
            Regex r = new Regex(@"[+]([0-9]{7})([^+]*)");
            MatchCollection mc = r.Matches(import);

            List<TimeAndText> tats = new List<TimeAndText>();

            for (int i = 0; i < mc.Count - 1; i++)
            {
                string tempstr = mc[i].Groups[2].Captures[0].Value;
                if (tempstr.Trim().Length == 0) continue;
                string tempstartstr = mc[i].Groups[1].Captures[0].Value;
                string tempendstr = mc[i + 1].Groups[1].Captures[0].Value;
                TimeAndText tempTat = new TimeAndText();
                tempTat.StartTime_Hour = int.Parse(tempstartstr.Substring(0, 1));
                tempTat.StartTime_Minute = int.Parse(tempstartstr.Substring(1, 2));
                tempTat.StartTime_Second = int.Parse(tempstartstr.Substring(3, 2));
                tempTat.StartTime_MilliSecond = int.Parse(tempstartstr.Substring(5, 2));
                // Text keeps the raw capture, including whitespace and line breaks before the next
                // '+', and the length checks count those characters.
                tempTat.Text = tempstr;
                tempTat.EndTime_Hour = int.Parse(tempendstr.Substring(0, 1));
                tempTat.EndTime_Minute = int.Parse(tempendstr.Substring(1, 2));
                tempTat.EndTime_Second = int.Parse(tempendstr.Substring(3, 2));
                tempTat.EndTime_MilliSecond = int.Parse(tempendstr.Substring(5, 2));
                tats.Add(tempTat);
            }
            return tats;
        }

        public string Run(string import, UserControl_Time uct)
        {
            // Unlike staff mode the header is used untrimmed, so the first Dialogue line follows
            // whatever the header ends with.
            string s = CheckHeadFile();
            List<TimeAndText> tats = AddSourceText(import);
            string errlist = string.Empty;
            for (int i = 0; i < tats.Count; i++)
            {
                TimeAndText tat = tats[i];
                if (uct.lowprecision_radioButton.Checked)
                {
                    // Rounds to the nearest 100 with Math.Round's default half-to-even rule, so
                    // 1250 becomes 1200 and 1350 becomes 1400.
                    tat.StartTime_MilliSecondFormat = (int)(Math.Round((double)tat.StartTime_MilliSecondFormat / 100) * 100);
                    tat.EndTime_MilliSecondFormat = (int)(Math.Round((double)tat.EndTime_MilliSecondFormat / 100) * 100);
                }
                // The control values are scaled by 1000 before being passed, so 0.5 becomes 500.
                tat.TimeChangeCalc((int)(uct.StartTimeOffset_numericUpDown1.Value * 1000), (int)(uct.EndTimeOffset_numericUpDown2.Value * 1000));
                // Each failed check appends its own warning, so one entry can produce up to four;
                // the line is written either way.
                if (!check_ifStarttimeBigEndtime(ref tat))
                {
                    errlist += this.LastError + "\r\n";
                }
                if (!check_TextTooLong(ref tat, Const.MaxLen))
                {
                    errlist += this.LastError + "\r\n";
                }
                if (!check_TextTooShort(ref tat, Const.MinLen))
                {
                    errlist += this.LastError + "\r\n";
                }
                if (!check_TimeTooShort(ref tat, Const.MinLastTime))
                {
                    errlist += this.LastError + "\r\n";
                }
                s += Format_Dialogue(ref tat) + "\r\n";
            }
            // Warnings come after the dialogue lines, each ended with \r\n.
            return s+errlist;
        }
        private string Format_Dialogue(ref TimeAndText tat)
        {
            return string.Format("Dialogue: 0,{0:D1}:{1:D2}:{2:D2}.{3:D2},{4:D1}:{5:D2}:{6:D2}.{7:D2},Default,,0000,0000,0000,,{8}", tat.StartTime_Hour, tat.StartTime_Minute, tat.StartTime_Second, tat.StartTime_MilliSecond, tat.EndTime_Hour, tat.EndTime_Minute, tat.EndTime_Second, tat.EndTime_MilliSecond, tat.Text.Trim());
        }
        private bool check_ifStarttimeBigEndtime(ref TimeAndText tat)
        {
            // Both times are compared in milliseconds, with centiseconds times 10; equal times
            // also fail, unlike staff mode where equal frames pass.
            if (tat.StartTime_Hour * 3600 * 1000 + tat.StartTime_Minute * 60 * 1000 + tat.StartTime_Second * 1000 + tat.StartTime_MilliSecond * 10 >= tat.EndTime_Hour * 3600 * 1000 + tat.EndTime_Minute * 60 * 1000 + tat.EndTime_Second * 1000 + tat.EndTime_MilliSecond * 10)
            {
                this.LastError = string.Format(";警告,此行+{0:D1}{1:D2}{2:D2}{3:D2}{4}+{5:D1}{6:D2}{7:D2}{8:D2},检查开始时间是否小于等于结束时间.", tat.StartTime_Hour, tat.StartTime_Minute, tat.StartTime_Second, tat.StartTime_MilliSecond, tat.Text.Trim(), tat.EndTime_Hour, tat.EndTime_Minute, tat.EndTime_Second, tat.EndTime_MilliSecond);
                return false;
            }
            return true;
        }
        private bool check_TextTooLong(ref TimeAndText tat, int max)
        {
            // Length includes surrounding whitespace, and reaching max already fails.
            if (tat.Text.Length >= max)
            {
                this.LastError = string.Format(";警告,此行+{0:D1}{1:D2}{2:D2}{3:D2}{4}+{5:D1}{6:D2}{7:D2}{8:D2},文本长度超过指定限度", tat.StartTime_Hour, tat.StartTime_Minute, tat.StartTime_Second, tat.StartTime_MilliSecond, tat.Text.Trim(), tat.EndTime_Hour, tat.EndTime_Minute, tat.EndTime_Second, tat.EndTime_MilliSecond);
                return false;
            }
            return true;
        }
        private bool check_TextTooShort(ref TimeAndText tat, int min)
        {
            // Reaching min also fails, so a text of exactly min characters is reported as too
            // short.
            if (tat.Text.Length <= min)
            {
                this.LastError = string.Format(";警告,此行+{0:D1}{1:D2}{2:D2}{3:D2}{4}+{5:D1}{6:D2}{7:D2}{8:D2}错误,文本长度过短", tat.StartTime_Hour, tat.StartTime_Minute, tat.StartTime_Second, tat.StartTime_MilliSecond, tat.Text.Trim(), tat.EndTime_Hour, tat.EndTime_Minute, tat.EndTime_Second, tat.EndTime_MilliSecond);
                return false;
            }
            return true;
        }
        private bool check_TimeTooShort(ref TimeAndText tat, int mintime_ms)
        {
           int temptime=  tat.EndTime_MilliSecondFormat - tat.StartTime_MilliSecondFormat;
           // A span shorter than mintime_ms fails; exactly mintime_ms passes.
           if (temptime < mintime_ms)
            { 
              this.LastError=string.Format(";警告,此行+{0:D1}{1:D2}{2:D2}{3:D2}{4}+{5:D1}{6:D2}{7:D2}{8:D2}错误,持续时间过短",tat.StartTime_Hour, tat.StartTime_Minute, tat.StartTime_Second, tat.StartTime_MilliSecond,tat.Text.Trim(), tat.EndTime_Hour, tat.EndTime_Minute, tat.EndTime_Second, tat.EndTime_MilliSecond);
                return false;
            }
           return true;
        }
    }
}
