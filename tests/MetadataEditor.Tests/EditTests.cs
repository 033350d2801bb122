using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static MetadataEditor.Tests.App;

namespace MetadataEditor.Tests
{
    public class EditTests
    {
        [Fact]
        public void ATypedValueIsSavedIntoEverySelectedFileWithTheUserAndTheDictionaryId()
        {
            Run(() =>
            {
                var main = StartWithFiles(null, "a.png", "b.png", "c.png");
                // c.png stays unselected and must keep an empty title.
                Select(main, "a.png", "b.png");
                Type(main, "title", "Sunset");
                Type(main, "city", "Tainan");
                Click(main, "tSButtonSave");
                foreach (string name in new[] { "a", "b" })
                {
                    Assert.Equal("Sunset", Metadata(Xml(name), "title"));
                    // city_id takes the dictionary id of the chosen city: Tainan gives "TN".
                    Assert.Equal("TN", Metadata(Xml(name), "city_id"));
                    // StatusID 1 marks a saved file; a proved one gets 10.
                    Assert.Equal("1", Data(Xml(name), "StatusID"));
                    Assert.Equal("demo", Data(Xml(name), "Write_Metadata_Userid"));
                }
                Assert.Equal("", Metadata(Xml("c"), "title"));
                // State image 3 marks a saved file in the list; 4 marks a proved one.
                Assert.Equal(3, Thumbs(main).Items.Cast<ListViewItem>().First(i => i.Text == "a.png").StateImageIndex);
            });
        }

        [Fact]
        public void AnUnreadableMetadataFileIsReportedShownBlankAndNeverSavedOver()
        {
            Run(() =>
            {
                // owner has a default, yet an unreadable file must show it blank.
                var main = StartWithFiles(doc => AddItem(doc, "owner", "text=擁有者", "default=[USERNAME]"), "a.png", "b.png");
                File.WriteAllText(Xml("b"), "garbage");
                File.Delete(Path.Combine(Assets, "f1", "thumbs", "b.png.jpg"));
                Call(main, "RefreshFileListInFolder");
                WaitLoaded(main);
                Select(main, "b.png");
                // Selecting the file reports it exactly once, with its path at the end.
                Assert.Single(Messages, m => m.StartsWith("Metadata 檔案無法讀取!") && m.EndsWith("b.xml"));
                Assert.Equal("", Field(main, "owner").DataControl.Text);
                Type(main, "title", "Sunset");
                Click(main, "tSButtonSave");
                // Saving reports it again and leaves the file as it was.
                Assert.Equal(2, Messages.Count(m => m.StartsWith("Metadata 檔案無法讀取!")));
                Assert.Equal("garbage", File.ReadAllText(Xml("b")));
            });
        }

        [Fact]
        public void ProveRefusesAnEmptyRequisiteFieldAndOutOfRangeValuesThenMarksTheFileDone()
        {
            Run(() =>
            {
                var main = StartWithFiles(doc =>
                {
                    // score is refused above 5, at 3 and below 1; 4 passes.
                    AddItem(doc, "score", "text=分數", "invalid_greater=5", "invalid_equal=3", "invalid_lesser=1");
                    // On prove, checked_by is filled with the user id, "demo".
                    AddItem(doc, "checked_by", "text=檢查者", "auto_update=[USERID]");
                }, "a.png");
                Select(main, "a.png");
                // Each step gives title, score and the refusal expected; an empty title is refused
                // first.
                foreach (var step in new[] { new[] { "", "2", "必須輸入" }, new[] { "Sunset", "6", "不可大於" }, new[] { "Sunset", "3", "不可等於" }, new[] { "Sunset", "0", "不可小於" } })
                {
                    Type(main, "title", step[0]);
                    Type(main, "score", step[1]);
                    Click(main, "tSButtonProve");
                    Assert.Contains(step[2], Messages.Last());
                    // A refused prove leaves the file below proved.
                    Assert.NotEqual("10", Data(Xml("a"), "StatusID"));
                }
                Type(main, "score", "4");
                Click(main, "tSButtonProve");
                Assert.Equal("10", Data(Xml("a"), "StatusID"));
                Assert.Equal("demo", Metadata(Xml("a"), "checked_by"));
                Assert.Equal(4, Thumbs(main).Items[0].StateImageIndex);
            });
        }

