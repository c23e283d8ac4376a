/*
 * Checks coordinate text in the six formats that AllFormats lists, for points whose grid values
 * can be worked by hand. Further tests check that an area's coordinate is taken at its centre and
 * that the dialog can switch the shown format and copy it to the clipboard.
 */
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Mobile.Geometries;
using TELRINIA.Core;
using Xunit;

namespace TELRINIA.Extensions.ImpactAreas.Tests
{
    public class CoordinateTests
    {
        /// <summary>
        /// The same point and the same null second argument go to each format, giving one string
        /// per format in this array's order, so the expected arrays follow that order.
        /// </summary>
        private static string[] AllFormats(double lon, double lat)
        {
            return new[] { "map", "dd", "dms", "ddm", "utm", "usng" }
                .Select(format => DataHelpersClass.TranslateCoordinate(new ESRI.ArcGIS.Mobile.Geometries.Point(lon, lat), null, format)).ToArray();
        }

        [Fact]
        public void TheEquatorOnTheCentralMeridianOfAnEvenZone()
        {
            // Longitude -75 is the centre of zone 18: (-75 + 180) / 6 = 17.5, floored plus one. So
            // the easting is the false 500000 and the equator's northing is 0, which makes both
            // five-digit USNG parts 00000.
            Assert.Equal(new[] { "X: -75.000000 Y: 0.000000", "0.000000° N, 75.000000° W", "0° 0' 0.00\" N, 75° 0' 0.00\" W",
                                 "0° 0.0000' N, 75° 0.0000' W", "18N 500000mE 0mN WGS84", "18N WF 00000 00000" },
                         AllFormats(-75, 0));
        }

        /// <summary>
        /// Worked angle: 10.5125° is 10° 30.75', which is 10° 30' 45", and the two minute formats
        /// show exactly that.
        /// </summary>
        [Fact]
        public void TheSouthernHemisphereOnTheCentralMeridianOfAnOddZone()
        {
            // 10° S: the meridian arc is 1105854.833 m, so the northing is 10000000 - 0.9996 * 1105854.833.
            Assert.Equal(new[] { "X: -81.000000 Y: -10.512500", "10.512500° S, 81.000000° W", "10° 30' 45.00\" S, 81° 0' 0.00\" W",
                                 "10° 30.7500' S, 81° 0.0000' W" },
                         AllFormats(-81, -10.5125).Take(4));
            // At -81 the zone is 17 (99 / 6 = 16.5, floored plus one), and 10° S is in band L.
            // USNG keeps the last five digits of each value: 500000 gives 00000 and 8894587 gives
            // 94587.
            Assert.Equal(new[] { "17L 500000mE 8894587mN WGS84", "17L NJ 00000 94587" }, AllFormats(-81, -10).Skip(4));
        }

        [Fact]
        public void AnAreasCoordinateIsItsCentre()
        {
            // A square centred on -75, 0 yields that point's USNG, so the area's coordinate is
            // taken at its centre, not at a vertex.
            Polygon area = AddTests.Polygon(-75.5, 1, -74.5, 1, -74.5, -1, -75.5, -1);
            Assert.Equal("18N WF 00000 00000", GetBaseInfo.getUSNG(null, area));
        }

        [Fact]
        public void TheDialogChangesAndCopiesTheCoordinate()
        {
            using (HostClass host = new HostClass())
            {
                string shown = null, copied = null;
                Button coordinateButton = null;
                // The answers run in order: read and press the coordinate button, choose change,
                // pick DMS, press the button again, copy, read the clipboard and close, and
                // finally OK.
                DialogsClass.Answer(() => host.Draw("Major", AddTests.Area),
                    form =>
                    {
                        coordinateButton = (Button)form.Controls.Find("CoordinateOptionsButton", true).Single();
                        shown = coordinateButton.Text;
                        coordinateButton.PerformClick();
                        return true;
                    },
                    DialogsClass.Click("Coordinate Options", "changeCoordinatesButton"),
                    form => { ((RadioButton)form.Controls.Find("DMSButton", true).Single()).Checked = true; return form.Text == "Change Coordinates"; },
                    form => { coordinateButton.PerformClick(); return true; },
                    DialogsClass.Click("Coordinate Options", "copyCoordinatesButton"),
                    form => { copied = Clipboard.GetText(); form.Close(); return true; },
                    DialogsClass.Click("Impact Areas", "OKButton"));

                Assert.StartsWith("18S TJ ", shown);
                Assert.Equal(shown, host.Table("Impact Areas").Rows[0]["USNG"]);
                // The area's centre is about -77.41025, 39.4142, and 0.41025 × 60 = 24.6' and
                // 0.4142 × 60 = 24.9', so both show 24 whole minutes.
                Assert.Matches("^39° 24' .*\" N, 77° 24' .*\" W$", coordinateButton.Text);
                Assert.Equal(coordinateButton.Text, copied);
            }
        }
    }
}
