/*
 * Offers two actions on a coordinate the caller supplies through Coordinate, with its display key
 * in MapCoordinate. Copy puts Coordinate on the clipboard; change runs CoordinateForm modally with
 * the current key and stores its choice back in MapCoordinate, for the caller to read after this
 * form closes.
 */
using System;
using System.Windows.Forms;

namespace TELRINIA.Extensions.ImpactAreas
{
    public partial class CoordinateOptionForm : Form
    {
        private string _mapCoordString;
        private string _coordinateString;

        public CoordinateOptionForm()
        {
            this.InitializeComponent();
        }

        public string MapCoordinate
        {
            get
            {
                return _mapCoordString;
            }
            set
            {
                _mapCoordString = value;
            }
        }

        public string Coordinate
        {
            get 
            {
                return _coordinateString;
            }
            set 
            { 
                _coordinateString = value;
            }
        }

        private void changeCoordinatesButton_Click(object sender, EventArgs e)
        {
            this.Hide();
            CoordinateForm cf = new CoordinateForm(_mapCoordString);
            cf.ShowDialog(this);
            // Read after ShowDialog returns; cf only hid itself, so its buttons still hold the
            // choice until Dispose.
            _mapCoordString = cf.ShowCoordString;
            cf.Dispose();
            this.Enabled = true; // Mono re-enables the forms a dialog disabled only when it closes: cf only hides.
            Close();
        }

        private void copyCoordinatesButton_Click(object sender, EventArgs e)
        {
            this.Hide();
            // Coordinate must hold non-empty text first, since Clipboard.SetText rejects null or
            // an empty string.
            Clipboard.SetText(_coordinateString); 
            MessageBox.Show("The coordinate has been copied to your device's clipboard."); 
            Close();
        }
    }
}
