/*
 * Collects the comma-separated photo list of a feature. It starts from the list passed in, adds
 * files taken with the camera or chosen from disk, and returns the combined list through Photos.
 * The list grows as each file is added, so Photos includes every addition however the form is
 * closed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ESRI.ArcGIS.Mobile.Camera;
using ESRI.ArcGIS.Mobile.FeatureCaching;

namespace TELRINIA.Core
{
    /// <summary>
    /// Links photos to a feature: take one with the device camera, or choose existing image files.
    /// </summary>
    public partial class PhotoMethodForm : Form
    {
        private readonly FeatureDataRow _feature;
        private readonly List<string> _photos = new List<string>();

        public PhotoMethodForm(FeatureDataRow feature, string photos, bool allowTakingPhotos)
        {
            this.InitializeComponent();

            _feature = feature;
            this.TakePhotoButton.Enabled = allowTakingPhotos;
            // Null is read as no photos, empty entries from stray commas are dropped, and
            // duplicates are kept.
            AddPhotos((photos ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// The earlier photos with the new ones, comma-separated.
        /// </summary>
        public string Photos { get { return string.Join(",", _photos); } }

        private void AddPhotos(string[] files)
        {
            foreach (string file in files)
            {
                _photos.Add(file.Trim());
                this.PhotosListBox.Items.Add(file.Trim());
            }
        }

        private void TakePhotoButton_Click(object sender, EventArgs e)
        {
            CameraCaptureDialog camera = new CameraCaptureDialog();
            camera.InitialDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Photos");
            // Files are named after the feature's GlobalId and the time to the millisecond, in the
            // Photos folder beside the program.
            camera.DefaultFileName = string.Format("{0}_{1:yyyyMMddHHmmssfff}.jpg", _feature.GlobalId, DateTime.Now);
            if (camera.ShowDialog() == DialogResult.OK) AddPhotos(new[] { camera.FileName });
        }

        private void ChoosePhotosButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Multiselect = true;
                dialog.Filter = "Images|*.jpg;*.jpeg;*.png;*.bmp;*.gif|All files|*.*";
                // Several files can be chosen at once; they are added in the order the dialog
                // returns them.
                if (dialog.ShowDialog(this) == DialogResult.OK) AddPhotos(dialog.FileNames);
            }
        }

        private void DoneButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
