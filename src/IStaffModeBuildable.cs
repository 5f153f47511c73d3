/*
 * Declares the work and staff mode enums and the builder interfaces. Staff builders yield
 * frame-counted entries, and time and effect builders yield time-stamped ones.
 */
using System.Collections.Generic;
namespace QuavaBex
{
    public enum WorkMode { Staff, Time, Effect }
    enum StaffMode { SelfSingle, SelfLyricViewr, SelfAVSViewr, VDM }
    interface IStaffModeBuildable
    {
        /// <summary>
        /// These overloads take timing as a frame rate, a timecode path or an array.
        /// </summary>
        string Run(string import, double fps);
        string Run(string import, string TimecodePath);
        string Run(string import, double[] tc);
        List<FrameCountAndText> AddSourceText(string import);
    }
    interface ITimeModeBuildable
    {
        string Run(string import, UserControl_Time uct);
        List<TimeAndText> AddSourceText(string import);
    }
    interface IEffectModeBuildable
    {
        string effectbuild(string source, string style);
        List<TimeAndText> AddSourceText(string import);
    }
    internal interface IGetInfo
    {
        bool getTimeTip_staff(out string n);
    }
    
}
