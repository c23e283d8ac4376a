using System;
using System.Collections.Generic;
using System.Threading;
using ESRI.ArcGIS.Mobile.FeatureCaching;
using ESRI.ArcGIS.Mobile.FeatureCaching.Synchronization;
using ESRI.ArcGIS.Mobile.WinForms;
using TELRINIA.Core;

namespace TELRINIA.SyncManager
{
    /// <summary>
    /// Background synchronization of the extensions' layers with ArcGIS Server.
    /// </summary>
    public static class MobileSynchronizer
    {
        /// <summary>
        /// Holding each timer here keeps it from being collected until Remove; access is locked
        /// because Add and Remove may run on different threads.
        /// </summary>
        private static readonly Dictionary<string, Timer> _timers = new Dictionary<string, Timer>();

        /// <summary>
        /// Syncs the named layers of the caches with the server at the URL every interval; returns the sync's id.
        /// </summary>
        public static string Add(List<MobileCache> caches, Map map, List<string> layers, string url, int seconds)
        {
            string id = Guid.NewGuid().ToString();
            // One lock object per sync, so only ticks of the same sync skip each other.
            object busy = new object();
            // A tick that comes while the last sync still runs is skipped.
            Timer timer = new Timer(state =>
            {
                if (!Monitor.TryEnter(busy)) return;
                try { Synchronize(caches, layers, url); }
                finally { Monitor.Exit(busy); }
            }, null, seconds * 1000, seconds * 1000);
            lock (_timers) _timers[id] = timer;
            return id;
        }

        /// <summary>
        /// Stops a sync.
        /// </summary>
        public static void Remove(string id)
        {
            lock (_timers)
            {
                Timer timer;
                // A null, unknown or already removed id does nothing.
                if (id == null || !_timers.TryGetValue(id, out timer)) return;
                timer.Dispose();
                _timers.Remove(id);
            }
        }

        private static void Synchronize(List<MobileCache> caches, List<string> layers, string url)
        {
            // Without a URL each tick does nothing, but the timer keeps running.
            if (string.IsNullOrEmpty(url)) return;
            foreach (string layerName in layers)
            {
                FeatureSource layer = MapHelpers.GetFeatureLayerFromMap(caches, layerName);
                try
                {
                    if (layer != null) new FeatureSyncAgent(layer, url).Synchronize();
                }
                catch (Exception)
                {
                    // The layer is being saved or the server is unreachable: the next interval tries again.
                }
            }
        }
    }
}
