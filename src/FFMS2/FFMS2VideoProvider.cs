/*
 * Opens a video file through ffms2, decodes frames on request into 24-bit bitmaps and exposes
 * keyframe numbers and frame timestamps. Loading runs in the constructor: it reads or builds an
 * index file beside the video, opens the first video track, fixes the output to BGR24 at the
 * encoded size, then fills the keyframe and timestamp lists from text files written by the
 * indexer. When the index or a side file is absent, the indexer process runs on a worker thread
 * while the loading thread blocks on an event, and the indexer's console lines go to
 * makeindexCallBack. Frame requests go to FrameBuffer first and decode only on a miss, and each
 * successful request sets the current frame that the keyframe searches start from. Native handles
 * and the error buffer stay owned by this object until Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Drawing.Imaging;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;



namespace QuavaBex.FFMS2
{
    class FFMS2VideoProvider
    {
        public delegate void makeindexCallBackHandle(string data);


        /// <summary>
        /// Shared by every native call; its Buffer is allocated in Load and receives the library's
        /// error text, which the exceptions read back as ANSI.
        /// </summary>
        FFMS_ErrorInfo errinfo;


        /// <summary>
        /// Stays Zero until ReadIndex succeeds; Dispose destroys it only when it is non-zero.
        /// </summary>
        IntPtr index = System.IntPtr.Zero;
        //索引文件的路径
        string indexfile;
        string filename;
        IntPtr videobase;
        //视频属性
        FFMS_VideoProperties videoproperties;

        /// <summary>
        /// Last decoded frame, copied out of native memory; its Data0 pointer and Linesize0 stride
        /// describe the native pixel data that GetFrameBitmap hands to LockBits.
        /// </summary>
        FFMS_Frame framecache;
        //保存图片的缓存
        FrameBuffer fb;
        //像素数据块
        BitmapData bitmapData;
        //像素数据的区域
        Rectangle framedataRectangle;
        //关键帧
        List<int> keyframeslist = new List<int>(500);
        //帧时间戳
        List<double> timecode = new List<double>(50000);

        //当前的帧数
        int currentframe;

        Thread makeindexthread;
        Process makeindexprocess;
        /// <summary>
        /// Created anew by each makeindex call; makeindexMain sets it once the indexer process has
        /// exited, which releases the waiting loader.
        /// </summary>
        ManualResetEvent makeindexthread_mre;
        /// <summary>
        /// Gets each output line of the indexer on the thread that raises the process's output
        /// events, not on the thread that called the constructor; a null line marks the end of
        /// output.
        /// </summary>
        public makeindexCallBackHandle makeindexCallBack;

        //时间戳列表
        public double[] TimeCode
        {
            // ToArray returns a copy, so callers can't change the stored list through it.
            get { return timecode.ToArray(); }
        }
        //关键帧列表
        public int[] KeyFrameList
        {
            get { return keyframeslist.ToArray(); }
        }
        //获得当前帧
        public int Currentframe
        {
            get { return currentframe; }
        }
        //获得视频属性列表
        public FFMS_VideoProperties Videoproperties
        {
            get { return videoproperties; }
        }
        //获得帧信息
        public FFMS_Frame Frame
        {
            get { return framecache; }
        }

        /// <summary>
        /// 打开视频文件
        /// </summary>
        /// <param name="filename">文件路径</param>
        public FFMS2VideoProvider(string filename)
        {
            // A failed load frees what it had opened before the error reaches the caller.
            try { Load(filename, Const.FFMS2VideoProviderFrameBuffer); }
            catch { Dispose(); throw; }
        }
        /// <summary>
        /// 加载视频文件
        /// </summary>
        /// <param name="filename">视频路径</param>
        /// <param name="framecacheCount">要缓存的图片数目</param>
        void Load(string filename, int framecacheCount)
        {
            //加载时先尝试是否存在索引，如不存在则调用 ffmsindex.exe 创建索引
            if (!File.Exists(filename)) { throw new Exception("文件不存在"); }
            this.filename = filename;
            // The second argument 0 leaves UTF-8 paths off, which fits the ANSI (LPStr)
            // marshalling of file names in the imports.
            FFMS2API2.Init(0, 0);//初始化


            index = System.IntPtr.Zero;
            //错误信息结构体
            errinfo = new FFMS_ErrorInfo();
            // BufferSize must match this allocation, since it tells the library how much room the
            // message has; the memory is freed in Dispose.
            errinfo.Buffer = Marshal.AllocHGlobal(10000);
            errinfo.BufferSize = 10000;
            errinfo.ErrorType = (int)FFMS_Errors.FFMS_ERROR_SUCCESS;
            errinfo.SubType = (int)FFMS_Errors.FFMS_ERROR_SUCCESS;

            // For a.mkv the index is a.mkv.ffindex, and the indexer's side files use the same base
            // name.
            indexfile = filename + ".ffindex";
            //如果索引文件存在则加载，若加载失败则重新创建
            if (File.Exists(indexfile))
            {
                index = FFMS2API2.ReadIndex(indexfile, ref errinfo);//加载索引文件
                if (index == System.IntPtr.Zero)
                {
                    // An index that can't be read is rebuilt by the indexer with forced overwrite
                    // and read once more; a second failure ends the load.
                    makeindex();
                    index = FFMS2API2.ReadIndex(indexfile, ref errinfo);
                    if (index == System.IntPtr.Zero) { throw new Exception("创建索引失败\n"); }
                }



            }
            else//否则创建索引
            {
                makeindex();
                index = FFMS2API2.ReadIndex(indexfile, ref errinfo);//加载索引文件
                if (index == System.IntPtr.Zero) { throw new Exception("创建索引失败\n"); }
            }


            //用第一个视频流初始化videobase
            int track = FFMS2API2.GetFirstTrackOfType(index, FFMS_TrackType.FFMS_TYPE_VIDEO, ref errinfo);
            if (track == -1) { throw new Exception("GetFirstTrackOfType出错\n" + Marshal.PtrToStringAnsi(errinfo.Buffer)); }
            // Decoding uses as many threads as there are logical processors.
            videobase = FFMS2API2.CreateVideoSource(filename, track,
                index, System.Environment.ProcessorCount, (int)FFMS_SeekMode.FFMS_SEEK_NORMAL, ref errinfo);
            if (videobase == System.IntPtr.Zero) { throw new Exception("CreateVideoSource出错\n" + Marshal.PtrToStringAnsi(errinfo.Buffer)); }

            //获得首帧视频参数
            IntPtr temp;
            temp = FFMS2API2.GetVideoProperties(videobase);
            if (temp == System.IntPtr.Zero) { throw new Exception("GetVideoProperties出错\n" + Marshal.PtrToStringAnsi(errinfo.Buffer)); }
            // PtrToStructure copies the native struct, so videoproperties is a managed snapshot.
            videoproperties = (FFMS_VideoProperties)Marshal.PtrToStructure(temp, typeof(FFMS_VideoProperties));

            temp = FFMS2API2.GetFrame(videobase, 0, ref errinfo);//用首帧视频初始化framecache
            // When frame 0 cannot be read, loading fails with the decoder's message.
            if (temp == System.IntPtr.Zero) { throw new Exception("GetFrame出错\n" + Marshal.PtrToStringAnsi(errinfo.Buffer)); }

            // From here only the sizes of frame 0 are used: they set the output size, the cache
            // bitmap size and the lock rectangle.
            framecache = (FFMS_Frame)Marshal.PtrToStructure(temp, typeof(FFMS_Frame));
            //设置输出格式，格式列表以-1结尾
            IntPtr pix_fmts;
            // The 8 bytes hold two ints: the BGR24 format code at offset 0 and the -1 terminator
            // at offset 4.
            pix_fmts = Marshal.AllocHGlobal(8);
            Marshal.WriteInt32(pix_fmts, (int)PixelFormat.FFMS_PIX_FMT_BGR24);
            Marshal.WriteInt32(pix_fmts, 4, -1);
            // Width and height are the encoded size of frame 0, so frames come out at that size in
            // BGR24.
            int setoutputformatresult = FFMS2API2.SetOutputFormatV2(
                //视频源 格式 宽 高       缩放方式
            videobase, pix_fmts, framecache.EncodedWidth, framecache.EncodedHeight, (int)FFMS_Resizers.FFMS_RESIZER_LANCZOS, ref errinfo);


            // The memory is freed before the result check, so the throw on failure doesn't leave
            // it allocated.
            Marshal.FreeHGlobal(pix_fmts);
            if (setoutputformatresult != 0) { throw new Exception("SetOutputFormat出错\n" + Marshal.PtrToStringAnsi(errinfo.Buffer)); }
            //初始化帧缓存，创建锁帧内存块数组
            fb = new FrameBuffer(framecacheCount, framecache.EncodedWidth, framecache.EncodedHeight);



            // This one BitmapData and the rectangle below are reused by every decode in
            // GetFrameBitmap.
            bitmapData = new BitmapData();
            framedataRectangle = new Rectangle(0, 0, framecache.EncodedWidth, framecache.EncodedHeight);




            //获取信息

            getkeyframeslistANDtimecode(track);



        }
        /// <summary>
        /// Appends the timestamps and keyframe numbers for the given track to timecode and
        /// keyframeslist; neither list is cleared here.
        /// </summary>
        void getkeyframeslistANDtimecode(int firsttracknum)
        {

            // {0:00} pads the track number to two digits: track 0 of a.mkv gives
            // a.mkv.ffindex_track00.tc.txt.
            string tcfile = filename + string.Format(".ffindex_track{0:00}.tc.txt", firsttracknum);
            string kffile = filename + string.Format(".ffindex_track{0:00}.kf.txt", firsttracknum);
            // If either file is absent, the indexer runs again and this thread blocks until it
            // exits.
            if (System.IO.File.Exists(tcfile) == false || System.IO.File.Exists(kffile) == false) { makeindex(); }
            StreamReader stream;



            stream = new StreamReader(tcfile, System.Text.Encoding.Default, false);
            // The first line is a header and is skipped; every run of digits and dots after it
            // becomes one timestamp, parsed with the invariant culture so '.' is always the
            // decimal point.
            stream.ReadLine();
            string s = stream.ReadToEnd();
            stream.Dispose();

            //第一行之后的数字是时间戳
            Regex rx1 = new Regex(@"([0-9.]+)");
            for (Match m1 = rx1.Match(s); m1.Success; m1 = m1.NextMatch())
            {
                timecode.Add(double.Parse(m1.Groups[1].Captures[0].Value, System.Globalization.CultureInfo.InvariantCulture));
            }
            stream = new StreamReader(kffile, System.Text.Encoding.Default, false);
            // The keyframe file has two header lines; after them every digit run is one frame
            // number, so lines holding 0 and 250 give 0 and 250.
            stream.ReadLine();
            stream.ReadLine();
            s = stream.ReadToEnd();
            stream.Dispose();

            //获取所有数字
            rx1 = new Regex(@"([0-9]+)");
            for (Match m1 = rx1.Match(s); m1.Success; m1 = m1.NextMatch())
            {
                keyframeslist.Add(int.Parse(m1.Groups[1].Captures[0].Value));
            }

        }
        /// <summary>
        /// 获得第几帧
        /// </summary>
        /// <param name="n">帧数</param>
        /// <returns>图片对象</returns>
        public Bitmap GetFrameBitmap(int n)
        {

            // Valid frames run from 0 to NumFrames-1; a bitmap already cached for n is returned
            // without decoding.
            if (n < 0 || n >= videoproperties.NumFrames) { throw new Exception("指定的帧数超过最大值"); }
            Bitmap bmp = fb.Find(n);

            if (bmp != null)
            {
                currentframe = n;
                return bmp;
            }
            IntPtr temp = FFMS2API2.GetFrame(videobase, n, ref errinfo);
            // When decoding fails the result is null and currentframe keeps its old value.
            if (temp == IntPtr.Zero) { return null; }
            framecache = (FFMS_Frame)Marshal.PtrToStructure(temp, typeof(FFMS_Frame));

            bitmapData.Width = framecache.EncodedWidth;
            bitmapData.Height = framecache.EncodedHeight;
            bitmapData.PixelFormat = System.Drawing.Imaging.PixelFormat.Format24bppRgb;
            // Stride and Scan0 point LockBits at the decoded BGR24 data in native memory, which is
            // then used as the user buffer.
            bitmapData.Stride = framecache.Linesize0;//每行字节数
            bitmapData.Scan0 = framecache.Data0;//像素数据的首地址
            // bmp is null at this point; Enqueue gets it by ref, and the lines below use it as the
            // bitmap that holds frame n in the cache.
            fb.Enqueue(n, ref bmp);
            // With UserInputBuffer and WriteOnly, UnlockBits copies the pixels at Scan0 into the
            // bitmap, so the bitmap ends up with its own copy of the frame.
            bmp.LockBits(framedataRectangle, ImageLockMode.WriteOnly | ImageLockMode.UserInputBuffer, System.Drawing.Imaging.PixelFormat.Format24bppRgb, bitmapData);
            bmp.UnlockBits(bitmapData);
            currentframe = n;
            return bmp;

        }
        /// <summary>
        /// Blocks the caller until ffmsindex.exe exits, running the process on a new thread with a
        /// new event on each call.
        /// </summary>
        void makeindex()//创建索引
        {
            //开线程启动进程
            makeindexthread = new Thread(new ParameterizedThreadStart(makeindexMain));

            makeindexthread_mre = new ManualResetEvent(false);
            makeindexthread.Start(filename);
            //等待makeindexthread的locker即makeindexthread_mre唤醒再继续向下运行
            makeindexthread_mre.WaitOne();

        }
        //线程入口，运行ffmsindex.exe创建索引，结束后唤醒等待的线程
        void makeindexMain(object o)
        {
            string filename_ = (string)o;
            makeindexprocess = new Process();
            // The indexer is looked for in the folder of the application's executable.
            makeindexprocess.StartInfo.FileName = Application.StartupPath + @"\ffmsindex.exe";
            makeindexprocess.StartInfo.Arguments = @"-k -c -f " + "\"" + filename_ + "\"";//-k 输出关键帧文件 -c 输出时间戳文件 -f 强制覆盖已有的索引文件
            makeindexprocess.StartInfo.CreateNoWindow = true;

            makeindexprocess.StartInfo.UseShellExecute = false;
            // Redirecting output is required for BeginOutputReadLine to raise OutputDataReceived
            // for each line.
            makeindexprocess.StartInfo.RedirectStandardOutput = true;
            makeindexprocess.OutputDataReceived += new DataReceivedEventHandler(makeindexprocess_OutputDataReceived);
            makeindexprocess.Start();


            makeindexprocess.BeginOutputReadLine();

            makeindexprocess.WaitForExit();//一直等待直到进程退出

            makeindexprocess.CancelOutputRead();
            makeindexprocess.Dispose();

            //解除上边的等待，不要漏了啊
            makeindexthread_mre.Set();
        }
        //进度输出到要加载的回调
        void makeindexprocess_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            // When no callback is set, output lines are dropped.
            if (makeindexCallBack != null)
            {
                makeindexCallBack(e.Data);
            }
        }
        //获得后一个关键帧或当前关键帧
        public int GetNextClosestKeyFrameIndex()
        {
            // Returns the first keyframe strictly after currentframe, or the last keyframe when
            // none is: with keyframes 0, 250 and 500, current 0 gives 250, 250 gives 500 and 600
            // gives 500. With no keyframes the final index is -1 and the list access throws.
            for (int i = 0; i < keyframeslist.Count; i++)
            {
                if (currentframe < keyframeslist[i])
                {
                    return keyframeslist[i];
                }
            }
            return keyframeslist[keyframeslist.Count - 1];
        }
        //获得前一个关键帧或当前关键帧
        public int GetPrevClosestKeyFrameIndex()
        {
            // This returns the keyframe before the first keyframe that is at or after
            // currentframe, or the last keyframe when none is at or after it. With keyframes 0, 250
            // and 500: current 0 gives 0, 250 gives 0, 251 gives 250, 500 gives 250 and 600 gives
            // 500.
            for (int i = 0; i < keyframeslist.Count; i++)
            {
                if (currentframe <= keyframeslist[i])
                {

                    // A currentframe at or before the first keyframe gives 0 whatever the first
                    // keyframe's value.
                    return (i != 0 ? keyframeslist[i - 1] : 0);
                }
                if (i == keyframeslist.Count - 1)
                {
                    return keyframeslist[i];
                }
            }
            // Reached only when the keyframe list is empty.
            return 0;

        }

        //使用这个方法别忘记调用，否则图片占用的内存要等很久才会释放
        public void Dispose()
        {

            // Each resource is checked before it is released, so Dispose also works after a load
            // that failed partway, which the constructor's catch relies on.
            if (index != System.IntPtr.Zero) { FFMS2API2.DestroyIndex(index); }
            if (videobase != System.IntPtr.Zero) { FFMS2API2.DestroyVideoSource(videobase); }
            if (fb != null) fb.Dispose();
            if (errinfo.Buffer != System.IntPtr.Zero) { Marshal.FreeHGlobal(errinfo.Buffer); errinfo.Buffer = System.IntPtr.Zero; }
        }


    }
}
