/*
 * Pages through a list of photo paths one at a time, and lets the caller read back the list after
 * removals through Photos. Each button changes the index or the list and then calls ShowPhoto.
 * ShowPhoto keeps the index in range, sets the buttons and loads the image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TELRINIA.Core
{
    /// <summary>
    /// Shows a feature's photos one at a time, and removes the shown one when removal is allowed.
    /// </summary>
    public partial class PreviewPhotoForm : Form
    {
        private readonly List<string> _photos;
        private int _index = 0;

        public PreviewPhotoForm(string[] photos, bool allowRemove)
        {
            this.InitializeComponent();

            _photos = photos.Select(p => p.Trim()).Where(p => p.Length > 0).ToList();
            this.RemoveButton.Visible = allowRemove;
            ShowPhoto();
        }

        /// <summary>
        /// The remaining photos, comma-separated.
        /// </summary>
        public string Photos()
        {
            return string.Join(",", _photos);
        }

        private void ShowPhoto()
        {
            if (this.PhotoPictureBox.Image != null) this.PhotoPictureBox.Image.Dispose();
            this.PhotoPictureBox.Image = null;
            // Clamps after a step or a removal; with no photos, Min gives -1 and Max lifts it back
            // to 0. Removing the last of three photos at index 2 leaves index 1.
            _index = Math.Max(0, Math.Min(_index, _photos.Count - 1));
            this.PreviousButton.Enabled = _index > 0;
            this.NextButton.Enabled = _index < _photos.Count - 1;
            this.RemoveButton.Enabled = _photos.Count > 0;
            if (_photos.Count == 0)
            {
                this.PhotoLabel.Text = "No photos";
                return;
            }

            this.PhotoLabel.Text = string.Format("{0} of {1}: {2}", _index + 1, _photos.Count, Path.GetFileName(_photos[_index]));
            try
            {
                // The copy lets the loaded image, and its hold on the file, be disposed at once; a
                // missing or unreadable file only marks the label.
                using (Image image = Image.FromFile(_photos[_index])) this.PhotoPictureBox.Image = new Bitmap(image);
            }
            catch (Exception)
            {
                this.PhotoLabel.Text += " (cannot be shown)";
            }
        }

        private void PreviousButton_Click(object sender, EventArgs e)
        {
            _index--;
            ShowPhoto();
        }

        private void NextButton_Click(object sender, EventArgs e)
        {
            _index++;
            ShowPhoto();
        }

        private void RemoveButton_Click(object sender, EventArgs e)
        {
            // RemoveButton is disabled on an empty list, so _index names a photo here.
            _photos.RemoveAt(_index);
            ShowPhoto();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
