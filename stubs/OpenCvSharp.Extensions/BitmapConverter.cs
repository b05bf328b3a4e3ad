// Stand-in for OpenCvSharp4.Extensions, which is not served here: BitmapConverter.ToBitmap only.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace OpenCvSharp.Extensions
{
    /// <summary>
    /// Of ToBitmap only the one-argument form is here; OpenCvSharp also has overloads that take a
    /// PixelFormat or a destination Bitmap.
    /// </summary>
    public static class BitmapConverter
    {
        /// <summary>
        /// Copies an 8-bit Mat of one, three or four channels (grey, BGR, BGRA) into a new Bitmap.
        /// </summary>
        public static Bitmap ToBitmap(Mat src)
        {
            if (src.Depth() != MatType.CV_8U) throw new ArgumentException("Only 8-bit images convert", nameof(src));
            PixelFormat format;
            switch (src.Channels())
            {
                case 1: format = PixelFormat.Format8bppIndexed; break;
                case 3: format = PixelFormat.Format24bppRgb; break;
                case 4: format = PixelFormat.Format32bppArgb; break;
                default: throw new ArgumentException("Only 1, 3 or 4 channels convert", nameof(src));
            }
            Bitmap bitmap = new Bitmap(src.Width, src.Height, format);
            if (format == PixelFormat.Format8bppIndexed)
            {
                ColorPalette palette = bitmap.Palette;
                for (int i = 0; i < 256; i++) palette.Entries[i] = Color.FromArgb(i, i, i);
                bitmap.Palette = palette;
            }
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, src.Width, src.Height), ImageLockMode.WriteOnly, format);
            byte[] row = new byte[src.Width * src.ElemSize()];
            for (int y = 0; y < src.Height; y++)
            {
                Marshal.Copy(src.Ptr(y), row, 0, row.Length);
                Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, row.Length);
            }
            bitmap.UnlockBits(data);
            return bitmap;
        }
    }
}
