/*
 * Checks that photos linked to an area are saved less those removed in the viewer, and that the
 * viewer reports when no photo is linked.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace TELRINIA.Extensions.ImpactAreas.Tests
{
    public class PhotoTests
    {
        [Fact]
        public void LinkedPhotosAreSavedLessTheOnesRemovedInTheViewer()
        {
            using (HostClass host = new HostClass())
            {
                // Takes two photos, opens the viewer, moves to the next photo, removes it and
                // saves, leaving one photo.
                DialogsClass.Answer(() => host.Draw("Major", AddTests.Area),
                    DialogsClass.Click("Impact Areas", "LinkPhotosButton"),
                    DialogsClass.Click("Link Photos", "TakePhotoButton"),
                    DialogsClass.Click("Link Photos", "TakePhotoButton"),
                    DialogsClass.Click("Link Photos", "DoneButton"),
                    DialogsClass.Click("Impact Areas", "ViewPhotosButton"),
                    DialogsClass.Click("View Photos", "NextButton"),
                    DialogsClass.Click("View Photos", "RemoveButton"),
                    DialogsClass.Click("View Photos", "CloseButton"),
                    DialogsClass.Click("Impact Areas", "OKButton"));

                string photos = (string)host.Table("Impact Areas").Rows[0]["Photos"];
                // A lone path with no comma shows that only one photo remains; its file name
                // starts with the area GlobalID, lowercased and without braces.
                Assert.DoesNotContain(",", photos);
                Assert.True(File.Exists(photos));
                Assert.StartsWith(host.Table("Impact Areas").Rows[0]["GlobalID"].ToString().Trim('{', '}').ToLower(), Path.GetFileName(photos));
            }
        }

        [Fact]
        public void ViewPhotosWithoutPhotosSaysSo()
        {
            using (HostClass host = new HostClass())
            {
                List<string> messages = new List<string>();
                // A message box with an empty title is closed and its text kept, then the area is
                // cancelled.
                DialogsClass.Answer(() => host.Draw("Major", AddTests.Area),
                    DialogsClass.Click("Impact Areas", "ViewPhotosButton"),
                    DialogsClass.Close("", messages),
                    DialogsClass.Click("Impact Areas", "CancelButton"));
                Assert.StartsWith("No photo linked.", messages.Single());
            }
        }
    }
}
