using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static MetadataEditor.Tests.App;

namespace MetadataEditor.Tests
{
    public class FolderTests
    {
        [Fact]
        public void AFolderOfNewImagesIsListedWithThumbnailsAndTheProgramStaysUp()
        {
            Run(() =>
            {
                var main = Start();
                string folder = Path.Combine(Assets, "f1");
                Image(folder, "a.png"); Image(folder, "b.png"); Image(folder, "c.png");
                Call(main, "LoadAssetFolders", Assets, "f1");
                WaitLoaded(main);
                WaitFor(() => Directory.GetFiles(Path.Combine(folder, "thumbs")).Length == 3);
                Pump(500);
                Assert.Equal(new[] { "a.png", "b.png", "c.png" }, Thumbs(main).Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));
                Assert.Equal("60", Data(Path.Combine(folder, "a.xml"), "PixelWidth"));
                Assert.False(main.IsDisposed);
            });
        }

        [Fact]
        public void AddCopiesTheChosenFilesWithTheirMetadataAndThumbnails()
        {
            Run(() =>
            {
                var main = Start();
                string source = Path.Combine(Assets, "..", Path.GetFileName(Assets) + "-source");
                string folder = AddFolder(main, "f1");
                AddFiles(main, Image(source, "b10.png"), Image(source, "b2.png"));
                WaitFor(() => File.Exists(Path.Combine(folder, "thumbs", "b10.png.jpg")) && File.Exists(Path.Combine(folder, "thumbs", "b2.png.jpg")));
                Assert.Equal(new[] { "b2.png", "b10.png" }, Thumbs(main).Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.True(File.Exists(Path.Combine(folder, "b2.xml")) && File.Exists(Path.Combine(folder, "b10.xml")));
                AddFiles(main, Path.Combine(source, "b2.png"));
                Assert.True(File.Exists(Path.Combine(folder, "b2_1.png")) && File.Exists(Path.Combine(folder, "b2_1.xml")));
                Pump(1000);
            });
        }
    }
}