        /// <summary>
        /// end is compared with start, 2024/01/01: E equal, L later, LE not earlier, S earlier, SE
        /// not later.
        /// </summary>
        [Theory]
        [InlineData("E", "2024/01/01", "2024/01/02", "必須等於")]
        [InlineData("L", "2024/01/02", "2024/01/01", "必須大於")]
        [InlineData("LE", "2024/01/01", "2023/12/31", "必須大於等於")]
        [InlineData("S", "2023/12/31", "2024/01/01", "必須小於")]
        [InlineData("SE", "2024/01/01", "2024/01/02", "必須小於等於")]
        public void ProveComparesAFieldWithAnother(string compare, string passing, string failing, string refusal)
        {
            Run(() =>
            {
                var main = StartWithFiles(doc =>
                {
                    AddItem(doc, "start", "text=開始");
                    AddItem(doc, "end", "text=結束", "field=start", "compare=" + compare);
                }, "a.png");
                Select(main, "a.png");
                Type(main, "title", "Sunset");
                Type(main, "start", "2024/01/01");
                Type(main, "end", failing);
                Click(main, "tSButtonProve");
                // The rule word is the message text from "必須" up to the first space or '['.
                Assert.Equal(refusal, Messages.Last().Substring(Messages.Last().IndexOf("必須")).Split(' ', '[')[0]);
                Assert.NotEqual("10", Data(Xml("a"), "StatusID"));
                Type(main, "end", passing);
                Click(main, "tSButtonProve");
                Assert.Equal("10", Data(Xml("a"), "StatusID"));
            });
        }

        [Fact]
        public void ALinkedFieldTakesItsMatchOrMismatchValue()
        {
            Run(() =>
            {
                var main = StartWithFiles(doc =>
                {
                    doc.SelectSingleNode("//item[@id='city']").AppendChild(doc.CreateElement("properties"));
                    // properties[last()] picks the element just appended, not city's earlier
                    // properties.
                    var parameter = (System.Xml.XmlElement)doc.SelectSingleNode("//item[@id='city']/properties[last()]");
                    parameter.SetAttribute("id", "parameter");
                    // The value before '|' goes to region for Tainan, the one after for Tokyo.
                    parameter.InnerText = "region=South|Elsewhere";
                    AddItem(doc, "region", "text=地區");
                }, "a.png");
                Select(main, "a.png");
                Type(main, "city", "Tainan");
                Assert.Equal("South", Field(main, "region").DataControl.Text);
                Type(main, "city", "Tokyo");
                Assert.Equal("Elsewhere", Field(main, "region").DataControl.Text);
            });
        }

        [Fact]
        public void TheDictionaryPanelFiltersAndItsHotkeysPickClearAndPutTheDefault()
        {
            Run(() =>
            {
                var main = StartWithFiles(doc =>
                {
                    // cities takes several dictionary values, joined by ','.
                    AddItem(doc, "cities", "text=城市", "dictionary_name=city", "multi_value=*", "user_keyin=false");
                    AddItem(doc, "owner", "text=擁有者", "default=[USERNAME]");
                }, "a.png");
                Select(main, "a.png");
                var dictionary = Get<ListView>(main, "listViewDictionary");
                // Entering a dictionary field with empty text opens the dictionary panel.
                Type(main, "city", "");
                Assert.True(Get<Panel>(main, "panelDictionary").Visible);
                var filter = Get<ToolStripTextBox>(main, "toolStripTextBoxDictFilter");
                Assert.True(filter.Width > 100, "filter box " + filter.Width + " px");
                filter.Text = "pei";
                // Enter in the filter box applies it; "pei" leaves only Taipei.
                Call(main, "toolStripTextBoxDictFilter_KeyUp", filter, new KeyEventArgs(Keys.Enter));
                Assert.Equal(new[] { "Taipei" }, dictionary.Items.Cast<ListViewItem>().Select(i => i.Text));
                // The filter button clears it, showing all 3 entries again.
                Click(main, "toolStripButtonDictFilter");
                Assert.Equal(3, dictionary.Items.Count);
                // Ctrl+digit picks the entry with that number in view: 1 Taichung, 2 Tainan, 3
                // Taipei.
                Key(main, "city", Keys.Control | Keys.D2);
                Assert.Equal("Tainan", Field(main, "city").DataControl.Text);

                Type(main, "cities", "");
                // In a multi-value field each pick is added to the value.
                Key(main, "cities", Keys.Control | Keys.D1);
                Key(main, "cities", Keys.Control | Keys.D3);
                Assert.Equal("Taichung,Taipei", Field(main, "cities").DataControl.Text);
                // Each Ctrl+D drops one value, Taichung first.
                Key(main, "cities", Keys.Control | Keys.D);
                Assert.Equal("Taipei", Field(main, "cities").DataControl.Text);
                Key(main, "cities", Keys.Control | Keys.D);
                Assert.Equal("", Field(main, "cities").DataControl.Text);

                Type(main, "owner", "");
                // Ctrl+S puts the default: [USERNAME] gives "Demo User" for the demo login.
                Key(main, "owner", Keys.Control | Keys.S);
                Assert.Equal("Demo User", Field(main, "owner").DataControl.Text);
            });
        }

