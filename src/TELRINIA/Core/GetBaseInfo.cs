/*
 * Derives the attributes a new impact area takes from the map: its USNG text, the state, county,
 * city and zip code of the boundaries around its centre, its structures grouped by type with value
 * and estimated loss, and the population of overlapping census features. The layers and fields to
 * use come from the extension configuration file, read once into a static field. Loss multipliers
 * come from Configuration. The spatial tests scan layer rows in plain code through the GetCenter,
 * Contains and Overlaps helpers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ESRI.ArcGIS.Mobile.FeatureCaching;
using ESRI.ArcGIS.Mobile.Geometries;
using ESRI.ArcGIS.Mobile.WinForms;
using TELRINIA.ConfigurationManager;
using TELRINIA.Interfaces;

namespace TELRINIA.Core
{
    /// <summary>
    /// What a new feature learns from the map: its place, the structures and people inside it.
    /// </summary>
    public static class GetBaseInfo
    {
        private const string APP_CONFIG_FILE_NAME = "TELRINIA.Extensions.ApplicationConfiguration.config";
        private static ExtensionConfiguration _appConfigExtension = new ExtensionConfiguration().GetConfiguration(APP_CONFIG_FILE_NAME);

        public static string getUSNG(Map map, Geometry geometry)
        {
            return DataHelpersClass.TranslateCoordinate(geometry, map, "usng");
        }

        /// <summary>
        /// State, county, city and zip code from the boundary feature of each configured layer
        /// that contains the geometry's centre; "" where none does.
        /// </summary>
        public static void GetLocationInfo(Map map, List<MobileCache> caches, Geometry geometry,
            ref string state, ref string county, ref string city, ref string zipCode)
        {
            Coordinate center = GetCenter(geometry);
            state = GetContainingValue(caches, "State Field", center);
            county = GetContainingValue(caches, "County Field", center);
            city = GetContainingValue(caches, "City Field", center);
            zipCode = GetContainingValue(caches, "Zip Code Field", center);
        }

        private static string GetContainingValue(List<MobileCache> caches, string fieldProperty, Coordinate center)
        {
            // The property "Layer of <field property>", such as "Layer of State Field", names the
            // layer; an unknown layer name gives "" rather than an error.
            FeatureSource layer = MapHelpers.GetFeatureLayerFromMap(caches, _appConfigExtension.GetStringProperty("Layer of " + fieldProperty));
            if (layer == null) return "";
            string field = _appConfigExtension.GetStringProperty(fieldProperty);
            foreach (FeatureDataRow row in layer.GetDataTable().Rows)
                if (Contains(row.Geometry, center) && !row.IsNull(field)) return row[field].ToString();
            return "";
        }

        /// <summary>
        /// The features of the configured structures layer inside the area, grouped by type,
        /// with their count, summed value and (when asked) estimated loss for the damage level.
        /// </summary>
        public static List<StructureDataItemClass> BuildStructureData(List<MobileCache> caches, Map map, Geometry area,
            bool calculateEstimatedLoss, string damageLevel)
        {
            List<StructureDataItemClass> items = new List<StructureDataItemClass>();
            FeatureSource layer = MapHelpers.GetFeatureLayerFromMap(caches, _appConfigExtension.GetStringProperty("Layer of Structure Type Field"));
            if (layer == null) return items;
            string typeField = _appConfigExtension.GetStringProperty("Structure Type Field");
            string valueField = _appConfigExtension.GetStringProperty("Structure Value Field");

            // A structure counts when its centre lies inside the area; groups are keyed by the
            // type text and sorted by it, so the list is ordered by type.
            var groups = layer.GetDataTable().Rows.Cast<FeatureDataRow>()
                .Where(row => Contains(area, GetCenter(row.Geometry)))
                .GroupBy(row => row[typeField].ToString())
                .OrderBy(group => group.Key);
            foreach (var group in groups)
            {
                double value = group.Sum(row => row.IsNull(valueField) ? 0 : Convert.ToDouble(row[valueField]));
                // Loss is taken from each group's summed value: structures worth 100000, 150000
                // and 250000 sum to 500000, and a multiplier of 0.25 gives 125000.
                items.Add(new StructureDataItemClass(group.Key, group.Count(), value,
                    calculateEstimatedLoss ? CalculateEstimatedLoss(value, damageLevel) : 0));
            }
            return items;
        }

        /// <summary>
        /// The value times the multiplier of the damage level's category; 0 for an unknown damage level.
        /// </summary>
        public static double CalculateEstimatedLoss(double value, string damageLevel)
        {
            // The first category matching the damage level, ignoring case, is used, and the
            // product is rounded to two decimals.
            foreach (ImpactAreasMultiplierClass multiplier in Configuration.ARM360ApplicationConfig.GeneralARM360Config.ImpactAreasMultipliers)
                if (string.Equals(multiplier.Category, damageLevel, StringComparison.OrdinalIgnoreCase))
                    return Math.Round(value * multiplier.Multiplier, 2);
            return 0;
        }

        /// <summary>
        /// The summed population of the census features that the area overlaps.
        /// </summary>
        public static int GetPopulationValue(FeatureSource censusLayer, string populationField, Geometry area)
        {
            int population = 0;
            foreach (FeatureDataRow row in censusLayer.GetDataTable().Rows)
                if (!row.IsNull(populationField) && Overlaps(area, row.Geometry))
                    population += Convert.ToInt32(row[populationField]);
            return population;
        }

        #region Geometry

        /// <summary>
        /// A point's coordinate, or the centroid of a polygon's first part.
        /// </summary>
        internal static Coordinate GetCenter(Geometry geometry)
        {
            CoordinateCollection part = geometry.Parts[0];
            double area2 = part.SignedArea2;
            // Points, two-coordinate parts and zero-area rings fall back to the mean of their
            // coordinates.
            if (part.Count < 3 || area2 == 0)
                return new Coordinate(part.Average(c => c.X), part.Average(c => c.Y));

            double x = 0, y = 0;
            // Shoelace centroid sums over each edge, wrapping back to the first coordinate; for
            // the square (0,0) (2,0) (2,2) (0,2) both sums are 24, and with SignedArea2 at 8 the
            // centre is (1,1).
            for (int i = 0; i < part.Count; i++)
            {
                Coordinate a = part[i], b = part[(i + 1) % part.Count];
                double cross = a.X * b.Y - b.X * a.Y;
                x += (a.X + b.X) * cross;
                y += (a.Y + b.Y) * cross;
            }
            return new Coordinate(x / (3 * area2), y / (3 * area2));
        }

        /// <summary>
        /// Whether a point lies inside a polygon (even-odd rule over all its parts).
        /// </summary>
        internal static bool Contains(Geometry polygon, Coordinate point)
        {
            bool inside = false;
            foreach (CoordinateCollection part in polygon.Parts)
            {
                for (int i = 0, j = part.Count - 1; i < part.Count; j = i++)
                {
                    // Ray casting: an edge counts when it straddles the point's horizontal line
                    // and meets it to the right of the point. The first test also keeps the
                    // denominator non-zero. Toggling across all parts lets a hole cancel its outer
                    // ring.
                    if ((part[i].Y > point.Y) != (part[j].Y > point.Y) &&
                        point.X < (part[j].X - part[i].X) * (point.Y - part[i].Y) / (part[j].Y - part[i].Y) + part[i].X)
                        inside = !inside;
                }
            }
            return inside;
        }

        private static bool Overlaps(Geometry a, Geometry b)
        {
            // Vertex containment catches one shape lying inside the other. The edge test below
            // catches overlaps where no vertex of either lies inside the other, such as two
            // crossing bars.
            if (a.Parts.SelectMany(p => p).Any(c => Contains(b, c)) || b.Parts.SelectMany(p => p).Any(c => Contains(a, c)))
                return true;
            foreach (CoordinateCollection pa in a.Parts)
                foreach (CoordinateCollection pb in b.Parts)
                    for (int i = 0; i < pa.Count; i++)
                        for (int j = 0; j < pb.Count; j++)
                            if (SegmentsCross(pa[i], pa[(i + 1) % pa.Count], pb[j], pb[(j + 1) % pb.Count])) return true;
            return false;
        }

        private static bool SegmentsCross(Coordinate p1, Coordinate p2, Coordinate q1, Coordinate q2)
        {
            // Only proper crossings count: a zero from Side, where an endpoint touches the other
            // segment or the segments are collinear, makes the product non-negative.
            return Side(p1, p2, q1) * Side(p1, p2, q2) < 0 && Side(q1, q2, p1) * Side(q1, q2, p2) < 0;
        }

        private static double Side(Coordinate a, Coordinate b, Coordinate c)
        {
            return Math.Sign((b.X - a.X) * (c.Y - a.Y) - (b.Y - a.Y) * (c.X - a.X));
        }

        #endregion
    }
}
