using System.Drawing;
using System.Drawing.Drawing2D;

namespace QuavaBex
{
    internal class BMPOpera
    {
        /// <summary>
        /// Scales b onto all of tb with high-quality interpolation; tb's size, not target, sets the
        /// drawn size. A null tb draws nothing; a b that already has the target size is copied
        /// unscaled.
        /// </summary>
        public static void Resize(Bitmap b, Bitmap tb, Size target)
        {
            if(null == tb)
            {
                return;
            }

            if (b.Size.Width == target.Width &&
                b.Size.Height == target.Height)
            {
                using (Graphics g = Graphics.FromImage(tb))
                {
                    g.DrawImage(b, 0, 0, b.Size.Width, b.Size.Height);
                }
                return;
            }
            using (Graphics g = Graphics.FromImage(tb))
            {
                g.InterpolationMode = InterpolationMode.High;
                g.DrawImage(b, 0, 0, tb.Size.Width, tb.Size.Height);
            }
        }
    }
}
