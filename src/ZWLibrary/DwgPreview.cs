/*
 * Reads the thumbnail stored in a drawing file and returns it redrawn at a requested size.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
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
            // The database is created without a default drawing, because the file contents replace
            // it.
            Database db = new Database(false, false);
            db.ReadDwgFile(_path, FileOpenMode.OpenForReadAndAllShare, false, null);
            Bitmap thumbnail = db.ThumbnailBitmap;
            // The thumbnail is stretched to exactly this rectangle, so its aspect ratio is not
            // kept.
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
                    // Flipped tiling supplies edge pixels from inside the image, which keeps the
                    // resampling from blending a transparent border into the edges.
                    wrapMode.SetWrapMode(WrapMode.TileFlipXY);
                    graphics.DrawImage(thumbnail, destRect, 0, 0, thumbnail.Width, thumbnail.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }
            // The thumbnail and the database are released here, and the returned bitmap belongs to
            // the caller.
            thumbnail.Dispose();
            db.Dispose();
            return destImage;
        }
    }
}
