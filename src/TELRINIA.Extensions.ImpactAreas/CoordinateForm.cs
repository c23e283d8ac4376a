/*
 * Lets the user pick one of six coordinate display modes, each tied to a short string key. The
 * constructor checks the button for the key it is given, and ShowCoordString maps the checked
 * button back to a key once the dialog returns. Checking another button, or closing the window,
 * hides the form instead of closing it, so the caller can still read the choice.
 */
using System;
using System.Windows.Forms;

namespace TELRINIA.Extensions.ImpactAreas
{
    public partial class CoordinateForm : Form
    {
        /// <summary>
        /// Stays false while the constructor presets a button, because setting Checked raises
        /// CheckedChanged and the handlers would otherwise hide the form before it is shown.
        /// </summary>
        private bool _initializeDone = false;

        public CoordinateForm(string mapCoordString)
        {
            this.InitializeComponent();
            this.SetCurrentSelection(mapCoordString);
        }

        private void CoordinateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close keeps the controls alive for ShowCoordString; hiding still ends
            // the caller's ShowDialog.
            e.Cancel = true;
            this.Hide();
        }

        private void SetCurrentSelection(string mapCoordString)
        {
            // A key that matches no case, null included, leaves the designer default, MapButton,
            // checked.
            switch (mapCoordString)
            {
                case "map":
                    this.MapButton.Checked = true;
                    break;
                case "dd":
                    this.DDButton.Checked = true;
                    break;
                case "utm":
                    this.UTMButton.Checked = true;
                    break;
                case "usng":
                    this.USNGButton.Checked = true;
                    break;
                case "dms":
                    this.DMSButton.Checked = true;
                    break;
                case "ddm":
                    this.DDMButton.Checked = true;
                    break;
            }

            this._initializeDone = true;
        }

        public string ShowCoordString 
        {
            get
            {
                // The buttons share one container, so at most one is checked; none checked falls
                // back to "map".
                if (this.MapButton.Checked) return "map";
                else if (this.DDButton.Checked) return "dd";
                else if (this.UTMButton.Checked) return "utm";
                else if (this.USNGButton.Checked) return "usng";
                else if (this.DMSButton.Checked) return "dms";
                else if (this.DDMButton.Checked) return "ddm";
                else return "map";
            }
        }

        /// <summary>
        /// Each click raises this for the button being unchecked and the one being checked, so Hide
        /// may run twice, which changes nothing more.
        /// </summary>
        private void MapButton_CheckedChanged(object sender, EventArgs e)
        {
            if ( this._initializeDone ) this.Hide();
        }

        private void UTMButton_CheckedChanged(object sender, EventArgs e)
        {
            if ( this._initializeDone ) this.Hide();
        }

        private void DDButton_CheckedChanged(object sender, EventArgs e)
        {
            if ( this._initializeDone ) this.Hide();
        }

        private void USNGButton_CheckedChanged(object sender, EventArgs e)
        {
            if ( this._initializeDone ) this.Hide() ;   
        }

        private void DMSButton_CheckedChanged(object sender, EventArgs e)
        {
            if ( this._initializeDone ) this.Hide();
        }

        private void DDMButton_CheckedChanged(object sender, EventArgs e)
        {
            if (this._initializeDone) this.Hide();
        }
    }
}
