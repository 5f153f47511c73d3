/*
 * Shared types: the header-loading interface both converters implement, and the frame-range entry
 * that staff mode parses.
 */
using System.Collections.Generic;

namespace QuavaBex
{
    enum AutoOffsetMode
    {
        One = 1,
        Two = 2,
        Space =3,
        LuoMa =4,
    }
    interface IChangeable
    {
        string CheckHeadFile();
    }
    struct FrameCountAndText
    {
        public int StartCount;
        public int EndCount;
        public string Text;
    }
}
