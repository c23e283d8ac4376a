/*
 * Saves edited feature rows back to their layer and formats a geometry's centre as text in one of
 * several coordinate notations. The formats take the centre from GetBaseInfo.GetCenter, with
 * longitude as X and latitude as Y. The UTM and USNG formats both go through ToUtm, and USNG then
 * splits its zone, easting and northing into grid-square letters and digits.
 */
using System;
using System.Data;
using ESRI.ArcGIS.Mobile.FeatureCaching;
using ESRI.ArcGIS.Mobile.Geometries;
using ESRI.ArcGIS.Mobile.WinForms;

namespace TELRINIA.Core
{
    public static class DataHelpersClass
    {
        #region Saving

        /// <summary>
        /// Saves the changes of the row's table to its layer; a detached row saves nothing.
        /// </summary>
        public static void SaveData(FeatureDataRow row)
        {
            if (row == null || row.RowState == DataRowState.Detached) return;
            // The whole table is saved, so any other pending edits in the same table are written
            // along with this row.
            SaveData((FeatureDataTable)row.Table);
        }

        /// <summary>
        /// Writes the table's added, modified and deleted rows to its layer and accepts them.
        /// </summary>
        public static void SaveData(FeatureDataTable table)
        {
            table.FeatureSource.SaveEdits(table);
        }

        #endregion

        #region Coordinates

        private const double A = 6378137.0;                 // WGS84 semi-major axis
        private const double F = 1 / 298.257223563;         // WGS84 flattening
        private const double K0 = 0.9996;                   // UTM scale on the central meridian
        private const string LatitudeBands = "CDEFGHJKLMNPQRSTUVWX";
        private static readonly string[] ColumnLetters = { "STUVWXYZ", "ABCDEFGH", "JKLMNPQR" };
        private const string RowLetters = "ABCDEFGHJKLMNPQRSTUV";

        /// <summary>
        /// The centre of the geometry (the stand-in map works in WGS84 longitude and latitude) in a format:
        /// "map", "dd", "dms", "ddm", "utm" or "usng".
        /// </summary>
        public static string TranslateCoordinate(Geometry geometry, Map map, string format)
        {
            Coordinate center = GetBaseInfo.GetCenter(geometry);
            double lon = center.X, lat = center.Y;
            // Hemisphere letters come from the signs, and the formats below print absolute values,
            // so -77.41 shows as 77.410000° W.
            string ns = lat < 0 ? "S" : "N", ew = lon < 0 ? "W" : "E";
            double alat = Math.Abs(lat), alon = Math.Abs(lon);

            switch (format)
            {
                case "dd":
                    return string.Format("{0:0.000000}° {1}, {2:0.000000}° {3}", alat, ns, alon, ew);
                case "dms":
                    return FormatDms(alat) + " " + ns + ", " + FormatDms(alon) + " " + ew;
                case "ddm":
                    return string.Format("{0}° {1:0.0000}' {2}, {3}° {4:0.0000}' {5}",
                        Math.Floor(alat), (alat - Math.Floor(alat)) * 60, ns, Math.Floor(alon), (alon - Math.Floor(alon)) * 60, ew);
                case "utm":
                case "usng":
                    int zone;
                    double easting, northing;
                    ToUtm(lat, lon, out zone, out easting, out northing);
                    // Latitude band in 8° steps from 80° S, clamped at both ends of the letter
                    // list; lat 39.415 gives floor(119.415 / 8) = 14, the letter S, so zone 18
                    // gives the prefix "18S".
                    string gzd = zone.ToString() + LatitudeBands[Math.Min(19, Math.Max(0, (int)Math.Floor((lat + 80) / 8)))];
                    if (format == "utm")
                        return string.Format("{0} {1:0}mE {2:0}mN WGS84", gzd, Math.Floor(easting), Math.Floor(northing));

                    // Worked USNG: an easting of 292345 gives column 2 and a northing of 4363210
                    // gives row 43. Zone 18 (18 % 3 = 0) uses the first column set, whose second
                    // letter is T. The even zone shifts the row by 5 to 48 % 20 = 8, the letter J,
                    // so the result is "18S TJ 92345 63210".
                    int column = (int)Math.Floor(easting / 100000), row = (int)Math.Floor(northing / 100000);
                    string square = ColumnLetters[zone % 3][column - 1].ToString() + RowLetters[(row + (zone % 2 == 0 ? 5 : 0)) % 20];
                    return string.Format("{0} {1} {2:00000} {3:00000}", gzd, square,
                        Math.Floor(easting) % 100000, Math.Floor(northing) % 100000);
                default:
                    // Any format not listed, "map" included, prints the plain longitude and
                    // latitude.
                    return string.Format("X: {0:0.000000} Y: {1:0.000000}", lon, lat);
            }
        }

        private static string FormatDms(double degrees)
        {
            // Minutes and seconds come from the fractional parts: 39.415 gives 39° 24' 54.00".
            double minutes = (degrees - Math.Floor(degrees)) * 60;
            double seconds = (minutes - Math.Floor(minutes)) * 60;
            return string.Format("{0}° {1}' {2:0.00}\"", Math.Floor(degrees), Math.Floor(minutes), seconds);
        }

        /// <summary>
        /// WGS84 latitude and longitude to UTM (transverse Mercator series of the USGS, Snyder 1987).
        /// </summary>
        private static void ToUtm(double lat, double lon, out int zone, out double easting, out double northing)
        {
            // Six-degree zones counted from 180° W; the Min keeps longitude 180 in zone 60.
            // Longitude -77.41 gives floor(102.59 / 6) + 1 = 18, with a central meridian of -75°.
            zone = Math.Min(60, (int)Math.Floor((lon + 180) / 6) + 1);
            double e2 = F * (2 - F), ep2 = e2 / (1 - e2);
            double phi = lat * Math.PI / 180;
            double lambda0 = ((zone - 1) * 6 - 180 + 3) * Math.PI / 180;

            double n = A / Math.Sqrt(1 - e2 * Math.Sin(phi) * Math.Sin(phi));
            double t = Math.Tan(phi) * Math.Tan(phi);
            double c = ep2 * Math.Cos(phi) * Math.Cos(phi);
            double a = Math.Cos(phi) * (lon * Math.PI / 180 - lambda0);
            double m = A * ((1 - e2 / 4 - 3 * e2 * e2 / 64 - 5 * e2 * e2 * e2 / 256) * phi
                          - (3 * e2 / 8 + 3 * e2 * e2 / 32 + 45 * e2 * e2 * e2 / 1024) * Math.Sin(2 * phi)
                          + (15 * e2 * e2 / 256 + 45 * e2 * e2 * e2 / 1024) * Math.Sin(4 * phi)
                          - (35 * e2 * e2 * e2 / 3072) * Math.Sin(6 * phi));

            easting = K0 * n * (a + (1 - t + c) * Math.Pow(a, 3) / 6
                              + (5 - 18 * t + t * t + 72 * c - 58 * ep2) * Math.Pow(a, 5) / 120) + 500000;
            northing = K0 * (m + n * Math.Tan(phi) * (a * a / 2 + (5 - t + 9 * c + 4 * c * c) * Math.Pow(a, 4) / 24
                              + (61 - 58 * t + t * t + 600 * c - 330 * ep2) * Math.Pow(a, 6) / 720));
            // The false northing keeps southern-hemisphere northings positive.
            if (lat < 0) northing += 10000000;
        }

        #endregion
    }
}
