/*
 * Converts lyric text marked with '+' and five timing digits into ASS subtitle script text.
 * effectbuild picks an effect class by style name through reflection and calls its Run, and the
 * effect classes build on the helpers here: CheckHeadFile supplies the script header,
 * AddSourceText splits one source line into timed pieces, and the other helpers turn the minute,
 * second and hundredth fields into milliseconds, shift them and format them as ASS timestamps. The
 * helpers keep no state between calls, and the time helpers return new values rather than changing
 * their input.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using System.Text.RegularExpressions; // 正規表現を使うので追加
using QuavaBex.Effects;



namespace QuavaBex
{
    /// <summary>
    /// Effect classes derive from this class to inherit the parsing and time helpers and supply
    /// their own Run; effectbuild builds a separate effect object, so it does not depend on the
    /// instance it is called on.
    /// </summary>
    class ChangeFormatEffects:IChangeable, IEffectModeBuildable
    {
        /// <summary>
        /// Header written to effect.h when that file is missing; it sets a 704x528 play area and
        /// defines the single style optx2 that every Dialogue line emitted by the effect classes
        /// names.
        /// </summary>
        public const string EffectDefaultHead = @"[Script Info]
ScriptType: v4.00+
Collisions: Normal
PlayResX: 704
PlayResY: 528
Timer: 100.0000

[V4+ Styles]
Format: Name, Fontname, Fontsize, PrimaryColour, SecondaryColour, OutlineColour, BackColour, Bold, Italic, Underline, StrikeOut, ScaleX, ScaleY, Spacing, Angle, BorderStyle, Outline, Shadow, Alignment, MarginL, MarginR, MarginV, Encoding
Style: optx2,HGMaruGothicMPRO,22,&HFFFFFFFF,&H00ffffff,&H55FFFFFF,&H00000000,0,0,0,0,100,100,0,0.00,1,1,1,2,30,30,10,1
";
        /// <summary>
        /// 生成すべき文字列を、猛烈に加工するマン
        /// </summary>
        /// <param name="source">もとの文字列</param>
        /// <param name="style">効果style</param>
        /// <returns></returns>
        public string effectbuild(string source, string style)
        {
            // ==============================================================================================================================
            // Dictionaryを使うように書き換え
            // ==============================================================================================================================
            Type type = Type.GetType("QuavaBex.Effects." + Const.effectslist[style] );
            // The effect class name is looked up in Const.effectslist and must live in the
            // QuavaBex.Effects namespace and implement IChooseEffectStylable, or the cast fails.
            IChooseEffectStylable ces = (IChooseEffectStylable)Activator.CreateInstance(type);
            // A new effect instance is made on each call; if the composed name does not resolve,
            // Type.GetType returns null and Activator.CreateInstance throws instead of returning
            // text.
            return ces.Run(source);
        }

        /// <summary>
        /// えふぇくと愚ハ「.hに全部書くと猛烈に見難いで？」
        /// </summary>
        /// <returns></returns>
        /// 
        public string CheckHeadFile()
        {
            string ret;

            // 実行ファイルのパスを取得します。
            string path = Application.StartupPath;

            // パスを指定してFileInfoクラスのインスタンスを作る
            FileInfo fi = new FileInfo(path + "\\effect.h");

            // An existing effect.h is returned as it stands, so editing that file changes the
            // header of every later output; it is read as UTF-16 (Encoding.Unicode).
            if (fi.Exists)
            {
                // ファイルが存在するなら、全体を突っ込む
                StreamReader sr = new StreamReader(fi.FullName, Encoding.Unicode);
                ret = sr.ReadToEnd();
                sr.Dispose();
            }
            else
            {
                //サンプル文字
                ret = EffectDefaultHead;

                //ファイルが存在しないので作る
                StreamWriter sw = new StreamWriter( fi.FullName , false , Encoding.Unicode  );
                // Copying line by line gives the created file Environment.NewLine endings, while
                // the returned text keeps the constant's own line breaks.
                StringReader sar = new StringReader(ret);
                while (sar.Peek() > -1)
                {
                    
                    sw.WriteLine( sar.ReadLine() );
                }
                
                sw.Dispose();

            }

            return ret;
        }
        /// <summary>
        /// TimeAndText形式に変換するコード
        /// </summary>
        /// <param name="import">アレするimport</param>
        /// <returns>アレするimportListの最後で解析したもの</returns>
        /// 
        public List<TimeAndText> AddSourceText(string import)
        {
            // ==============================================================================================================================
            // 「+」の直後の5桁数字とその後（次の「+」まで）を抜き出して、リストにして返す
            // ==============================================================================================================================

            Regex reg = new Regex(@"[+]([0-9]{5})([^+]*)");

            //マッチした結果(一個目)を表す
            Match mat = reg.Match(import);


            // Each match becomes one entry in input order; a string with no '+' followed by five
            // digits gives an empty list.
            List<TimeAndText> ret = new List<TimeAndText>(100);

            for (; mat.Success; mat = mat.NextMatch())
            {
                TimeAndText add = new TimeAndText();
                //マッチした結果の1行目を取り出す
                string _datstring = mat.Groups[1].Captures[0].Value;
                string _textstring = mat.Groups[2].Captures[0].Value;


                // The five digits are read as m, ss, cc: for "+01234abc" the minute is 0, seconds
                // 12, hundredths 34 and Text "abc". Only one digit holds the minute, and seconds
                // are not checked against 59; int.Parse cannot fail here because the pattern
                // admits only digits.
                add.StartTime_Minute = int.Parse(_datstring.Substring(0, 1));
                add.StartTime_Second = int.Parse(_datstring.Substring(1, 2));
                add.StartTime_MilliSecond = int.Parse(_datstring.Substring(3, 2));
                // Text runs up to the next '+' or the end of the string, so lyric text cannot
                // contain '+', and the last marker's text runs to the end of the line.
                add.Text = _textstring;
                ret.Add(add);
            }
            return ret;
        }
        /// <summary>
        /// TimeAndText形式をミリ秒の配列にする
        /// </summary>
        /// <param name="list"></param>
        /// <returns>TimeAndText形式リストをミリ秒の配列にしたもの</returns>

        protected int[] getMilliSecondArray(List<TimeAndText> list)
        {
            int[] ret = new int[list.Count];

            for (int index = 0; index < list.Count; index++)
            {
                TimeAndText t = list[index];
                // Hundredths are multiplied by 10, so 0:12.34 becomes 12340 ms and every result is
                // a multiple of 10.
                ret[index] = t.StartTime_Minute * 60 * 1000 +
                            t.StartTime_Second * 1000 +
                            t.StartTime_MilliSecond * 10;
            }

            return ret;
        }
        /// <summary>
        /// 普通の?:??:??.??の文字列に変換する
        /// </summary>
        /// <param name="tat"></param>
        /// <returns>整形した時刻の文字列</returns>

        protected string FormatTimeToNormal(ref TimeAndText tat )
        {
            // The hour is fixed at 0 and minutes are padded to two digits, giving ASS timestamps
            // such as 0:01:02.05 for minute 1, second 2, hundredths 5.
            return   string.Format("0:{0:D2}:{1:D2}.{2:D2}",
                        tat.StartTime_Minute,
                        tat.StartTime_Second,
                        tat.StartTime_MilliSecond
                        );
        }
        /// <summary>
        /// 先頭からのミリ秒の配列に変換する
        /// </summary>
        /// <param name="list"></param>
        /// <returns>先頭の時刻からの差をミリ秒で表した配列</returns>

        protected int[] getMilliSecondOffset(List<TimeAndText> list)
        {
            // list[0] is read before the loop, so an empty list throws rather than returning an
            // empty array.
            int firstMillisec = list[0].StartTime_Minute * 60 * 1000 +
                            list[0].StartTime_Second * 1000 +
                            list[0].StartTime_MilliSecond * 10;

            int[] ret = new int[list.Count];

            for (int index = 0; index < list.Count; index++)
            {
                TimeAndText t = list[index];
                // Each value is relative to the first marker, which always maps to 0: markers
                // 0:12.34 and 0:13.50 give 0 and 1160.
                ret[index] = t.StartTime_Minute * 60 * 1000 +
                            t.StartTime_Second * 1000 +
                            t.StartTime_MilliSecond * 10 -
                            firstMillisec;
            }
            return ret;
        }

        protected TimeAndText TimeChangeCalc(ref TimeAndText import, int plus_ms)
        {
            //補正付きないよう
            int newtime = import.StartTime_Minute * 60 * 1000 +
                            import.StartTime_Second * 1000 +
                            import.StartTime_MilliSecond * 10 +
                            plus_ms;

            // A shift to before zero clamps to 0:00:00.00 instead of producing negative fields.
            if (newtime < 0) newtime = 0;

            TimeAndText ret = new TimeAndText();

            // Example: 12340 ms with plus_ms -100 is 12240, giving minute 0, second 12 and
            // hundredths 24; any remainder under 10 ms from plus_ms is dropped by the division by
            // 10.
            ret.StartTime_Minute = newtime / 60 / 1000;
            ret.StartTime_Second = (newtime - (ret.StartTime_Minute * 60 * 1000)) / 1000;
            ret.StartTime_MilliSecond = (newtime / 10) % 100;

            // The text is carried over so the shifted entry can still supply the lyric text, as
            // conansPrivate relies on.
            ret.Text = import.Text;

            return ret;
        }

        /// <summary>
        /// リストを調べて、開始と終了（予定）時刻を出力する
        /// </summary>
        /// <param name="list">入力リスト</param>
        /// <param name="StartOffset">開始の補正値(ミリ秒)</param>
        /// <param name="EndOffset">終了の補正値(ミリ秒)</param>
        /// <param name="Starttime">開始時刻</param>
        /// <param name="Endtime">終了時刻</param>
        protected void getLineStartEndFormatedTime(List<TimeAndText> list, int StartOffset, int EndOffset, out string Starttime, out string Endtime)
        {
            //とりあえず取り出す
            TimeAndText begintime = list[0];
            // Only the first and last entries are used; the list must be non-empty, and with one
            // entry both times come from the same marker.
            TimeAndText endtime = list[list.Count-1];

            // Offsets are in milliseconds and may be negative; the shown callers pass a negative
            // start and a positive end offset to widen the line around its markers.
            TimeAndText StartformatedTime = TimeChangeCalc(ref begintime, StartOffset);
            TimeAndText EndformatedTime = TimeChangeCalc(ref endtime, EndOffset);

            Starttime = FormatTimeToNormal( ref StartformatedTime );
            Endtime = FormatTimeToNormal( ref EndformatedTime );
        }
    }
}