        [Fact]
        public void ADigitHotkeyWithNoNumberedEntryInViewPicksNothing()
        {
            // dictionary.xml beside the program is shared, so finally puts it back even when Run
            // throws.
            string dictionary = Path.Combine(Dir, "dictionary.xml");
            string original = File.ReadAllText(dictionary);
            try
            {
                // 40 extra entries make the list long enough to scroll.
                File.WriteAllText(dictionary, original.Replace("</dictionary>", "<field dictionary_name=\"many\">"
                    + string.Concat(Enumerable.Range(1, 40).Select(n => "<item id=\"" + n + "\">Place " + n + "</item>")) + "</field></dictionary>"));
                Run(() =>
                {
                    var main = StartWithFiles(doc => AddItem(doc, "place", "text=地方", "dictionary_name=many"), "a.png");
                    Select(main, "a.png");
                    Type(main, "place", "");
                    var list = Get<ListView>(main, "listViewDictionary");
                    Key(main, "place", Keys.Down);
                    // The value after Down is kept to show that Ctrl+5 changes nothing.
                    string picked = Field(main, "place").DataControl.Text;
                    list.Items[39].EnsureVisible();
                    Pump(100);
                    // With the top item past 10, no numbered entry is in view.
                    Assert.True(list.TopItem.Index > 10, "top item " + list.TopItem.Index);
                    Key(main, "place", Keys.Control | Keys.D5);
                    Assert.Equal(picked, Field(main, "place").DataControl.Text);
                });
            }
            finally
            {
                File.WriteAllText(dictionary, original);
            }
        }

        [Fact]
        public void TypeAheadSelectsTheEntryThatStartsWithTheTypedText()
        {
            Run(() =>
            {
                var main = StartWithFiles(null, "a.png");
                Select(main, "a.png");
                Type(main, "city", "Taip");
                // Typing part of a name selects the entry that starts with it.
                Assert.Equal("Taipei", Get<ListView>(main, "listViewDictionary").SelectedItems[0].Text);
            });
        }

        [Fact]
        public void ADateIsSavedReloadedAndABlankDateSavesBlank()
        {
            Run(() =>
            {
                var main = StartWithFiles(null, "a.png", "b.png");
                Select(main, "a.png");
                // A new file shows a blank date, not today's.
                Assert.Equal("", Field(main, "publish_date").DataControl.Text);
                Type(main, "publish_date", "2024/05/06");
                Click(main, "tSButtonSave");
                Assert.Equal("2024/05/06", Metadata(Xml("a"), "publish_date"));
                Select(main, "b.png");
                Type(main, "title", "x");
                Click(main, "tSButtonSave");
                // b's blank date is saved blank, not a date carried over from a.
                Assert.Equal("", Metadata(Xml("b"), "publish_date"));
                Select(main, "a.png");
                Assert.Equal("2024/05/06", Field(main, "publish_date").DataControl.Text);
                // Reloading sets Value as well as Text.
                Assert.Equal(new DateTime(2024, 5, 6), ((DateTimePicker)Field(main, "publish_date").DataControl).Value);
            });
        }

        [Fact]
        public void ADateOnATabNeverOpenedIsKeptWhenTheFileIsSaved()
        {
            Run(() =>
            {
                var main = StartWithFiles(null, "a.png");
                var doc = new XMLService.AXMDocument();
                doc.OpenFile(Xml("a"));
                // The date is written straight into the file; StatusID 1 marks it as saved.
                doc.SetItem("metadata", "shoot_date", "2024/03/04");
                doc.SetData("StatusID", "1");
                doc.SaveFile(Xml("a"));
                Select(main, "a.png");
                Type(main, "title", "x");
                Click(main, "tSButtonSave");
                // shoot_date's field is on a tab the test never shows, yet saving keeps it.
                Assert.Equal("2024/03/04", Metadata(Xml("a"), "shoot_date"));
            });
        }

        [Fact]
        public void AFileWithNoExtensionKeepsItsOwnMetadataAfterARefresh()
        {
            Run(() =>
            {
                var main = StartWithFiles(null, "a.png");
                string source = Source;
                File.WriteAllText(Path.Combine(source, "README"), "notes");
                AddFiles(main, Path.Combine(source, "README"));
                // A file without extension gets the thumbnail "README.jpg".
                WaitFor(() => File.Exists(Path.Combine(Assets, "f1", "thumbs", "README.jpg")));
                Call(main, "RefreshFileListInFolder");
                WaitLoaded(main);
                Select(main, "README");
                Type(main, "title", "Notes");
                Click(main, "tSButtonSave");
                Assert.Equal("Notes", Metadata(Xml("README"), "title"));
                // Nor is any xml written under the name cut by one letter.
                Assert.False(File.Exists(Xml("READM")));
            });
        }
    }
}
