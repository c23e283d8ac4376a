/*
 * Checks how the host works the control: saved areas reach a sync folder only while the control
 * runs, SetControlStatus enables the tool by name in any case, and a free licence disables the
 * toolbar and shows a label.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TELRINIA.Core;
using Xunit;

namespace TELRINIA.Extensions.ImpactAreas.Tests
{
    public class HostControlTests
    {
        [Fact]
        public void SavedAreasSyncWhileTheExtensionRunsAndNotAfterShutdown()
        {
            // Writes a copy of the shipped configuration whose sync interval is 1 and whose URL is
            // a file URI to a fresh temp folder.
            string directory = Path.GetDirectoryName(new Uri(typeof(HostControlTests).Assembly.CodeBase).LocalPath);
            string server = Path.Combine(Path.GetTempPath(), "ImpactAreasTests", "Server" + Guid.NewGuid().ToString("N"));
            File.WriteAllText(Path.Combine(directory, "Sync.Tests.config"),
                File.ReadAllText(Path.Combine(directory, HostClass.AppConfigFileName))
                    .Replace("SyncInterval=\"10\" URL=\"SyncServer\"", "SyncInterval=\"1\" URL=\"" + new Uri(server) + "\""));
            using (HostClass host = new HostClass(appConfigFileName: "Sync.Tests.config"))
            {
                // Draws a Major area and accepts the Impact Areas dialog with its OK button.
                DialogsClass.Answer(() => host.Draw("Major", AddTests.Area), DialogsClass.Click("Impact Areas", "OKButton"));
                string id = host.Table("Impact Areas").Rows[0]["GlobalID"].ToString();
                string synced = Path.Combine(server, "ImpactAreas.xml");
                // Polls up to 40 times at 100 ms, about 4 s, for the synced file to hold the new
                // GlobalID.
                for (int i = 0; i < 40 && !(File.Exists(synced) && File.ReadAllText(synced).Contains(id)); i++) Thread.Sleep(100);
                Assert.Contains(id, File.ReadAllText(synced));

                // After Shutdown the server folder is deleted; it must still be absent 2.5 s
                // later, so nothing wrote there once the control stopped.
                host.Control.Shutdown();
                Thread.Sleep(200);
                Directory.Delete(server, true);
                Thread.Sleep(2500);
                Assert.False(Directory.Exists(server));
            }
        }

        [Fact]
        public void TheHostEnablesAndDisablesTheAddImpactAreaTool()
        {
            using (HostClass host = new HostClass())
            {
                host.Control.SetControlStatus("AddImpactAreaButton", false);
                Assert.False(host.AddImpactAreaButton.Enabled);
                // The lowercase name shows that the lookup ignores case.
                host.Control.SetControlStatus("addimpactareabutton", true);
                Assert.True(host.AddImpactAreaButton.Enabled);
            }
        }

        [Fact]
        public void AFreeLicenceDisablesTheToolsAndShowsTheUnlicensedLabel()
        {
            using (Form window = new Form())
            {
                HostClass host = null;
                // host is assigned inside the action so that it can be disposed afterwards, and
                // the licence message is closed when it appears.
                DialogsClass.Answer(() => host = new HostClass(beforeInitialize: control =>
                {
                    control.LicenseType = ARM360LicenseClass.APP_LICENSE_TYPE.FREE;
                    window.Controls.Add(control);
                    window.Show();
                }), DialogsClass.Close("TELRINIA License"));
                using (host)
                {
                    Assert.False(host.Control.Controls.OfType<ToolStrip>().Single().Enabled);
                    Label unlicensed = host.Control.Controls.OfType<Label>().Single();
                    Assert.True(unlicensed.Visible);
                    Assert.Contains("Unlicensed Extension", unlicensed.Text);
                }
            }
        }
    }
}
