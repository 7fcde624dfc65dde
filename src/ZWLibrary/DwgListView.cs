/*
 * A ListView that shows one large icon per drawing file, each icon being a scaled thumbnail read
 * from the file.
 */
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using Library;

namespace ZWLibrary
{
    public class DwgListView : ListView
    {
        private ImageList imageList;

        public DwgListView(int size)
        {
            imageList = new ImageList();
            imageList.ImageSize = new Size(size, size);
            LargeImageList = imageList;
        }

        internal void LoadFiles(string DefaultPath, string extension)
        {
            // extension is used as a search pattern such as "*.dwg", and only the top directory is
            // searched.
            string[] filesFullName = Directory.GetFiles(DefaultPath, extension);
            System.Array.Sort(filesFullName, new LogicalSorter());
            foreach (string path in filesFullName)
            {
                FileInfo temp = new FileInfo(path);
                // The display text drops the extension, and the full path goes into Tag and also
                // serves as the image key.
                ListViewItem item = Items.Add(temp.Name.Replace(temp.Extension, ""));
                item.Tag = temp.FullName;
                // Each file is opened to read its thumbnail, so loading time grows with the number
                // of files.
                imageList.Images.Add(temp.FullName , new DwgPreview(temp.FullName).GetImage(imageList.ImageSize));
                item.ImageKey = temp.FullName;
            }
        }
    }
}
