/*
 * Tests the libraries under the editor directly, without the UI: the image plug-in loaded from the
 * Plugins folder, its thumbnail sizing, the AXMDocument metadata file, ConfigData, the Dictionary
 * and NumericComparer. Temp puts each file in its own new folder under the temp path, so no two
 * tests share files. The thumbnail test draws a two-colour image and checks both halves of every
 * output, so a result that is mirrored, shifted or wrongly scaled fails.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using dalverex.dams.asset;
using dalverex.dams.plugins;
using XMLService;
using Xunit;

namespace MetadataEditor.Tests
{
    public class LibraryTests
    {
        static string Temp(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "MetadataEditorTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        /// <summary>
        /// The two fill colours differ in every channel by far more than the 40 that AssertHalves
        /// allows: 170, 80 and 160.
        /// </summary>
        static readonly Color Left = Color.FromArgb(200, 40, 40), Right = Color.FromArgb(30, 120, 200);

        /// <summary>
        /// Opens through the plug-in a 100x60 image, its left half one colour and its right half
        /// another; a .jpg is stamped 200 x 100 dpi in its JFIF header.
        /// </summary>
        static IPlugin OpenTwoColourImage(string name)
        {
            string file = Temp(name);
            using (var bmp = new Bitmap(100, 60))
            {
                using (var g = Graphics.FromImage(bmp))
                {
                    g.Clear(Left);
                    // The right half starts at x = 50, so a 100-pixel width splits evenly.
                    g.FillRectangle(new SolidBrush(Right), 50, 0, 50, 60);
                }
                bmp.Save(file, name.EndsWith(".jpg") ? ImageFormat.Jpeg : ImageFormat.Png);
            }
            if (name.EndsWith(".jpg"))
            {
                byte[] jpeg = File.ReadAllBytes(file);
                // In the JFIF header, byte 13 is the density unit, 1 for dots per inch. Bytes
                // 14-15 and 16-17 are the big-endian X and Y densities, here 200 and 100.
                jpeg[13] = 1; jpeg[14] = 0; jpeg[15] = 200; jpeg[16] = 0; jpeg[17] = 100;
                File.WriteAllBytes(file, jpeg);
            }
            // Filter ID 1 is asked of the plug-ins found in the Plugins folder beside the tests.
            IPlugin plugin = new PluginCollection(Path.Combine(App.Dir, "Plugins")).GetByFilterID(1);
            Assert.True(plugin.OpenFile(file));
            return plugin;
        }

        /// <summary>The left half keeps the left colour and the right half the right one.</summary>
        static void AssertHalves(string jpeg, int width, int height)
        {
            using (var bmp = new Bitmap(jpeg))
            {
                Assert.Equal(new Size(width, height), bmp.Size);
                // Pixels near the middle, where JPEG blurs the edge, are skipped when their centre
                // lies less than margin from width/2. For width 40, margin is 5 and columns 15 to
                // 24 are skipped.
                int margin = Math.Max(2, width / 8);
                for (int y = 0; y < height; y++)
                    for (int x = 0; x < width; x++)
                    {
                        if (Math.Abs(2 * x + 1 - width) < 2 * margin) continue;
                        Color c = bmp.GetPixel(x, y), e = 2 * x < width ? Left : Right;
                        // Each channel may be off by less than 40, which leaves room for JPEG
                        // loss.
                        Assert.True(Math.Abs(c.R - e.R) < 40 && Math.Abs(c.G - e.G) < 40 && Math.Abs(c.B - e.B) < 40, x + "," + y + ": " + c);
                    }
            }
        }

        [Fact]
        public void ThePluginIsLoadedFromPluginsAndReportsTheImage()
        {
            IPlugin plugin = OpenTwoColourImage("two.png");
            Assert.Equal("MS Filter", plugin.FilterName);
            Assert.Equal("W3C Portable Network Graphics (PNG) image format", plugin.FileFormat);
            Assert.Equal("*.png", plugin.Extension);
            Assert.Contains("*.ico", plugin.SupportedExtensions);
            Assert.Equal("PNG", plugin.MacFileType);
            Assert.Equal(new Size(100, 60), plugin.PixelSize);
            Assert.Equal(96, plugin.X_Resolution);
            // 100 pixels at 96 dpi give a width of 100/96, about 1.042, checked to three decimals.
            Assert.Equal(100f / 96, plugin.ImageSize.Width, 3);
            Assert.True(plugin.IsRasterImage);
            Assert.Equal(32, plugin.ColorDepth);
            plugin.CloseFile();
        }

        [Fact]
        public void ThumbnailsShrinkEnlargeAndDoBothByTheDpiRatioKeepingEachHalfInPlace()
        {
            IPlugin plugin = OpenTwoColourImage("two.jpg");
            string small = Temp("small.jpg"), large = Temp("large.jpg"), mixed = Temp("mixed.jpg");
            // Within a 40x40 box the 100x60 image keeps its shape at 40x24, and a 250x250 box
            // gives 250x150.
            Assert.True(plugin.GenerateThumbFile(small, 40, 40));
            Assert.True(plugin.GenerateThumbFile(large, 250, 250));
            // 200 x 100 dpi at 150 dpi: the width shrinks and the height grows.
            Assert.True(plugin.GenerateThumbFile(mixed, 150));
            plugin.CloseFile();
            AssertHalves(small, 40, 24);
            AssertHalves(large, 250, 150);
            // At 150 dpi the width goes 100 × 150/200 = 75 and the height 60 × 150/100 = 90.
            AssertHalves(mixed, 75, 90);
        }

        [Fact]
        public void TheMetadataDocumentKeepsItemsAndAssetData()
        {
            var doc = new AXMDocument();
            doc.SetItem("metadata", "title", "Sunset");
            doc.SetItem("attachment", "a.txt", "g1.txt");
            doc.SetItem("attachment", "b.txt", "g2.txt");
            // Renaming keeps the value g1.txt under the new name c.txt.
            doc.RenameItem("attachment", "a.txt", "c.txt");
            // RemoveItem hands back the value it removed.
            Assert.Equal("g2.txt", doc.RemoveItem("attachment", "b.txt"));
            doc.SetData("StatusID", "10");
            string file = Temp("a.xml");
            Assert.True(doc.SaveFile(file));
            var loaded = new AXMDocument();
            Assert.True(loaded.OpenFile(file));
            Assert.Equal("Sunset", loaded.GetItem("metadata", "title"));
            Assert.Equal(new[] { "c.txt" }, loaded.GetItemList("attachment"));
            Assert.Equal("g1.txt", loaded.GetItem("attachment", "c.txt"));
            // A missing item reads as an empty string rather than null.
            Assert.Equal("", loaded.GetItem("metadata", "missing"));
            Assert.Equal("10", loaded.GetData("StatusID"));
            // Opening a file that does not exist returns false.
            Assert.False(loaded.OpenFile(Temp("none.xml")));
        }

        [Fact]
        public void ConfigDataLoadsSavesAndSplitsTheUploadLocation()
        {
            string file = Temp("config.xml");
            File.Copy(Path.Combine(App.Dir, "shipped", "config.xml"), file);
            var config = new ConfigData();
            config.Load(file);
            Assert.Equal("127.0.0.1:2121", config.ftp_server);
            Assert.Equal("Upload", config.ftp_path);
            Assert.Equal(new[] { "基本資料", "日期與附件" }, config.MetadataContainerList.Select(c => c.Name));
            Assert.True(config.MetadataContainerList[0].MetadataItems[0].requisite);
            Assert.Equal(new[] { "attachment" }, config.AttachFileItemList);
            // Setting upload_location and saving changes what the reloaded server and path become.
            config.upload_location = "ftp://example.test/a/b";
            config.meta_dictionary_width = 250;
            config.Save(file);
            var saved = new ConfigData();
            saved.Load(file);
            Assert.Equal("ftp://example.test/a/b", saved.upload_location);
            Assert.Equal(250, saved.meta_dictionary_width);
            // example.test goes to ftp_server and a/b to ftp_path.
            Assert.Equal("example.test", saved.ftp_server);
            Assert.Equal("a/b", saved.ftp_path);
            // A bare path with no scheme or host is taken whole as ftp_path.
            saved.ParseFTPServerPath("Upload");
            Assert.Equal("Upload", saved.ftp_path);
        }

        [Fact]
        public void DictionaryLookUpsIgnoreCaseAndNeverGiveNull()
        {
            var dictionary = new Dictionary();
            dictionary.Load(Path.Combine(App.Dir, "dictionary.xml"));
            // An upper-case key still finds the entry.
            DictionaryItem city = dictionary.item("CITY");
            Assert.Equal(new[] { "Taichung", "Tainan", "Taipei" }, city.DataItem);
            // DataID is checked at the same index as Tainan in DataItem.
            Assert.Equal("TN", city.DataID[1]);
            // An unknown name or index gives an empty item with Count 0, not null.
            Assert.Equal(0, dictionary.item("none").Count);
            Assert.Equal(0, dictionary.item(5).Count);
        }

        [Fact]
        public void NaturalOrderComparesNumbersByValueAndIgnoresCase()
        {
            string[] names = { "a10.jpg", "B2.jpg", "a2.jpg", "a02b.jpg", "b1.jpg" };
            Array.Sort(names, new NumericComparer());
            // a2 and a02b hold the same number, 2, so the text after it decides; a10 follows since
            // 10 > 2, and b1 comes before B2 because case is ignored.
            Assert.Equal(new[] { "a2.jpg", "a02b.jpg", "a10.jpg", "b1.jpg", "B2.jpg" }, names);
        }
    }
}
