using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using ZwSoft.ZwCAD.DatabaseServices;

namespace ZWLibrary
{
    public class DwgPreview
    {
        private string _path;
        public DwgPreview(string path)
        {
            this._path = path;
        }

        public System.Drawing.Image GetImage(Size size)
        {
            Database MyVar = new Database(false, false);
            MyVar.ReadDwgFile(_path, FileOpenMode.OpenForReadAndAllShare, false, null);
            Bitmap imageFromFile1 = MyVar.ThumbnailBitmap;
            Rectangle destRect = new Rectangle(0, 0, size.Width, size.Height);
            Bitmap destImage = new Bitmap(size.Width, size.Height);

            using (Graphics graphics = Graphics.FromImage(destImage))
            {
                graphics.CompositingMode = CompositingMode.SourceCopy;
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

                using (ImageAttributes wrapMode = new ImageAttributes())
                {
                    wrapMode.SetWrapMode(WrapMode.TileFlipXY);
                    graphics.DrawImage(imageFromFile1, destRect, 0, 0, imageFromFile1.Width, imageFromFile1.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }
            string path = Path.GetDirectoryName(_path) + Path.GetFileNameWithoutExtension(_path);
            imageFromFile1.Dispose();
            MyVar.Dispose();
            return destImage;
        }
    }
}
