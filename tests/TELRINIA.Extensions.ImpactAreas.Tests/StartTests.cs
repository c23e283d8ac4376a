/*
 * Checks what Initialize takes from the configuration, and that a configuration file of another
 * version gives one warning.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TELRINIA.Extensions.ImpactAreas.Tests
{
    public class StartTests
    {
        [Fact]
        public void InitializeFillsTheDropDownFromTheConfiguration()
        {
            using (HostClass host = new HostClass())
            {
                ToolStripItem[] items = host.AddImpactAreaButton.DropDownItems.Cast<ToolStripItem>().ToArray();
                // Eight items in configuration order; the last two exist but are not Available.
                Assert.Equal(new[] { "Destroyed", "Major", "Minor", "Affected", "No Damage", "Inaccessible", "Fire Area", "Flooded Area" },
                             items.Select(i => i.Text));
                // Each item's Tag equals its text, and the button's own Tag is the first item.
                Assert.Equal(items.Select(i => i.Text), items.Select(i => (string)i.Tag));
                Assert.Equal(new[] { true, true, true, true, true, true, false, false }, items.Select(i => i.Available));
                Assert.Equal("Destroyed", host.AddImpactAreaButton.Tag);
                Assert.Equal("Impact Areas", host.Control.DisplayText);
                Assert.Equal(3, host.Control.Order);
            }
        }

        [Fact]
        public void AConfigurationOfAnotherVersionWarnsOnce()
        {
            // Edits the configuration beside the control assembly; the finally block restores the
            // shipped text even if the test fails.
            string path = Path.Combine(Path.GetDirectoryName(new System.Uri(typeof(ImpactAreasControl).Assembly.CodeBase).LocalPath), "TELRINIA.Extensions.ImpactAreas.config");
            string shipped = File.ReadAllText(path);
            List<string> warnings = new List<string>();
            try
            {
                File.WriteAllText(path, shipped.Replace("Version=\"1.0.0.0\"", "Version=\"2.3.0.0\""));
                ImpactAreasControl control = new ImpactAreasControl();
                // Reads Order twice; the single queued answer and Single below mean the warning
                // must appear only once.
                DialogsClass.Answer(() => { int first = control.Order, second = control.Order; },
                                    DialogsClass.Close("TELRINIA Configuration Warning", warnings));
            }
            finally
            {
                File.WriteAllText(path, shipped);
            }
            Assert.Contains("TELRINIA.Extensions.ImpactAreas.config", warnings.Single());
        }
    }
}
