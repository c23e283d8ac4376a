// Stand-in for the device camera's capture dialog. The camera is a device and is not rebuilt:
// "taking" a photo writes a blank placeholder image to the file that the dialog was given.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace ESRI.ArcGIS.Mobile.Camera
{
    public class CameraCaptureDialog
    {
        public string InitialDirectory { get; set; }

        public string DefaultFileName { get; set; }

        public string FileName { get; private set; }

        public DialogResult ShowDialog()
        {
            Directory.CreateDirectory(InitialDirectory);
            FileName = Path.Combine(InitialDirectory, DefaultFileName);
            using (Bitmap photo = new Bitmap(320, 240))
            using (Graphics graphics = Graphics.FromImage(photo))
            {
                graphics.Clear(Color.White);
                photo.Save(FileName, ImageFormat.Jpeg);
            }
            return DialogResult.OK;
        }
    }
}
