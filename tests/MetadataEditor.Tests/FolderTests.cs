/*
 * Exercises the folder panel and file list of FormMain. Loading a folder of images creates
 * thumbnails under thumbs and an XML beside each image, and the status filters pick files by the
 * StatusID in that XML. Add copies files in and gives clashing names a numbered copy, and folders
 * are added, renamed, searched, emptied and removed. Images come from App.Image as 60x40 red PNGs
 * unless a width is given. Loading runs on its own thread and thumbnails appear later, so most
 * steps wait with WaitLoaded and WaitFor.
 */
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
                // The images are written before the folder is loaded and have no XML yet, so they
                // are listed as new files.
                Image(folder, "a.png"); Image(folder, "b.png"); Image(folder, "c.png");
                Call(main, "LoadAssetFolders", Assets, "f1");
                WaitLoaded(main);
                WaitFor(() => Directory.GetFiles(Path.Combine(folder, "thumbs")).Length == 3);
                // Pump lets queued UI updates for the list run before it is read.
                Pump(500);
                Assert.Equal(new[] { "a.png", "b.png", "c.png" }, Thumbs(main).Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));
                // The XML written for a.png records the pixel width of the 60-pixel-wide test
                // image.
                Assert.Equal("60", Data(Path.Combine(folder, "a.xml"), "PixelWidth"));
                // The program stays up: the form is still alive after the load.
                Assert.False(main.IsDisposed);
            });
        }

        [Fact]
        public void WithAFilterOnTheShownItemsGetTheirNewThumbnails()
        {
            Run(() =>
            {
                var main = Start();
                string folder = Path.Combine(Assets, "f1");
                Image(folder, "a.png"); Image(folder, "b.png");
                var proved = new XMLService.AXMDocument();
                // StatusID 10 marks b.png as proved, while a.png has no XML and is filtered out.
                proved.SetData("StatusID", "10");
                proved.SaveFile(Path.Combine(folder, "b.xml"));
                // The filter is switched on before loading, so the thumbnails arrive while only
                // part of the folder is shown.
                Click(main, "ToolStripMenuItemOnlyProved");
                Call(main, "LoadAssetFolders", Assets, "f1");
                WaitLoaded(main);
                WaitFor(() => Directory.GetFiles(Path.Combine(folder, "thumbs")).Length == 2);
                Pump(500);
                ListViewItem item = Thumbs(main).Items.Cast<ListViewItem>().Single();
                Assert.Equal("b.png", item.Text);
                // The fifth column holds 60, the test image's width.
                Assert.Equal("60", item.SubItems[4].Text);
                var image = (System.Drawing.Bitmap)Get<ImageList>(main, "imageListLargeThumbnails").Images[item.ImageIndex];
                // The centre pixel has about the red of 200 that App.Image fills with, so the item
                // shows its own new thumbnail.
                Assert.InRange(image.GetPixel(50, 50).R, 180, 220);
                Assert.False(main.IsDisposed);
            });
        }

        [Fact]
        public void AddCopiesTheChosenFilesWithTheirMetadataAndThumbnails()
        {
            Run(() =>
            {
                var main = Start();
                string source = Source;
                string folder = AddFolder(main, "f1");
                AddFiles(main, Image(source, "b10.png"), Image(source, "b2.png"));
                WaitFor(() => File.Exists(Path.Combine(folder, "thumbs", "b10.png.jpg")) && File.Exists(Path.Combine(folder, "thumbs", "b2.png.jpg")));
                // The list is in natural order, with b2 before b10, not in plain text order.
                Assert.Equal(new[] { "b2.png", "b10.png" }, Thumbs(main).Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.True(File.Exists(Path.Combine(folder, "b2.xml")) && File.Exists(Path.Combine(folder, "b10.xml")));
                // Adding b2.png again keeps the first copy and stores the new one as b2_1.png with
                // its own XML.
                AddFiles(main, Path.Combine(source, "b2.png"));
                Assert.True(File.Exists(Path.Combine(folder, "b2_1.png")) && File.Exists(Path.Combine(folder, "b2_1.xml")));
                // An image already in the folder without its metadata is neither copied over nor removed.
                Image(folder, "c.png", 30);
                AddFiles(main, Image(source, "c.png"));
                // The 30-pixel width shows that the existing c.png was not overwritten by the
                // 60-pixel source.
                Assert.Equal(30, new System.Drawing.Bitmap(Path.Combine(folder, "c.png")).Width);
                Assert.True(File.Exists(Path.Combine(folder, "c_1.png")) && File.Exists(Path.Combine(folder, "c_1.xml")));
                // Leaves time for the thumbnail work of the last Add before the forms are
                // disposed.
                Pump(1000);
            });
        }
    
        [Fact]
        public void FoldersAreAddedRenamedFoundEmptiedAndRemoved()
        {
            Run(() =>
            {
                var main = Start();
                var tree = Get<TreeView>(main, "treeViewFolders");
                var name = Get<TextBox>(main, "textBoxFolderName");
                AddFolder(main, "trip10"); AddFolder(main, "trip2"); AddFolder(main, "home");
                // Folders come in natural order, with trip2 before trip10, followed by a node with
                // empty text.
                Assert.Equal(new[] { "home", "trip2", "trip10", "" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));

                tree.SelectedNode = tree.Nodes[0]; WaitLoaded(main);
                name.Text = "trip2";
                // OK is queued for the message that the name is taken.
                Reply(DialogResult.OK);
                Click(main, "buttonFolderRename");
                // Renaming home to trip2, a name already in use, brings a message with this text.
                Assert.Contains("已經存在", Messages.Last());
                name.Text = "house";
                Click(main, "buttonFolderRename"); WaitLoaded(main);
                Assert.True(Directory.Exists(Path.Combine(Assets, "house")) && !Directory.Exists(Path.Combine(Assets, "home")));

                name.Text = "trip10";
                // An exact name selects that one folder without showing the panel of several
                // results.
                Click(main, "buttonFolderFind"); WaitLoaded(main);
                Assert.Equal("trip10", tree.SelectedNode.Text);
                Assert.False(Get<Panel>(main, "panelMultipleFolderFound").Visible);
                name.Text = "trip";
                // trip matches both trip2 and trip10, so the results panel opens with two entries.
                Click(main, "buttonFolderFind"); WaitLoaded(main);
                Assert.True(Get<Panel>(main, "panelMultipleFolderFound").Visible);
                Assert.Equal(2, Get<ListView>(main, "listViewListFolderSearchResult").Items.Count);

                string trip2 = Path.Combine(Assets, "trip2");
                Image(trip2, "a.png");
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "trip2"); WaitLoaded(main);
                Reply(DialogResult.Yes);
                // Emptying keeps the folder but deletes its files.
                Click(main, "tSButtonEmpty"); WaitLoaded(main);
                Assert.True(Directory.Exists(trip2));
                Assert.Empty(Directory.GetFiles(trip2));
                Reply(DialogResult.Yes);
                Click(main, "buttonFolderRemove");
                Assert.False(Directory.Exists(trip2));
                Assert.DoesNotContain("trip2", tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            });
        }

        [Fact]
        public void AddingAFolderWithAnUnsavedEditAsksToSaveOnce()
        {
            Run(() =>
            {
                var main = StartWithFiles(null, "a.png");
                Directory.CreateDirectory(Path.Combine(Assets, "f2"));
                Call(main, "LoadAssetFolders", Assets, "f1");
                WaitLoaded(main);
                Select(main, "a.png");
                Type(main, "title", "Sunset");
                // Cancel answers the save prompt that adding a folder brings up while a.png has an
                // unsaved edit.
                Reply(DialogResult.Cancel);
                AddFolder(main, "fresh");
                Assert.Single(Messages, m => m.Contains("是否儲存"));
                // The prompt came only once, and the edited file is still held in EditingFileList.
                Assert.Single(Get<System.Collections.IList>(main, "EditingFileList"));
            });
        }

        [Fact]
        public void TheStatusFiltersShowFilesByStateAndSelectAllSelectsEveryFile()
        {
            Run(() =>
            {
                var main = Start();
                string folder = Path.Combine(Assets, "f1");
                Image(folder, "new.png"); Image(folder, "saved.png"); Image(folder, "proved.png");
                var doc = new XMLService.AXMDocument();
                // StatusID 1 marks saved.png as saved and 10 marks proved.png as proved, while
                // new.png has no XML.
                doc.SetData("StatusID", "1"); doc.SaveFile(Path.Combine(folder, "saved.xml"));
                doc.SetData("StatusID", "10"); doc.SaveFile(Path.Combine(folder, "proved.xml"));
                Call(main, "LoadAssetFolders", Assets, "f1");
                WaitLoaded(main);
                WaitFor(() => Directory.GetFiles(Path.Combine(folder, "thumbs")).Length == 3);
                Click(main, "toolStripMenuItemOnlySaved"); WaitLoaded(main);
                Assert.Equal(new[] { "saved.png" }, Thumbs(main).Items.Cast<ListViewItem>().Select(i => i.Text));
                Click(main, "ToolStripMenuItemOnlyProved"); WaitLoaded(main);
                Assert.Equal(new[] { "proved.png" }, Thumbs(main).Items.Cast<ListViewItem>().Select(i => i.Text));
                Click(main, "toolStripButtonFilterFileNew"); WaitLoaded(main);
                // The new-file filter lists new.png and proved.png but not saved.png; the names
                // are sorted because their order is not fixed.
                Assert.Equal(new[] { "new.png", "proved.png" }, Thumbs(main).Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));
                Click(main, "ToolStripMenuItemShowAll"); WaitLoaded(main);
                Click(main, "toolStripButtonSelectAll");
                Pump(500);
                Assert.Equal(3, Thumbs(main).SelectedItems.Count);
                // The status label counts the three selected files.
                Assert.Equal("選取:3", Get<ToolStripStatusLabel>(main, "toolStripStatusLabelFileSelected").Text);
            });
        }
    }
}
