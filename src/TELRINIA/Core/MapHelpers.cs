using System.Collections.Generic;
using ESRI.ArcGIS.Mobile.FeatureCaching;

namespace TELRINIA.Core
{
    public static class MapHelpers
    {
        /// <summary>
        /// The layer of that name in the map's caches; null for an unknown or empty name.
        /// </summary>
        public static FeatureSource GetFeatureLayerFromMap(List<MobileCache> caches, string layerName)
        {
            if (caches == null || string.IsNullOrEmpty(layerName)) return null;
            foreach (MobileCache cache in caches)
                foreach (FeatureSource featureSource in cache.FeatureSources)
                    if (featureSource.Name == layerName) return featureSource;
            return null;
        }
    }
}
