// Stand-in for the ArcGIS Server synchronization of the ESRI ArcGIS Mobile SDK.
// ArcGIS Server is not rebuilt: the "server" is a folder that the URL names (a file: URL or a path,
// relative paths beside the running program), and synchronizing sends it the layer's saved features.
using System;
using System.IO;

namespace ESRI.ArcGIS.Mobile.FeatureCaching.Synchronization
{
    public class FeatureSyncAgent
    {
        private readonly FeatureSource _featureSource;
        private readonly string _url;

        public FeatureSyncAgent(FeatureSource featureSource, string url)
        {
            _featureSource = featureSource;
            _url = url;
        }

        /// <summary>
        /// Sends the layer's saved features to the server folder.
        /// </summary>
        public void Synchronize()
        {
            string folder = _url.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? new Uri(_url).LocalPath
                : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _url);
            Directory.CreateDirectory(folder);
            File.Copy(_featureSource.FileName, Path.Combine(folder, Path.GetFileName(_featureSource.FileName)), true);
        }
    }
}
