/*
 * Drives attachment handling through FormMain's controls with the App harness. A text file is
 * written to the Source folder, picked through a queued file-dialog answer and added to the
 * attachment field. The tests then check the stored copy under attach_file, the list and the saved
 * metadata, the message for a type nothing opens, and the cleanup when a file is removed. Each
 * test runs inside Run on a fresh assets folder.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static MetadataEditor.Tests.App;

namespace MetadataEditor.Tests
{
    public class AttachmentTests
    {
        /// <summary>Adds a text file to the attachment field of the selected file.</summary>
        public static string Attach(FormMain main, string name)
        {
            string source = Source;
            File.WriteAllText(Path.Combine(source, name), "attached");
            // Typing the field's current text back changes nothing, but it runs
            // MetadataControl_Enter on the attachment field before the Add button is clicked.
            Type(main, "attachment", Field(main, "attachment").DataControl.Text);
            // The dialog answer is queued before the click, because the click blocks in the modal
            // dialog until the harness timer answers it.
            PickFiles(Get<OpenFileDialog>(main, "openFileDialogAdd"), Path.Combine(source, name));
            Click(main, "ButtonAttachAdd");
            // The copy is stored under the GUID name of the newest entry, not under the name it
            // was added with.
            return Path.Combine(Assets, "f1", "attach_file", Field(main, "attachment").AttachedFileList.Last().GUIDFileName);
        }

        [Fact]
        public void AnAttachmentIsAddedUnderItsOwnNameAndRenamedInTheMetadata()
        {
            Run(() =>
            {
                var main = StartWithFiles(null, "a.png");
                Select(main, "a.png");
                Type(main, "title", "x");
                string stored = Attach(main, "notes.txt");
                Assert.True(File.Exists(stored));
                var list = Get<ListView>(main, "listViewAttachFileList");
                Assert.Equal("notes.txt", list.Items[0].Text);
                // The field's own text shows the count of attachments rather than a file name.
                Assert.Equal("共1筆", Field(main, "attachment").DataControl.Text);
                list.Items[0].Selected = true;
                Answer<FormRenameAttach>(f =>
                {
                    // The rename dialog offers the name without its extension, and the extension
                    // is kept, so report becomes report.txt.
                    Assert.Equal("notes", f.NewFileName);
                    f.NewFileName = "report";
                    Get<Button>(f, "buttonOK").PerformClick();
                });
                Click(main, "ButtonAttachRename");
                Click(main, "tSButtonSave");
                var doc = new XMLService.AXMDocument();
                doc.OpenFile(Xml("a"));
                Assert.Equal(new[] { "report.txt" }, doc.GetItemList("attachment"));
                // Only the metadata name changes: the entry still points at the same stored file,
                // which stays on disk.
                Assert.Equal(Path.GetFileName(stored), doc.GetItem("attachment", "report.txt"));
                Assert.True(File.Exists(stored));
            });
        }

        [Fact]
        public void OpeningAnAttachmentThatNothingOpensSaysSo()
        {
            Run(() =>
            {
                var main = StartWithFiles(null, "a.png");
                Select(main, "a.png");
                Attach(main, "notes.zzz");
                Get<ListView>(main, "listViewAttachFileList").Items[0].Selected = true;
                Click(main, "ButtonAttachOpen");
                // No Reply is queued, so the harness answers the message box with OK and records
                // its text in Messages.
                Assert.Equal(".zzz 檔案類型\n未設定檔案關連,無法開啟", Messages.Last());
            });
        }

        [Fact]
        public void RemovingAFileDeletesItsImageMetadataThumbnailAndAttachments()
        {
            Run(() =>
            {
                var main = StartWithFiles(null, "a.png", "b.png");
                Select(main, "a.png");
                Type(main, "title", "x");
                string stored = Attach(main, "notes.txt");
                Click(main, "tSButtonSave");
                // Yes answers the confirmation that the removal asks for.
                Reply(DialogResult.Yes);
                Click(main, "tSButtonRemove");
                WaitLoaded(main);
                Assert.False(File.Exists(stored));
                Assert.False(File.Exists(Xml("a")) || File.Exists(Path.Combine(Assets, "f1", "a.png")) || File.Exists(Path.Combine(Assets, "f1", "thumbs", "a.png.jpg")));
                Assert.Equal(new[] { "b.png" }, Thumbs(main).Items.Cast<ListViewItem>().Select(i => i.Text));
            });
        }
    }
}
