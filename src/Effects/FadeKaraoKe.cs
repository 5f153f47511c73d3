/*
 * Follows the same per-line flow as BasicKaraoKe: lines with at least two markers become one
 * karaoke Dialogue line and the rest are dropped. Here the line starts 300 ms before the first
 * marker, ends 200 ms after the last, and fades in and out over 200 ms.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace QuavaBex.Effects
{
    class FadeKaraoKe : ChangeFormatEffects, IChooseEffectStylable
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
                    int[] kstart = getMilliSecondArray( temp );
                    string starttime;
                    string endtime;
                    getLineStartEndFormatedTime( temp , -300, 200, out starttime, out endtime );
                    // The empty {\K20} holds 200 ms before the first piece, so with the 300 ms
                    // lead each piece starts filling 100 ms before its own marker.
                    string add_text =
                            String.Format("Dialogue: 0,{0},{1},optx2,,0000,0000,0000,KaraoKe,{{\\pos(30,30)}}{{\\K20}}{{\\fad(200,200)}}"
                                , starttime, endtime );

                    for (int i = 0; i < temp.Count - 1; i++)
                    {
                        //カラオケの時間をあらわす10ミリ秒単位の数字を求める
                        int divde_var = (int)Math.Round((double)((kstart[i + 1] - kstart[i]) / 10), 0);
                        add_text = add_text + String.Format("{{\\K{0}}}{1}", divde_var, temp[i].Text);
                    }

                    result = result + add_text + "\n";

                }
            }
            sar.Dispose();

            return result;
        }
    }
}
