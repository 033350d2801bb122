/*
 * Drives the thumbnail double-click and the about button to check what the info and about windows
 * show. An info window shows the file's path under the assets folder and its pixel size, and a
 * .tif is drawn through a plugin. DoubleClick selects the thumbnail and calls the list's
 * double-click handler directly. It then pumps messages so the window exists before the asserts
 * run.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static MetadataEditor.Tests.App;

namespace MetadataEditor.Tests
{
    public class OpenFileTests
    {
        /// <summary>
        /// Reads Application.OpenForms, so a window that has been closed drops out of the result.
        /// </summary>
        static FormFileInfo[] Windows()
        {
            return Application.OpenForms.OfType<FormFileInfo>().ToArray();
        }

        static void DoubleClick(FormMain main, string name)
        {
            Select(main, name);
            Call(main, "listViewThumbnails_DoubleClick", Thumbs(main), System.EventArgs.Empty);
            Pump(300);
        }

        [Fact]
        public void ADoubleClickOpensOneInfoWindowPerFileUntilItCloses()
        {
            Run(() =>
            {
                var main = StartWithFiles(null, "a.png");
                DoubleClick(main, "a.png");
                DoubleClick(main, "a.png");
                // Two double-clicks on the same file must still leave exactly one window.
                var window = Assert.Single(Windows());
                Assert.Equal("f1\\a.png", window.Text);
                Assert.Contains("60 x 40", Get<Label>(window, "labelFileInfo").Text);
                window.Close();
                Pump();
                // Closing the window must clear the opened list, and the next double-click is then
                // expected to open a fresh window.
                Assert.Empty(main.OpenedFileList);
                DoubleClick(main, "a.png");
                Assert.Single(Windows());
            });
        }

        [Fact]
        public void ATifIsDrawnThroughThePluginLoadedFromPlugins()
        {
            Run(() =>
            {
                var main = StartWithFiles(null, "scan.tif");
                DoubleClick(main, "scan.tif");
                var window = Assert.Single(Windows());
                Assert.Equal(".tif", window.AssetFileExt);
                var image = Get<PictureBox>(window, "pictureBoxAsset").Image;
                Assert.Equal(new System.Drawing.Size(60, 40), image.Size);
            });
        }

        [Fact]
        public void TheAboutBoxShowsTheProgramNameAndVersion()
        {
            Run(() =>
            {
                var main = Start();
                string shown = null;
                Answer<FormAboutBox>(f => { shown = Get<Label>(f, "labelProductName").Text + " " + Get<Label>(f, "labelVersion").Text; f.Close(); });
                Click(main, "toolStripButtonAbout");
                Assert.Equal("MetadataEditor 版本 1.0.0.0", shown);
            });
        }
    }
}
