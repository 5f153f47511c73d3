/*
 * Converts frame-numbered staff script text into an ASS subtitle file. Run parses the input with
 * AddSourceText into frame ranges, each ended by the following marker. It then renders each range
 * as a Dialogue line, using either a constant frame rate or a table of per-frame times. The header
 * comes from CheckHeadFile, which reads or creates staff.h beside the executable. A range whose
 * start exceeds its end gets a warning through LastError, placed ahead of the header in the
 * result.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace QuavaBex
{
    class ChangeFormat_Staff_Mode : IChangeable,IStaffModeBuildable
    {
        /// <summary>
        /// Default ASS header; its Events Format line fixes the ten-field order that every
        /// generated Dialogue line follows.
        /// </summary>
        public const string StaffDefaultHead = "[Script Info]\r\nScriptType: v4.00+\r\nCollisions: Normal\r\nPlayResX: 704\r\nPlayResY: 528\r\nTimer: 100.0000\r\n\r\n[V4+ Styles]\r\nFormat: Name, Fontname, Fontsize, PrimaryColour, SecondaryColour, OutlineColour, BackColour, Bold, Italic, Underline, StrikeOut, ScaleX, ScaleY, Spacing, Angle, BorderStyle, Outline, Shadow, Alignment, MarginL, MarginR, MarginV, Encoding\r\nStyle: Default,方正卡通简体,24,&H00ffffff,&H00ffffff,&H00232323,&H80232323,-1,0,0,0,100,100,0,0.00,1,1,1,2,20,20,15,1\r\nStyle: Default2,文鼎霹雳体,24,&H00ffffff,&H00ffffff,&H00232323,&H80232323,-1,0,0,0,100,100,0,0.00,1,1,1,2,20,20,15,1\r\nStyle: Default3,方正粗圆简体,24,&H00ffffff,&H00ffffff,&H00232323,&H80232323,-1,0,0,0,100,100,0,0.00,1,1,1,2,20,20,15,1\r\n\r\n[Events]\r\nFormat: Layer, Start, End, Style, Actor, MarginL, MarginR, MarginV, Effect, Text\r\n";
        private string LastError = string.Empty;
        /// <summary>
        /// Reads staff.h from the startup folder as UTF-16. If the file is missing, it is first
        /// created from the default header line by line, and the constant is returned.
        /// </summary>
        public string CheckHeadFile()
        {
            System.IO.FileInfo fi = new System.IO.FileInfo(System.Windows.Forms.Application.StartupPath + "\\staff.h");
            if (fi.Exists)
            {
                System.IO.StreamReader sr = new System.IO.StreamReader(fi.FullName, Encoding.Unicode);
                string s = sr.ReadToEnd();
                sr.Close();
                return s;
            }
            else
            {
                System.IO.StreamWriter sw = new System.IO.StreamWriter(fi.FullName, false, Encoding.Unicode);
                System.IO.StringReader sr = new System.IO.StringReader(ChangeFormat_Staff_Mode.StaffDefaultHead);
                while (sr.Peek() > -1)
                {
                    sw.WriteLine(sr.ReadLine());
                }
                sw.Close();
                sr.Close();
                return StaffDefaultHead;
            }
        }
        /// <summary>
        /// Each '+' followed by exactly eight digits starts an entry. Those digits are its start
        /// frame, and the next marker's digits are its end frame, so the last marker only closes
        /// the entry before it. Blank entries are dropped but still end the one before. Example:
        /// "+00000010Hello+00000040" yields frames 10 to 40 with text "Hello".
        /// </summary>
        public List<FrameCountAndText> AddSourceText(string import)
        {
            //匹配用
            Regex r = new Regex(@"[+]([0-9]{8})([^+]*)");
            MatchCollection mc = r.Matches(import);
            List<FrameCountAndText> fats = new List<FrameCountAndText>();

            for (int i = 0; i < mc.Count - 1; i++)
            {                
                FrameCountAndText tempfat=new FrameCountAndText();
                tempfat.Text = mc[i].Groups[2].Captures[0].Value;
                //如果字幕为空，则丢弃此行
                if (tempfat.Text.Trim().Length == 0) continue;
                tempfat.StartCount = int.Parse(mc[i].Groups[1].Captures[0].Value);
                tempfat.EndCount = int.Parse(mc[i + 1].Groups[1].Captures[0].Value);

                fats.Add(tempfat);
            }
            return fats;
        }
        /// <summary>
        /// The start is placed halfway between the start frame and the frame before it, and the end
        /// halfway between the end frame and the frame after. Each is rounded to 10 ms and split
        /// into h:mm:ss.cc. Example at 25 fps, frames 10 to 40: meds = (360+400)/2 = 380 and mede =
        /// (1600+1640)/2 = 1620, giving 0:00:00.38 to 0:00:01.62.
        /// </summary>
        private string Format_Dialogue(ref FrameCountAndText fat,double fps)
        {
            int StartFrame = fat.StartCount;
            int EndFrame = fat.EndCount;

            //调整帧间空隙
            double ts = 1000.0 / fps * (StartFrame - 1);
            double st = 1000.0 / fps * StartFrame;

            double et = 1000.0 / fps * EndFrame;
            double te = 1000.0 / fps * (EndFrame + 1);
            
            double meds = (ts+st)/2;
            double mede = (te+et)/2;

            double outs;
            double oute;

            // Rounds to a multiple of 10 ms; an exact half goes up because the comparison is
            // strict, so 385 becomes 390.
            int delaytimer1 = ((int)(meds / 10)) * 10;
            int	delaytimer2 = delaytimer1 + 10;
            if (meds - delaytimer1 < delaytimer2 - meds)
                outs = delaytimer1;
            else
                outs = delaytimer2;

            int delaytimer3 = ((int)(mede / 10)) * 10;
            int delaytimer4 = delaytimer3 + 10;
            if (mede - delaytimer3 < delaytimer4 - mede)
                oute = delaytimer3;
            else
                oute = delaytimer4;

            int StartTime_Hour, StartTime_Minute, StartTime_Second, StartTime_MilliSecond;
            StartTime_Hour = (int)(outs / (60 * 60 * 1000));
            // The hour is held to one digit; minutes are then computed from the held hour, so any
            // time beyond it stays in the minute field.
            if (StartTime_Hour >= 10) StartTime_Hour = 9;
            StartTime_Minute = (int)((outs - StartTime_Hour * 60 * 60 * 1000) / (60 * 1000));
            StartTime_Second = (int)((outs - StartTime_Hour * 60 * 60 * 1000 - StartTime_Minute * 60 * 1000) / 1000);
            StartTime_MilliSecond = (int)(outs - StartTime_Hour * 60 * 60 * 1000 - StartTime_Minute * 60 * 1000 - StartTime_Second * 1000);
            // Frame 0 gives a negative midpoint, e.g. -20 ms at 25 fps, which ends up in this
            // field; raising it to 0 prints the start as 0:00:00.00.
            if (StartTime_MilliSecond < 0) StartTime_MilliSecond = 0;

            int EndTime_Hour, EndTime_Minute, EndTime_Second, EndTime_MilliSecond;
            EndTime_Hour = (int)(oute / (60 * 60 * 1000));
            if (EndTime_Hour >= 10) EndTime_Hour = 9;
            EndTime_Minute = (int)((oute - EndTime_Hour * 60 * 60 * 1000) / (60 * 1000));
            EndTime_Second = (int)((oute - EndTime_Hour * 60 * 60 * 1000 - EndTime_Minute * 60 * 1000) / 1000);
            EndTime_MilliSecond = (int)(oute - EndTime_Hour * 60 * 60 * 1000 - EndTime_Minute * 60 * 1000 - EndTime_Second * 1000);

            return string.Format("Dialogue: 0,{0:0}:{1:00}:{2:00}.{3:00},{4:0}:{5:00}:{6:00}.{7:00},Default,,0000,0000,0000,,{8}", StartTime_Hour, StartTime_Minute, StartTime_Second, StartTime_MilliSecond / 10, EndTime_Hour, EndTime_Minute, EndTime_Second, EndTime_MilliSecond / 10, fat.Text.Trim());
        }

        /// <summary>
        /// Times come from tc, indexed by frame number. The start is the truncated midpoint of the
        /// start frame and the one before, or 0 for frame 0. The end is the midpoint of the end
        /// frame and the one after, or 20 ms past the last frame. E.g. tc[9]=360 and tc[10]=400
        /// give a start of 380, shown as 0:00:00.38.
        /// </summary>
        private string Format_Dialogue(ref FrameCountAndText fat, double[] tc)
        {
            int sh, sm, ss, sf, eh, em, es, ef;

            double s;
            double e;

            // A frame outside the table throws on indexing; the catch returns a message echoing
            // the entry in its input form, which Run outputs in place of the Dialogue line.
            try
            {
                if (fat.StartCount == 0) s = 0;
                else s = (int)((tc[fat.StartCount] + tc[fat.StartCount - 1]) / 2);
                if (fat.EndCount == tc.Length - 1) e = tc[tc.Length - 1] + 20;//到最后一帧再延长20ms 
                else e = (int)((tc[fat.EndCount] + tc[fat.EndCount + 1]) / 2);
            }
            catch
            { return "在timecode中找不到时间:+"+fat.StartCount.ToString()+fat.Text.Trim()+"+"+fat.EndCount.ToString(); }

                          
            sh = (int)(s / 3600.0 / 1000.0);

            sm = (int)((s - sh * 3600 * 1000)/60.0 / 1000.0);
            ss = (int)((s - sh * 3600 * 1000-(sm)*60*1000)/1000.0);
            sf = (int)(((s) % 1000) / 10.0);

            eh = (int)(e / 3600.0 / 1000.0);

            em = (int)((e - eh * 3600 * 1000) / 60.0 / 1000.0);
            es = (int)((e - eh * 3600 * 1000 - (em) * 60 * 1000) / 1000.0);
            ef = (int)(((e) % 1000) / 10.0);

            return string.Format("Dialogue: 0,{0:0}:{1:00}:{2:00}.{3:00},{4:0}:{5:00}:{6:00}.{7:00},Default,,0000,0000,0000,,{8}", sh, sm, ss, sf, eh, em, es, ef,fat.Text.Trim());
        }
        
        //检查开始>结束
        private int check_ifStarttimeBigEndtime(ref FrameCountAndText fat)
        {
            // Returns -1 and records a warning when the start frame is after the end frame; equal
            // frames pass.
            if (fat.StartCount > fat.EndCount)
            {
                this.LastError = string.Format(";警告,此行\"+{0}{1}+{2}\",检查开始时间是否小于结束时间.", fat.StartCount.ToString(),fat.Text.Trim(),fat.EndCount.ToString());
                return -1;
            }
            return 0;
        }
        //检查文本长度过长
        private int check_TextTooLong(ref FrameCountAndText fat, int max)
        {
            if (fat.Text.Length > max)
            {
                this.LastError = string.Format(";警告,此行\"+{0}{1}+{2}\",文本长度超过指定限度.", fat.StartCount.ToString(), fat.Text.Trim(), fat.EndCount.ToString());
                return -1;
            }
            return 0; 
        }
        /// <summary>
        /// A failed check only adds a warning; the Dialogue line is still emitted. Output is the
        /// warnings, then the trimmed header, then one line per entry, joined with \n.
        /// </summary>
        public string Run(string import,double fps)
        {
            string s = CheckHeadFile().Trim() + "\n";
            List<FrameCountAndText> fats = AddSourceText(import);
            string errlist = string.Empty;
            for (int i = 0; i < fats.Count; i++)
            {
                FrameCountAndText fat = fats[i];
                int st= check_ifStarttimeBigEndtime(ref fat);
                if (-1 == st)
                {
                    errlist += this.LastError + "\n";
                }

                s += Format_Dialogue(ref fat,fps) + "\n";
            }
            return errlist + s;
        }
        public string Run(string import, string TimecodePath)
        {
            string s = CheckHeadFile().Trim() + "\n";
            List<FrameCountAndText> fats = AddSourceText(import);
            string errlist = string.Empty;

            // A missing timecode file yields only this message, with no header or lines.
            if (!System.IO.File.Exists(TimecodePath))
            {
                return "timecode文件不存在";
            }
            double[] tc = readTCfile(TimecodePath);

            for (int i = 0; i < fats.Count; i++)
            {
                FrameCountAndText fat = fats[i];
                int st = check_ifStarttimeBigEndtime(ref fat);
                if (-1 == st)
                {
                    errlist += this.LastError + "\n";
                }

                s += Format_Dialogue(ref fat, tc) + "\n";
            }
            return errlist + s;
        }

        /// <summary>
        /// Skips the first line, then reads every number in the rest, in order, as the time of
        /// frame 0, 1, 2 and so on, decoding the text with the system default encoding.
        /// </summary>
        private double[] readTCfile(string tc)
        {
           
            List<double> d = new List<double>();

            System.IO.StreamReader sr=new System.IO.StreamReader(tc,Encoding.Default);
            sr.ReadLine();
            string s=sr.ReadToEnd();
            sr.Dispose();


            Regex r = new Regex(@"([0-9]+[.]{0,1}[0-9]*)");
            for (Match m = r.Match(s); m.Success; m = m.NextMatch())
            { 
                d.Add(double.Parse(m.Groups[0].Captures[0].Value));
            }

            return d.ToArray();
        }

        /// <summary>
        /// Same flow with a table already loaded, laid out as readTCfile returns it: the index is
        /// the frame number.
        /// </summary>
        public string Run(string import, double[] tc)
        {
            string s = CheckHeadFile().Trim() + "\n";
            List<FrameCountAndText> fats = AddSourceText(import);
            string errlist = string.Empty;
            for (int i = 0; i < fats.Count; i++)
            {
                FrameCountAndText fat = fats[i];
                int st = check_ifStarttimeBigEndtime(ref fat);
                if (-1 == st)
                {
                    errlist += this.LastError + "\n";
                }

                s += Format_Dialogue(ref fat, tc) + "\n";
            }
            return errlist + s;
        }
    }
}
