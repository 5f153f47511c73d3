/*
 * Turns each source line holding at least two markers into one karaoke Dialogue line after the
 * header, dropping other lines. The line runs from 100 ms before the first marker to 100 ms after
 * the last, and each piece of text gets a \K tag lasting until the next marker, so the last marker
 * only ends the line.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace QuavaBex.Effects
{
    class BasicKaraoKe : ChangeFormatEffects, IChooseEffectStylable
    {
        /// <summary>
        /// 直に変える奴
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        /// 

        public string Run(string source)
        {
            //たのしーい
            StringReader sar = new StringReader(source);
            string result = CheckHeadFile();
            while (sar.Peek() > -1)
            {
                string lineStr = sar.ReadLine();
                List<TimeAndText> temp = AddSourceText(lineStr);
                if (temp.Count >= 2)
                {
                    int[] kstart = getMilliSecondArray(temp);
                    //スタートとエンドタイムを出す
                    string starttime;
                    string endtime;
                    getLineStartEndFormatedTime(temp, -100, 100, out starttime, out endtime);
                    string add_text =
                                String.Format("Dialogue: 0,{0},{1},optx2,,0000,0000,0000,KaraoKe,{{\\pos(30,30)}}"
                                    , starttime
                                    ,endtime);

                    for (int i = 0; i < temp.Count-1; i++)
                    {
                        // Marker times are multiples of 10, so the integer division is exact and
                        // yields centiseconds, the unit of \K: markers 0:12.34 and 0:13.50 give
                        // \K116.
                        int divde_var = (int)Math.Round( (double)((kstart[i+1]-kstart[i])/10),0);
                        add_text = add_text + String.Format("{{\\K{0}}}{1}", divde_var,temp[i].Text);
                    }

                    result = result +add_text+ "\n";

                }
            }
            sar.Dispose();

            return result;
        }
    }
}
