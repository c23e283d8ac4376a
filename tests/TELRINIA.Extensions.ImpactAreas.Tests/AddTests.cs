/*
 * Drives the impact-area workflow end to end through a test host: an area is drawn, the dialogs
 * that follow are answered, and the saved area and structure rows are read back. It also calls the
 * loss, location and population helpers directly with hand-worked numbers. Each test builds its
 * own HostClass in a using block, so the host is disposed when the test ends. Tests that change
 * shared static settings put them back in a finally block. The Area rectangle and the Polygon
 * helper supply geometry that the other test classes also use.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using ESRI.ArcGIS.Mobile.FeatureCaching;
using ESRI.ArcGIS.Mobile.Geometries;
using TELRINIA.Core;
using TELRINIA.Interfaces;
using Xunit;

namespace TELRINIA.Extensions.ImpactAreas.Tests
{
    public class AddTests
    {
        // Around six sample structures: 3 residential (740000), 2 commercial (1350000), 1 public (1200000).
        public static readonly double[] Area = { -77.413, 39.4169, -77.4075, 39.4169, -77.4075, 39.4115, -77.413, 39.4115 };

        /// <summary>
        /// Reads the arguments as longitude, latitude pairs and adds them in order to one part of a
        /// new polygon. The ring is not closed by repeating the first vertex. An odd count throws
        /// when it reads the missing latitude.
        /// </summary>
        internal static Polygon Polygon(params double[] lonLat)
        {
            Polygon polygon = new Polygon();
            for (int i = 0; i < lonLat.Length; i += 2) polygon.AddCoordinate(new Coordinate(lonLat[i], lonLat[i + 1]));
            return polygon;
        }

        [Fact]
        public void AddSavesTheAreaWithItsLocationLoginTotalsAndStructures()
        {
            using (HostClass host = new HostClass())
            {
                // The area is drawn at the Major level and the Impact Areas dialog is accepted
                // with OK.
                DialogsClass.Answer(() => host.Draw("Major", Area), DialogsClass.Click("Impact Areas", "OKButton"));

                // As after a restart: read the saved cache folder again.
                MobileCache cache = new MobileCache(host.Caches[0].StoragePath);
                cache.Open();
                List<MobileCache> caches = new List<MobileCache> { cache };
                // Single() also proves that one OK saved exactly one area row.
                FeatureDataRow area = (FeatureDataRow)MapHelpers.GetFeatureLayerFromMap(caches, "Impact Areas").GetDataTable().Rows.Cast<DataRow>().Single();
                Assert.Equal(new object[] { "MD", "Frederick", "Frederick", "21702", "Monocacy River Flood", "MD-2026-014", "Pat Morgan", "Frederick County EMA", "Major", "1" },
                             new[] { "State", "County", "City", "ZipCode", "IncidentName", "IncidentNumber", "Inspector1", "Affiliation", "DamageLevel", "Status" }.Select(f => area[f]));
                Assert.StartsWith("18S TJ ", (string)area["USNG"]);
                // Worked totals: 3 + 2 + 1 = 6 structures, and 740000 + 1350000 + 1200000 =
                // 3290000 in value, so each type's value is taken as it stands, not multiplied by
                // its quantity. At Major the loss is half of that, 1645000.
                Assert.Equal(6, area["TotalStructures"]);
                Assert.Equal(3290000.0, area["TotalValue"]);
                Assert.Equal(1645000.0, area["TotalEstimatedLoss"]);
                Assert.Equal(1203, area["EstimatedPopulation"]);

                DataRow[] structures = MapHelpers.GetFeatureLayerFromMap(caches, "Impact Area Structures").GetDataTable().Rows.Cast<DataRow>().ToArray();
                // There is one structure row per type, each with its own loss at the same half
                // rate: 740000 gives 370000.
                Assert.Equal(new[] { "Commercial 2 1350000 675000", "Public 1 1200000 600000", "Residential 3 740000 370000" },
                             structures.Select(s => string.Join(" ", s["StructureType"], s["Quantity"], s["StructureValue"], s["EstimatedLoss"])).OrderBy(s => s));
                // Each structure row points back to its area through the area's GlobalId, written
                // in upper case and wrapped in braces.
                Assert.All(structures, s => Assert.Equal("{" + area.GlobalId.ToString().ToUpper() + "}", s["ImpactAreaGlobalID"]));
            }
        }

        [Fact]
        public void CancelOrTooFewPointsSaveNothing()
        {
            using (HostClass host = new HostClass())
            {
                List<string> messages = new List<string>();
                // Cancel comes first and must save nothing. Then a two-vertex drawing, fewer than
                // a polygon's three points, gets only the warning, whose text is gathered into
                // messages.
                DialogsClass.Answer(() => host.Draw("Minor", Area), DialogsClass.Click("Impact Areas", "CancelButton"));
                DialogsClass.Answer(() => host.Draw("Minor", -77.413, 39.4169, -77.4075, 39.4169),
                                    DialogsClass.Close("Invalid Area Drawn", messages));

                Assert.Contains("at least 3 points", messages.Single());
                Assert.Empty(host.Table("Impact Areas").Rows);
                Assert.Empty(host.Table("Impact Area Structures").Rows);
            }
        }

        [Fact]
        public void AFailureWhileAddingIsShownAndSavesNothing()
        {
            // CodeBase is a file: URI of the test assembly, and LocalPath turns it into the folder
            // that holds the application's config file.
            string directory = Path.GetDirectoryName(new System.Uri(typeof(AddTests).Assembly.CodeBase).LocalPath);
            File.WriteAllText(Path.Combine(directory, "Tolerance.Tests.config"),
                File.ReadAllText(Path.Combine(directory, HostClass.AppConfigFileName)).Replace("\"Search Tolerance\" Value=\"10\"", "\"Search Tolerance\" Value=\"ten\""));
            // The extension reads the application's settings once: give it the ones with a non-numeric search tolerance.
            FieldInfo settings = typeof(ImpactAreasControl).GetField("_appConfigExtension", BindingFlags.NonPublic | BindingFlags.Static);
            // The settings live in a static field and outlive this test. The original object is
            // kept and put back in the finally block, or later tests would run with the
            // non-numeric tolerance.
            object shipped = settings.GetValue(null);
            using (HostClass host = new HostClass())
            {
                try
                {
                    settings.SetValue(null, new ExtensionConfiguration().GetConfiguration("Tolerance.Tests.config"));
                    // With a search tolerance of "ten", adding fails, the Error dialog is closed,
                    // and no area row may remain.
                    DialogsClass.Answer(() => host.Draw("Minor", Area), DialogsClass.Close("Error"));
                }
                finally
                {
                    settings.SetValue(null, shipped);
                }
                Assert.Empty(host.Table("Impact Areas").Rows);
            }
            using (HostClass host = new HostClass())
            {
                // An incident date that the area's date field cannot hold fails while the location fields are set.
                host.Control.ExecuteCommand("login|incidentdate^not yet known");
                DialogsClass.Answer(() => host.Draw("Minor", Area), DialogsClass.Close("Error"));
                Assert.Empty(host.Table("Impact Areas").Rows);
            }
        }

        [Fact]
        public void TheLossIsTheValueTimesTheDamageLevelsMultiplier()
        {
            // Loss is the value times the level's multiplier: Minor's 0.25 gives 250 and Flooded
            // Area's 0.3 gives 300. A level with no multiplier gives 0 instead of failing.
            Assert.Equal(250.0, GetBaseInfo.CalculateEstimatedLoss(1000, "Minor"));
            Assert.Equal(300.0, GetBaseInfo.CalculateEstimatedLoss(1000, "Flooded Area"));
            Assert.Equal(0.0, GetBaseInfo.CalculateEstimatedLoss(1000, "Unknown"));
        }

        [Fact]
        public void TheLocationComesFromTheBoundariesThatHoldTheCentre()
        {
            using (HostClass host = new HostClass())
            {
                // The same ref variables carry over into the second call, and only zipCode is
                // checked there.
                string state = null, county = null, city = null, zipCode = null;
                // East of the city of Frederick, in the county: no city, no zip code.
                GetBaseInfo.GetLocationInfo(host.Map, host.Caches, Polygon(-77.31, 39.50, -77.29, 39.50, -77.29, 39.48, -77.31, 39.48),
                                            ref state, ref county, ref city, ref zipCode);
                // A missing city and zip code come back as empty strings, not null.
                Assert.Equal(new[] { "MD", "Frederick", "", "" }, new[] { state, county, city, zipCode });

                // An area reaching into both zip codes: the one that holds its centre.
                GetBaseInfo.GetLocationInfo(host.Map, host.Caches, Polygon(-77.42, 39.42, -77.38, 39.42, -77.38, 39.40, -77.42, 39.40),
                                            ref state, ref county, ref city, ref zipCode);
                Assert.Equal("21701", zipCode);
            }
        }

        [Fact]
        public void ThePopulationSumsTheCensusBlocksTheAreaOverlaps()
        {
            using (HostClass host = new HostClass())
            {
                // Worked sums: the western strip gets the blocks of 320 and 410 even though none
                // of its vertices lies inside a block, so overlap is what counts. The whole grid
                // gives 1203, which leaves 275 for the blocks that neither smaller case touches.
                FeatureSource census = MapHelpers.GetFeatureLayerFromMap(host.Caches, "Census Blocks");
                // A strip across the two western blocks, with no vertex inside any block.
                Assert.Equal(320 + 410, GetBaseInfo.GetPopulationValue(census, "Population", Polygon(-77.416, 39.43, -77.415, 39.43, -77.415, 39.40, -77.416, 39.40)));
                // Inside the south-eastern block only.
                Assert.Equal(198, GetBaseInfo.GetPopulationValue(census, "Population", Polygon(-77.408, 39.41, -77.405, 39.41, -77.405, 39.406, -77.408, 39.406)));
                // Around the whole grid, and beside it.
                Assert.Equal(1203, GetBaseInfo.GetPopulationValue(census, "Population", Polygon(-77.43, 39.43, -77.39, 39.43, -77.39, 39.40, -77.43, 39.40)));
                // An open three-vertex triangle east of the grid overlaps no block and sums to 0.
                Assert.Equal(0, GetBaseInfo.GetPopulationValue(census, "Population", Polygon(-77.38, 39.43, -77.37, 39.43, -77.37, 39.42)));
            }
        }
    }
}
