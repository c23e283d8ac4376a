// Stand-in for the map control of the ESRI ArcGIS Mobile SDK (ESRI.ArcGIS.Mobile.WinForms).
// The real map control and its renderer are not rebuilt: this map maps its client area to the extent
// the host gives, lets the sketch tool add vertices, raises the double-click, and draws only the sketch.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Mobile.Geometries;

namespace ESRI.ArcGIS.Mobile.WinForms
{
    public class MapMouseEventArgs : EventArgs
    {
        public MapMouseEventArgs(Coordinate mapCoordinate) { MapCoordinate = mapCoordinate; }
        public Coordinate MapCoordinate { get; private set; }
    }

    public class MapGraphicLayer { }

    public class SketchGraphicLayer : MapGraphicLayer
    {
        public Geometry Geometry { get; set; }
    }

    /// <summary>
    /// What the map does with the mouse; the default action does nothing.
    /// </summary>
    public class MapAction
    {
        internal Map Map { get; set; }

        /// <summary>
        /// Ends this action: the map goes back to its default action.
        /// </summary>
        public void Cancel()
        {
            if (Map != null && Map.MapAction == this) Map.MapAction = null;
        }
    }

    /// <summary>
    /// Each click adds a vertex to the sketch layer's geometry.
    /// </summary>
    public class AddVertexSketchTool : MapAction { }

    public class Map : Control
    {
        private readonly List<MapGraphicLayer> _mapGraphicLayers = new List<MapGraphicLayer>();
        private MapAction _mapAction;
        private Envelope _extent = new Envelope(-180, -90, 180, 90);

        public Map()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            MapAction = null;
        }

        public new event EventHandler<MapMouseEventArgs> MouseDoubleClick;

        public List<MapGraphicLayer> MapGraphicLayers { get { return _mapGraphicLayers; } }

        public MapAction MapAction
        {
            get { return _mapAction; }
            set
            {
                _mapAction = value ?? new MapAction();
                _mapAction.Map = this;
            }
        }

        /// <summary>
        /// The map units that the client area shows.
        /// </summary>
        public Envelope Extent
        {
            get { return _extent; }
            set { _extent = value; Invalidate(); }
        }

        public Coordinate ToMap(System.Drawing.Point client)
        {
            return new Coordinate(_extent.XMin + (_extent.XMax - _extent.XMin) * client.X / Math.Max(1, ClientSize.Width),
                                  _extent.YMax - (_extent.YMax - _extent.YMin) * client.Y / Math.Max(1, ClientSize.Height));
        }

        public System.Drawing.Point ToClient(Coordinate coordinate)
        {
            return new System.Drawing.Point((int)Math.Round((coordinate.X - _extent.XMin) / (_extent.XMax - _extent.XMin) * ClientSize.Width),
                                            (int)Math.Round((_extent.YMax - coordinate.Y) / (_extent.YMax - _extent.YMin) * ClientSize.Height));
        }

        private Geometry SketchGeometry
        {
            get
            {
                SketchGraphicLayer sketch = _mapGraphicLayers.OfType<SketchGraphicLayer>().FirstOrDefault();
                return sketch == null ? null : sketch.Geometry;
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            Geometry sketch = SketchGeometry;
            if (_mapAction is AddVertexSketchTool && sketch != null)
            {
                sketch.AddCoordinate(ToMap(e.Location));
                Invalidate();
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);

            // The first click of the double-click added a vertex: take it back.
            Geometry sketch = SketchGeometry;
            if (_mapAction is AddVertexSketchTool && sketch != null && sketch.Parts.Count > 0 && sketch.Parts[0].Count > 0)
            {
                System.Drawing.Point last = ToClient(sketch.Parts[0][sketch.Parts[0].Count - 1]);
                Size size = SystemInformation.DoubleClickSize;
                if (Math.Abs(last.X - e.X) <= size.Width && Math.Abs(last.Y - e.Y) <= size.Height)
                    sketch.Parts[0].RemoveAt(sketch.Parts[0].Count - 1);
            }
            if (MouseDoubleClick != null) MouseDoubleClick(this, new MapMouseEventArgs(ToMap(e.Location)));
            Invalidate();
        }

        /// <summary>
        /// Draws the sketch's outline.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Geometry sketch = SketchGeometry;
            if (sketch == null) return;
            foreach (CoordinateCollection part in sketch.Parts)
            {
                System.Drawing.Point[] points = part.Select(ToClient).ToArray();
                if (points.Length > 2 && sketch is Polygon) e.Graphics.DrawPolygon(Pens.Red, points);
                else if (points.Length > 1) e.Graphics.DrawLines(Pens.Red, points);
                foreach (System.Drawing.Point p in points) e.Graphics.FillRectangle(Brushes.Red, p.X - 2, p.Y - 2, 5, 5);
            }
        }
    }
}
