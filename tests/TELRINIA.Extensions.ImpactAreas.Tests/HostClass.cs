/*
 * Builds a test host around ImpactAreasControl. It copies the MapData folder from beside the test
 * binaries into a fresh temp folder, opens that copy as a mobile cache, gives the map and cache to
 * the control, initializes it from a configuration file and sends a login command. Tests then
 * drive the control with Draw, which picks a damage level and feeds mouse clicks to the map, and
 * they read saved rows back with Table. DialogsClass runs an action while a timer answers each
 * modal dialog it opens with the next queued answer. The assembly attribute turns off parallel
 * tests, since DialogsClass scans every open form and some tests rewrite configuration files
 * beside the binaries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ESRI.ArcGIS.Mobile.FeatureCaching;
using ESRI.ArcGIS.Mobile.Geometries;
using ESRI.ArcGIS.Mobile.WinForms;
using TELRINIA.Core;
using TELRINIA.Interfaces;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TELRINIA.Extensions.ImpactAreas.Tests
{
    /// <summary>
    /// Does the host's part as the example host does, on a copy of the sample map data.
    /// </summary>
    internal sealed class HostClass : IDisposable
    {
        public const string AppConfigFileName = "TELRINIA.Extensions.ApplicationConfiguration.config";
        /// <summary>
        /// A new GUID per host gives each host its own copy of the data, which Dispose deletes.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "ImpactAreasTests", Guid.NewGuid().ToString("N"));
        public readonly List<MobileCache> Caches;
        /// <summary>
        /// The fixed pixel size gives Map.ToClient a client area in which to place the clicks that
        /// Draw makes.
        /// </summary>
        public readonly Map Map = new Map { Size = new System.Drawing.Size(800, 600), Extent = new Envelope(-77.43, 39.40, -77.39, 39.43) };
        public readonly ImpactAreasControl Control = new ImpactAreasControl();

        public HostClass(string eventType = "flood", Action<ImpactAreasControl> beforeInitialize = null, string appConfigFileName = AppConfigFileName)
        {
            string data = Path.Combine(Folder, "MapData");
            Directory.CreateDirectory(data);
            // Copies each file without overwrite, which cannot clash because the folder was just
            // created.
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MapData")))
                File.Copy(file, Path.Combine(data, Path.GetFileName(file)));
            MobileCache cache = new MobileCache(data);
            cache.Open();
            Caches = new List<MobileCache> { cache };
            Map.MapGraphicLayers.Add(new SketchGraphicLayer());

            Control.Map = Map;
            Control.MobileCaches = Caches;
            // Runs after Map and MobileCaches are set but before Initialize, so a test can adjust
            // the control or put it in a window first.
            if (beforeInitialize != null) beforeInitialize(Control);
            Control.Initialize(new ExtensionConfiguration().GetConfiguration(appConfigFileName));
            // The command is pipe-separated key^value pairs; only eventtype varies, taken from the
            // constructor argument.
            Control.ExecuteCommand("login|assessor1^Pat Morgan|assessorID1^A-1001|incident^Monocacy River Flood|incidentid^MD-2026-014" +
                                   "|incidentdate^2026-12-10|eventtype^" + eventType + "|agency^Frederick County EMA");
        }

        public ToolStripSplitButton AddImpactAreaButton
        {
            // Expects exactly one ToolStrip on the control, with the split button as its first
            // item; Single throws otherwise.
            get { return (ToolStripSplitButton)Control.Controls.OfType<ToolStrip>().Single().Items[0]; }
        }

        public FeatureDataTable Table(string layerName)
        {
            // Finds the layer by name across Caches and returns its table, so tests read what the
            // control saved.
            return MapHelpers.GetFeatureLayerFromMap(Caches, layerName).GetDataTable();
        }

        /// <summary>
        /// Picks the damage level from the drop-down, clicks the vertices (longitude, latitude pairs) and double-clicks.
        /// </summary>
        public void Draw(string damageLevel, params double[] lonLat)
        {
            // Single throws unless exactly one drop-down item has that text.
            AddImpactAreaButton.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == damageLevel).PerformClick();
            System.Drawing.Point point = System.Drawing.Point.Empty;
            // Steps by two through longitude, latitude pairs; (x1, y1, x2, y2) gives two clicks,
            // and an odd count indexes past the end.
            for (int i = 0; i < lonLat.Length; i += 2)
            {
                point = Map.ToClient(new Coordinate(lonLat[i], lonLat[i + 1]));
                Mouse("OnMouseClick", point);
            }
            // The last vertex gets one more click and then a double-click at the same point; with
            // no pairs, both go to Point.Empty.
            Mouse("OnMouseClick", point);
            Mouse("OnMouseDoubleClick", point);
        }

        private void Mouse(string method, System.Drawing.Point point)
        {
            // Calls the protected OnMouseClick or OnMouseDoubleClick declared on Control by
            // reflection, so the map's handlers run as for a left click without a real mouse.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Map, new object[] { new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0) });
        }

        public void Dispose()
        {
            // Shuts the control down before deleting its data; an IOException is ignored, so a
            // locked file leaves the folder behind rather than failing the test.
            Control.Shutdown();
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// Answers the modal dialogs that an action opens, in order, as a user would.
    /// </summary>
    internal static class DialogsClass
    {
        public static void Answer(Action action, params Func<Form, bool>[] answers)
        {
            // Answers are used in order, at most one per dialog shown.
            Queue<Func<Form, bool>> queue = new Queue<Func<Form, bool>>(answers);
            List<string> unexpected = new List<string>();
            // Stops a later tick from posting a second answer for a form whose first one has not
            // run yet.
            bool busy = false;
            using (Timer timer = new Timer { Interval = 50 })
            {
                // Mono does not tick a timer again inside its own Tick: each answer runs after the tick.
                timer.Tick += (sender, e) =>
                {
                    // Takes the last visible form in OpenForms as the one now on top.
                    Form open = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                    if (open == null || busy) return;
                    busy = true;
                    // Posts the answer to run after the tick returns, through the open dialog's
                    // message loop.
                    open.BeginInvoke(new Action(() =>
                    {
                        busy = false;
                        // An answer that does not match is still used up; the form is then
                        // recorded as unexpected and closed.
                        if (queue.Count > 0 && queue.Dequeue()(open)) return;
                        unexpected.Add(open.Text);
                        open.Close();
                    }));
                };
                timer.Start();
                // Runs on this thread; the timer still ticks because modal dialogs pump messages.
                action();
            }
            // Fails if any dialog got no matching answer or if any answer was left unused.
            Assert.Empty(unexpected);
            Assert.Empty(queue);
        }

        /// <summary>
        /// Clicks a named button of a dialog with that title.
        /// </summary>
        public static Func<Form, bool> Click(string title, string button, Action<Form> before = null)
        {
            return form =>
            {
                // Returns false for a dialog with another title, and that counts as no match.
                if (form.Text != title) return false;
                if (before != null) before(form);
                ((Button)form.Controls.Find(button, true).Single()).PerformClick();
                return true;
            };
        }

        /// <summary>
        /// Closes a message box with that title, keeping its text (the field of Mono's message box form).
        /// </summary>
        public static Func<Form, bool> Close(string title, List<string> texts = null)
        {
            return form =>
            {
                if (form.Text != title) return false;
                // Reads the private msgbox_text field; GetField returns null on a form type
                // without it, and GetValue then throws.
                if (texts != null) texts.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                form.Close();
                return true;
            };
        }
    }
}
