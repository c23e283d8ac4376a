/*
 * Defines the contract between the ARM360 host and an extension. The host pushes the license type,
 * map and mobile caches in through set-only members. The extension exposes its control, identity,
 * order and layers through get-only members, and the host drives it with commands and status
 * changes.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Mobile.FeatureCaching;
using ESRI.ArcGIS.Mobile.WinForms;
using TELRINIA.Core;

namespace TELRINIA.Interfaces
{
    /// <summary>
    /// What the ARM360 host calls on each of its extensions.
    /// </summary>
    public interface IARM360Actions
    {
        ARM360LicenseClass.APP_LICENSE_TYPE LicenseType { set; }
        Map Map { set; }
        List<MobileCache> MobileCaches { set; }

        /// <summary>
        /// Receives the application's configuration, which is of the same type that
        /// GetConfiguration returns.
        /// </summary>
        void Initialize(ExtensionConfiguration arm360AppConfig);
        void Shutdown();

        UserControl Content { get; }
        string ControlName { get; }
        string FileName { get; }
        string Version { get; }
        string DisplayText { get; }
        int Order { get; }
        Image DisplayImage { get; }
        List<string> MapLayers { get; }

        void ResetToolStatus();
        void SetControlStatus(string controlName, bool enabled);
        void ExecuteCommand(string command);
        void EditFeature(FeatureDataRow ftrDataRow);
    }
}
