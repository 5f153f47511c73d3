/*
 * Emits one Dialogue line per pair of neighbouring markers: each shows the earlier marker's text
 * from 50 ms before it to 50 ms after the next marker, with an 80 ms fade in and out. A blank line
 * follows each source line's output, including lines with no markers.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace QuavaBex.Effects
{
    class conansPrivate : ChangeFormatEffects, IChooseEffectStylable
    {
        /// <summary>
        /// 直に変える奴
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public string Run(string source)
        {
            //たのしーい
            StringReader sar = new StringReader(source);
            StringBuilder sb = new StringBuilder();
            sb.Append(CheckHeadFile());
            while (sar.Peek() > -1)
            {
                string lineStr = sar.ReadLine();
                List<TimeAndText> temp = AddSourceText(lineStr);
                // With n markers this emits n-1 lines, none for zero or one marker, and the last
                // marker's text is never shown.
                for (int i = 0; i < temp.Count - 1; i++)
                {
                    TimeAndText tatstart = temp[i];
                    TimeAndText tatend = temp[i + 1];
                    tatstart = TimeChangeCalc(ref tatstart, -50);
                    tatend = TimeChangeCalc(ref tatend, +50);

                    string starttime_str = FormatTimeToNormal(ref tatstart);
                    string endtime_str = FormatTimeToNormal(ref tatend);
                    sb.Append(string.Format("Dialogue: 0,{0},{1},optx2,,0000,0000,0000,,{{\\fad(80,80)}}{2}\n"
                                    , starttime_str
                                    , endtime_str
                                    , tatstart.Text
                                    ));
                }
                //空行をはさむ
                sb.Append("\n");
            }
            sar.Dispose();

            return sb.ToString();
        }
    }
}
