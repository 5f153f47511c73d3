/*
 * Reads a frame number from another application's window and returns it as '+' followed by eight
 * digits. It finds the top window by class name, then a position control inside it and that
 * control's Edit box, asks for the box's text with WM_GETTEXT and parses the first run of digits.
 * On a failure it plays the error sound, sets "+00000000", reports an error code to the main
 * form's status and returns false.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Media;


namespace QuavaBex
{
    /// <summary>
    /// 允许获得工作人员信息，临时的从虚拟dub获取时间戳，暂时只能实现这一项功能
    /// </summary>
    class GetInfo_staff:IGetInfo
    {
        MainForm mainform;
        [DllImport(@"user32.dll", EntryPoint = "FindWindow")]
        private static extern int FindWindow(string lpClassName, string lpWindowName);
        [DllImport(@"user32.dll", EntryPoint = "FindWindowEx")]
        private static extern int FindWindowEx(int hWnd1, int hWnd2, string lpsz1, string lpsz2);
        [DllImport(@"user32.dll", EntryPoint = "SendMessageA")]
        private static extern Int32 SendMessage(int hwnd, int wMsg, int wParam, StringBuilder lParam);

        public GetInfo_staff(MainForm mainform) { this.mainform = mainform; }

        /// <summary>
        /// 获得插值标记的时间戳
        /// </summary>
        /// <param name="timetip">返回时间戳</param>
        /// <returns>返回是否成功</returns>
        public bool getTimeTip_staff(out string timetip)
        {
            //寻找虚拟dub窗口
            int hwnd0 = FindWindow("VirtualDub", null);
            if (hwnd0 == 0)
            {

                SystemSounds.Hand.Play();
                timetip = "+00000000";
                mainform.updateStatus(Errors.FailtoFindVDM);
                return false;
            }
            //寻找窗口
            int hwnd1 = FindWindowEx(hwnd0, 0, "birdyPositionControl", null);
            if (hwnd1 == 0)
            {

                SystemSounds.Hand.Play();
                timetip = "+00000000";
                mainform.updateStatus(Errors.FailtoFindVDM);
                return false;
            }
            //寻找窗口
            int hwnd2 = FindWindowEx(hwnd1, 0, "Edit", null);
            //获取文本
            StringBuilder sb = new StringBuilder(30);
            // At most 30 characters, including the terminator, are read into sb.
            SendMessage(hwnd2, /*WM_GETTEXT=0x0D*/13, sb.Capacity, sb);
            //从原来的字符串中解析出数字
            Regex rx1 = new Regex(@"([0-9]+)");
            Match rxm = rx1.Match(sb.ToString());
            try
            {
                // For text "Frame 1234" the first digit run 1234 gives "+00001234"; text with no
                // digits, or a number too big for int, throws here, and the catch reports that no
                // file is open.
                timetip = string.Format("+{0:D8}", int.Parse(rxm.Groups[0].Captures[0].Value));

                return true;
            }
            catch
            {

                SystemSounds.Hand.Play();
                timetip = "+00000000";
                mainform.updateStatus(Errors.VDMNoFileOpen);
                return false;
            }

        }


    }
}
