/*
 * Helpers that let the tests reach private fields and handlers by name, give each test its own
 * paths in a temp folder, and build one test video with ffmpeg for the whole run. Parallel runs
 * are turned off because tests share these files, an environment variable and
 * Application.OpenForms.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuavaBex.Tests
{
    /// <summary>
    /// Reaches the forms' private controls and handlers the way a click would, and makes the test
    /// video once.
    /// </summary>
    static class TestUtil
    {
        public static T Get<T>(object o, string name)
        {
            // Finds public or non-public instance fields. A wrong name leaves GetField returning
            // null, and GetValue then throws. A wrong T fails the cast, and value types are
            // unboxed.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public static void Call(object o, string method, params object[] args)
        {
            // Only non-public instance methods are found, so public handlers cannot be reached
            // this way.
            o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }

        public static void ClickMenu(object form, string item)
        {
            Get<ToolStripMenuItem>(form, item).PerformClick();
        }

        public static string TempFile(string name)
        {
            // Creates only the folder; the file itself is left to the caller.
            string dir = Path.Combine(Path.GetTempPath(), "quavabex-tests");
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        static string video;

        /// <summary>
        /// 3 s at 25 fps, 160x120, a keyframe every 25 frames: 75 frames, 4 pages of thumbnails.
        /// </summary>
        public static string Video
        {
            get
            {
                // The video is made once per run and cached in the static field.
                if (video != null) return video;
                string path = TempFile("test.mkv");
                // Deletes the old video and any files whose names start with it before ffmpeg
                // writes a new one.
                foreach (string f in Directory.GetFiles(Path.GetDirectoryName(path), "test.mkv*")) File.Delete(f);
                Process p = Process.Start(new ProcessStartInfo("ffmpeg",
                    "-v error -y -f lavfi -i testsrc=duration=3:size=160x120:rate=25 -g 25 -pix_fmt yuv420p \"" + path + "\"")
                    { UseShellExecute = false });
                p.WaitForExit();
                // ffmpeg must be on the PATH, and a non-zero exit fails the test.
                Assert.Equal(0, p.ExitCode);
                return video = path;
            }
        }
    }
}
