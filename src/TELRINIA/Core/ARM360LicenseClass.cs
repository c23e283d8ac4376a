using System.Windows.Forms;

namespace TELRINIA.Core
{
    public static class ARM360LicenseClass
    {
        public enum APP_LICENSE_TYPE { FREE, BASIC, FULL }

        /// <summary>
        /// Tells the user that this extension's tools are not available under a free licence.
        /// </summary>
        public static void ShowFreeRestrictionMessage(IWin32Window owner)
        {
            MessageBox.Show(owner, "This extension is not licensed: its tools are disabled in the free version of ARM360.\n\n" +
                                   "Please contact your vendor to activate them.",
                            "TELRINIA License", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
