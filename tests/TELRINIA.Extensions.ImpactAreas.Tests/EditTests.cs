/*
 * Exercises the Impact Areas dialog both when a saved area is edited and when a new area is filled
 * in before its first save. It checks what the dialog shows, how it handles required fields and
 * number boxes, and what it writes to the area and structure rows. The OK helper lets a test
 * change the dialog before OK is clicked. Tests that change the shared static field rules restore
 * them in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Mobile.FeatureCaching;
using TELRINIA.Core;
using Xunit;

namespace TELRINIA.Extensions.ImpactAreas.Tests
{
    public class EditTests
    {
        /// <summary>
        /// Fails the test if the dialog being answered is not the Impact Areas one, then casts it
        /// so its controls can be reached.
        /// </summary>
        private static ImpactAreasForm Dialog(Form form)
        {
            Assert.Equal("Impact Areas", form.Text);
            return (ImpactAreasForm)form;
        }

        /// <summary>
        /// Wraps the changes in a Click answer, so they run on the open dialog before its OK button
        /// is clicked.
        /// </summary>
        private static Func<Form, bool> OK(System.Action<ImpactAreasForm> before)
        {
            return DialogsClass.Click("Impact Areas", "OKButton", form => before(Dialog(form)));
        }

        [Fact]
        public void EditShowsTheSavedAreaAndSavesTheChangesAndNewLosses()
        {
            using (HostClass host = new HostClass())
            {
                DialogsClass.Answer(() => host.Draw("Major", AddTests.Area), DialogsClass.Click("Impact Areas", "OKButton"));
                string[] shown = null;
                // The saved row is opened again, and the values the dialog shows are captured
                // before anything is changed.
                DialogsClass.Answer(() => host.Control.EditFeature((FeatureDataRow)host.Table("Impact Areas").Rows[0]), OK(dialog =>
                {
                    shown = new[] { dialog.StatusComboBox.Text, dialog.DamageLevelComboBox.Text, dialog.TotalStructuresTextBox.Text,
                                    dialog.TotalEstimatedLossTextBox.Text, dialog.StructuresAffectedListView.Items.Count.ToString(),
                                    dialog.TotalEstimatedLossTextBox.Enabled.ToString() };
                    dialog.DamageLevelComboBox.SelectedItem = "Destroyed";
                    // Focus moves into the comments box before typing and then on to another box,
                    // as a user's would, before OK is clicked.
                    dialog.CommentsTextBox.Focus();
                    dialog.CommentsTextBox.Text = "Roof and walls gone";
                    dialog.TotalValueTextBox.Focus();
                }));

                // The dialog shows Preliminary status, Major, 6 structures, a loss of 1645000
                // (half of 3290000), one list item per structure type, and a disabled loss box.
                // Choosing Destroyed then makes the total loss the full value, 3290000, and each
                // structure's loss equal to its value.
                Assert.Equal(new[] { "Preliminary", "Major", "6", "1645000", "3", "False" }, shown);
                DataRow area = host.Table("Impact Areas").Rows.Cast<DataRow>().Single();
                Assert.Equal(new object[] { "Destroyed", "Roof and walls gone", 3290000.0 },
                             new[] { area["DamageLevel"], area["Comments"], area["TotalEstimatedLoss"] });
                Assert.Equal(new[] { "Commercial 1350000", "Public 1200000", "Residential 740000" },
                             host.Table("Impact Area Structures").Rows.Cast<DataRow>().Select(s => s["StructureType"] + " " + s["EstimatedLoss"]).OrderBy(s => s));
            }
        }

        [Fact]
        public void ARequiredFieldLeftEmptyKeepsTheDialogOpen()
        {
            ConfigurationManager.ImpactAreasConfigClass rules = Configuration.ARM360ApplicationConfig.ImpactAreasConfig;
            List<string> messages = new List<string>();
            using (HostClass host = new HostClass())
            {
                try
                {
                    // With FloodDamage required, the first OK is refused with a Fields Required
                    // message naming Flood Damage, and the dialog stays open. The last answer
                    // picks Basement and saves one row. The rules object is static and shared,
                    // hence the reset in finally.
                    rules.FloodDamage = "required";
                    DialogsClass.Answer(() => host.Draw("Minor", AddTests.Area),
                                        DialogsClass.Click("Impact Areas", "OKButton"),
                                        DialogsClass.Close("Fields Required", messages),
                                        OK(dialog => dialog.FloodDamageComboBox.SelectedItem = "Basement"));
                }
                finally
                {
                    rules.FloodDamage = "";
                }
                Assert.Contains("Flood Damage", messages.Single());
                Assert.Single(host.Table("Impact Areas").Rows);
            }
        }

        [Fact]
        public void ANonNumberInANumberBoxIsRefusedAndTheOldValueRestored()
        {
            using (HostClass host = new HostClass())
            {
                List<string> messages = new List<string>();
                // The non-number is refused with an error, and the saved row still holds the
                // computed 6.
                DialogsClass.Answer(() => host.Draw("Minor", AddTests.Area),
                                    OK(dialog => dialog.TotalStructuresTextBox.Text = "12x"),
                                    DialogsClass.Close("Error", messages));
                Assert.Equal("Value must be a number", messages.Single());
                Assert.Equal(6, host.Table("Impact Areas").Rows[0]["TotalStructures"]);
            }
        }

        [Fact]
        public void ADecimalInAWholeNumberBoxIsTakenWithoutItsFraction()
        {
            using (HostClass host = new HostClass())
            {
                int depth = -1;
                // Fractions are dropped, not rounded: 7.5 saves 7 where rounding would give 8,
                // 1250.4 saves 1250, and a depth of 2.5 reads back as 2.
                DialogsClass.Answer(() => host.Draw("Minor", AddTests.Area), OK(dialog =>
                {
                    dialog.TotalStructuresTextBox.Text = "7.5";
                    dialog.EstimatedPopulationTextBox.Text = "1250.4";
                    dialog.FloodDepthTextBox.Focus();
                    dialog.FloodDepthTextBox.Text = "2.5";
                    dialog.CommentsTextBox.Focus();
                    depth = dialog.Depth;
                }));
                Assert.Equal(2, depth);
                DataRow area = host.Table("Impact Areas").Rows[0];
                Assert.Equal(new object[] { 7, 1250 }, new[] { area["TotalStructures"], area["EstimatedPopulation"] });
            }
        }

        [Fact]
        public void TheEventTypesDescriptionIsListedAndSaved()
        {
            // For a host built with "fire", the flood damage box is hidden and the description
            // list offers the two fire kinds. The chosen kind is saved in FireDescription.
            using (HostClass host = new HostClass("fire"))
            {
                string[] listed = null;
                DialogsClass.Answer(() => host.Draw("Fire Area", AddTests.Area), OK(dialog =>
                {
                    listed = dialog.eventTypeDescriptionComboBox.Items.Cast<string>().ToArray();
                    Assert.False(dialog.FloodDamageComboBox.Visible);
                    dialog.eventTypeDescriptionComboBox.SelectedItem = "Wildland fire";
                }));
                Assert.Equal(new[] { "Structure fire", "Wildland fire" }, listed);
                Assert.Equal("Wildland fire", host.Table("Impact Areas").Rows[0]["FireDescription"]);
            }
        }
    }
}
