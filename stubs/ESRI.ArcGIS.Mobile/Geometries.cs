// Stand-in for the geometry types of the ESRI ArcGIS Mobile SDK (ESRI.ArcGIS.Mobile.Geometries).
// Only the members that the Impact Areas extension and its TELRINIA framework call; see the README.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ESRI.ArcGIS.Mobile.Geometries
{
    public enum GeometryType { Point, Polyline, Polygon }

    public class GeometryChangedEventArgs : EventArgs { }

    /// <summary>
    /// A vertex in map units (the stand-in map works in WGS84 longitude and latitude).
    /// </summary>
    public class Coordinate
    {
        public Coordinate(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
    }

    /// <summary>
    /// The vertices of one part of a geometry.
    /// </summary>
    public class CoordinateCollection : List<Coordinate>
    {
        /// <summary>
        /// Twice the signed (shoelace) area: positive when the ring runs counter-clockwise.
        /// </summary>
        public double SignedArea2
        {
            get
            {
                double sum = 0;
                for (int i = 0; i < Count; i++)
                {
                    Coordinate a = this[i], b = this[(i + 1) % Count];
                    sum += a.X * b.Y - b.X * a.Y;
                }
                return sum;
            }
        }

        public bool IsCounterClockwise { get { return SignedArea2 > 0; } }
    }

    public abstract class Geometry
    {
        private readonly List<CoordinateCollection> _parts = new List<CoordinateCollection>();

        public event EventHandler<GeometryChangedEventArgs> GeometryChanged;

        public List<CoordinateCollection> Parts { get { return _parts; } }

        protected abstract int MinimumPoints { get; }

        /// <summary>
        /// A geometry is valid when its first part has enough distinct points for its type.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return _parts.Count > 0 &&
                       _parts[0].Select(c => new { c.X, c.Y }).Distinct().Count() >= MinimumPoints;
            }
        }

        /// <summary>
        /// Adds a vertex to the last part and raises GeometryChanged.
        /// </summary>
        public void AddCoordinate(Coordinate coordinate)
        {
            if (_parts.Count == 0) _parts.Add(new CoordinateCollection());
            _parts[_parts.Count - 1].Add(coordinate);
            if (GeometryChanged != null) GeometryChanged(this, new GeometryChangedEventArgs());
        }
    }

    public class Point : Geometry
    {
        public Point() { }
        public Point(double x, double y) { AddCoordinate(new Coordinate(x, y)); }
        protected override int MinimumPoints { get { return 1; } }
    }

    public class Polyline : Geometry
    {
        protected override int MinimumPoints { get { return 2; } }
    }

    public class Polygon : Geometry
    {
        protected override int MinimumPoints { get { return 3; } }
    }

    /// <summary>
    /// A rectangle in map units.
    /// </summary>
    public class Envelope
    {
        public Envelope(double xMin, double yMin, double xMax, double yMax)
        {
            XMin = xMin; YMin = yMin; XMax = xMax; YMax = yMax;
        }
        public double XMin { get; private set; }
        public double YMin { get; private set; }
        public double XMax { get; private set; }
        public double YMax { get; private set; }
    }
}
