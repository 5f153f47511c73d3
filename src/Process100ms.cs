/*
 * Rounds the start and end times of ASS-style "Dialogue:" lines pasted into a text box to whole
 * tenths of a second. Double-clicking the box runs a regular-expression replace over all its text.
 * That replace calls rep for each match, which rebuilds the line with the rounded times and keeps
 * the other captured fields unchanged. On close the form raises SetFormTopMostEvent with true, so
 * its subscriber can react.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace QuavaBex
{
    public class Process100ms : Form
    {
        public delegate void SetFormTopMostEventHandel(bool topmost);
        /// <summary>
        /// Backing delegate for SetFormTopMostEvent; the explicit add/remove accessors store
        /// handlers here so the form can invoke them directly when it closes.
        /// </summary>
        private SetFormTopMostEventHandel setFormTopMostHandler;
        public event SetFormTopMostEventHandel SetFormTopMostEvent
        {
            add
            {
                setFormTopMostHandler += value;
            }
            remove
            {
                setFormTopMostHandler -= value;
            }
        }
        private IContainer components;
        private RichTextBox richTextBox1;

        public Process100ms()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so Const.DoTopMost overrides the designer's TopMost
            // = true.
            TopMost = Const.DoTopMost;
        }

        /// <summary>
        /// Converts the captured h:mm:ss.cc times to milliseconds, rounds them to 100 ms and
        /// formats them back. The start rounds up only when its hundredths digit is 7–9: 0:00:01.27
        /// gives 1270 ms and becomes 0:00:01.30, while 0:00:01.26 becomes 0:00:01.20. The end
        /// rounds up at 5–9, so 0:00:02.45 becomes 0:00:02.50.
        /// </summary>
        string rep(Match m)
        {
            int sh = int.Parse(m.Groups[2].Captures[0].Value);
            int sm = int.Parse(m.Groups[3].Captures[0].Value);
            int ss = int.Parse(m.Groups[4].Captures[0].Value);
            int sf = int.Parse(m.Groups[5].Captures[0].Value);
            int sms = sh * 3600 * 1000 + sm * 60 * 1000 + ss * 1000 + sf * 10;
            if ((sms / 10) % 10 <= 6)
            {
                sms = sms / 100 * 100;//舍
            }
            else
            {
                sms = sms / 100 * 100 + 100;//进
            }

            // Splits the rounded milliseconds back into fields; sf is the centisecond pair, so
            // after rounding its last digit is always 0.
            sh = sms / 3600 / 1000;
            sm = (sms - sh * 3600 * 1000) / 60 / 1000;
            ss = (sms - sh * 3600 * 1000 - sm * 60 * 1000) / 1000;
            sf = (sms % 1000) / 10;
            string starttime = string.Format("{0:D1}:{1:D2}:{2:D2}.{3:D2}", sh, sm, ss, sf);


            int eh = int.Parse(m.Groups[6].Captures[0].Value);
            int em = int.Parse(m.Groups[7].Captures[0].Value);
            int es = int.Parse(m.Groups[8].Captures[0].Value);
            int ef = int.Parse(m.Groups[9].Captures[0].Value);

            int ems = eh * 3600 * 1000 + em * 60 * 1000 + es * 1000 + ef * 10;
            if ((ems / 10) % 10 <= 4)
            {
                ems = ems / 100 * 100;//舍
            }
            else
            {
                ems = ems / 100 * 100 + 100;//进
            }


            eh = ems / 3600 / 1000;
            em = (ems - eh * 3600 * 1000) / 60 / 1000;
            es = (ems - eh * 3600 * 1000 - em * 60 * 1000) / 1000;
            ef = (ems % 1000) / 10;
            string endtime = string.Format("{0:D1}:{1:D2}:{2:D2}.{3:D2}", eh, em, es, ef);


            
            return string.Format("Dialogue: {0},{1},{2},{3},{4},{5},{6},{7},{8}",
                m.Groups[1].Captures[0].Value,
                starttime,
                endtime,
                m.Groups[10].Captures[0].Value,
                m.Groups[11].Captures[0].Value,
                m.Groups[12].Captures[0].Value,
                m.Groups[13].Captures[0].Value,
                m.Groups[14].Captures[0].Value,
                m.Groups[15].Captures[0].Value
                );

        }
        private void richTextBox1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Group 1 is the layer, 2–5 the start time, 6–9 the end time, and 10–15 the following
            // comma-separated fields; any text after the match stays in place.
            richTextBox1.Text = Regex.Replace(richTextBox1.Text, @"Dialogue: ([0-9]+),([0-9]):([0-9]{2}):([0-9]{2}).([0-9]{2}),([0-9]):([0-9]{2}):([0-9]{2}).([0-9]{2}),([^,]+),([^,]*),([^,]*),([^,]*),([^,]*),([.]*)", rep, RegexOptions.IgnoreCase);
        }

        private void Process100ms_FormClosed(object sender, FormClosedEventArgs e)
        {
            setFormTopMostHandler(true);    
        }

        #region Windows 窗体设计器生成的代码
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
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(0, 0);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(842, 403);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "";
            this.richTextBox1.WordWrap = false;
            this.richTextBox1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.richTextBox1_MouseDoubleClick);
            // 
            // Process100ms
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(842, 403);
            this.Controls.Add(this.richTextBox1);
            this.Name = "Process100ms";
            this.ShowInTaskbar = false;
            this.Text = "处理10ms位置";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Process100ms_FormClosed);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
