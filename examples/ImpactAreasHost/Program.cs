// The example host: it stands in for the ARM360 field application and does the host's part for the
// Impact Areas extension (see the README): it opens the sample map cache, creates the map, loads,
// starts and logs in the extension, shows its tools above the map, and lets a saved area be edited.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ESRI.ArcGIS.Mobile.FeatureCaching;
using ESRI.ArcGIS.Mobile.Geometries;
using ESRI.ArcGIS.Mobile.WinForms;
using TELRINIA.Core;
using TELRINIA.Extensions.ImpactAreas;
using TELRINIA.Interfaces;

namespace ImpactAreasHost
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();

            MobileCache cache = new MobileCache(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MapData"));
            cache.Open();
            List<MobileCache> caches = new List<MobileCache> { cache };

            // Frederick, Maryland: the sample structures lie around the middle of the map.
            Map map = new Map { Dock = DockStyle.Fill, Extent = new Envelope(-77.43, 39.40, -77.39, 39.43) };
            map.MapGraphicLayers.Add(new SketchGraphicLayer());

            // The host's extensions, in their configured order.
            List<IARM360Actions> extensions = new List<IARM360Actions> { new ImpactAreasControl() };
            extensions.Sort((a, b) => a.Order.CompareTo(b.Order));
            IARM360Actions extension = extensions[0];
            foreach (IARM360Actions each in extensions)
            {
                each.Map = map;
                each.MobileCaches = caches;
                each.Initialize(new ExtensionConfiguration().GetConfiguration("TELRINIA.Extensions.ApplicationConfiguration.config"));
                each.ExecuteCommand("login|assessor1^Pat Morgan|assessorID1^A-1001|assessor2^Lee Chen|assessorID2^A-1002" +
                                    "|incident^Monocacy River Flood|incidentid^MD-2026-014|incidentdate^2026-12-10" +
                                    "|eventtype^flood|agency^Frederick County EMA");
            }
            MessengerClass.ARM360AreaToolsReset += tool => extensions.ForEach(each => each.ResetToolStatus());

            // The host's identify: pick a saved impact area to edit it.
            ListBox savedAreas = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
            Button editButton = new Button { Dock = DockStyle.Bottom, Height = 40, Text = "Edit Impact Area" };
            Panel identifyPanel = new Panel { Dock = DockStyle.Right, Width = 260 };
            identifyPanel.Controls.Add(savedAreas);
            identifyPanel.Controls.Add(editButton);
            identifyPanel.Controls.Add(new Label { Dock = DockStyle.Top, Text = "Saved impact areas:" });
            FeatureSource impactAreas = MapHelpers.GetFeatureLayerFromMap(caches, "Impact Areas");
            List<FeatureDataRow> rows = new List<FeatureDataRow>();
            Action refresh = () =>
            {
                rows.Clear();
                savedAreas.Items.Clear();
                foreach (FeatureDataRow row in impactAreas.GetDataTable().Rows)
                {
                    rows.Add(row);
                    savedAreas.Items.Add(row["DamageLevel"] + " - " + row["USNG"]);
                }
            };
            editButton.Click += (sender, e) =>
            {
                if (savedAreas.SelectedIndex >= 0) extension.EditFeature(rows[savedAreas.SelectedIndex]);
                refresh();
            };

            Form window = new Form { Text = extension.DisplayText, ClientSize = new Size(1060, 680) };
            window.Icon = Icon.FromHandle(new Bitmap(extension.DisplayImage).GetHicon());
            window.Controls.Add(map);
            window.Controls.Add(identifyPanel);
            foreach (IARM360Actions each in extensions)
            {
                each.Content.Dock = DockStyle.Top;
                window.Controls.Add(each.Content);
            }
            window.Activated += (sender, e) => refresh();
            savedAreas.MouseEnter += (sender, e) => refresh();
            window.FormClosed += (sender, e) => extensions.ForEach(each => each.Shutdown());
            Application.Run(window);
        }
    }
}
