/*
 * Static table of user-facing text: message-box bodies paired with the titles that follow them,
 * file dialog filters, and window or address lookup failures, all as public, non-readonly static
 * strings.
 */
using System;

namespace QuavaBex
{
    class Errors
    {
        public Errors() { }
        public static String Er_Read = "读取错误.";
        public static String Er_Write = "写入错误.";
        public static String Er_askSave = "你要保存么?";

        public static String Er_Read_Text = "出错!";
        public static String Er_Write_Text = "出错!";
        public static String Er_askSave_Text = "询问...";

        /// <summary>
        /// Filters follow the FileDialog.Filter form of description, pipe, wildcard pattern.
        /// </summary>
        public static String Export_OpenFileDialogFilter = "TimecodeV2(*.txt)|*.txt";
        public static String Export_SaveFileDialogFilter = "ASS 文件(*.ass)|*.ass";

        public static String FailtoFindVDM = "没有找到VDM窗口";
        public static String VDMNoFileOpen = "VDM没有打开任何文件";
        public static String FailtoFindWEWND = "没有找到WaveEditor窗口";
        public static String FailtoFindWEAddress = "没有找到时间点地址";

        public static string ASSanalysisAdderror = "添加失败";
    }
}
