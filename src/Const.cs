using System.Collections.Generic;

namespace QuavaBex
{
    /// <summary>
    /// Settings shared by the forms, the builders and the video provider.
    /// </summary>
    class Const
    {
        /// <summary>
        /// Every form takes this after its designer code has set TopMost.
        /// </summary>
        public static bool DoTopMost = true;
        /// <summary>
        /// The name shown in the Effect style box, and the class name in QuavaBex.Effects.
        /// </summary>
        public static Dictionary<string, string> effectslist = new Dictionary<string, string>()
        {
            { "BasicKaraoKe", "BasicKaraoKe" },
            { "FadeKaraoKe", "FadeKaraoKe" },
            { "conansPrivate", "conansPrivate" },
        };
        /// <summary>
        /// Time mode warnings: text length limits, and the shortest duration in ms.
        /// </summary>
        public static int MaxLen = 40;
        public static int MinLen = 1;
        public static int MinLastTime = 500;
        /// <summary>
        /// 视频缓存的帧数
        /// </summary>
        public static int FFMS2VideoProviderFrameBuffer = 30;
    }
}
