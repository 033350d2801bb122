/*
 * Checks the upload path end to end. A file must be proved before the upload button queues it, and
 * the queued file and its metadata then leave the assets folder for the local Upload folder. From
 * there they reach the FTP root, with attachments in an attach_file subfolder. Stopping is
 * expected to put the file and its metadata back. A file whose folder is gone stays in Upload
 * until CancelAllUploadtask runs again after the folder returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static MetadataEditor.Tests.App;

namespace MetadataEditor.Tests
{
    /// <summary>
    /// Uploads go to the FTP server that tests/run.sh starts on 127.0.0.1:2121, sharing FTP_ROOT.
    /// </summary>
    public class UploadTests
    {
        /// <summary>
        /// Local staging folder under the program directory; most tests expect it empty after a
        /// stop or cancel, and the first test allows only SourceFileInfo.txt files in it.
        /// </summary>
        static string Upload = Path.Combine(Dir, "Upload");

        static void Prove(FormMain main, string name)
        {
            Select(main, name);
            Type(main, "title", "Sunset");
            Click(main, "tSButtonProve");
            // The upload button refuses unproved selections, so callers rely on this check that
            // proving changed the thumbnail's state image.
            Assert.Equal(4, Thumbs(main).SelectedItems[0].StateImageIndex);
        }

        /// <summary>Starts on a server that isn't there and queues a.png, proved, for upload.</summary>
        static FormUploadStatus QueueWithNoServer()
        {
            var main = StartWithFiles(doc => doc.SelectSingleNode("//upload_info/location").InnerText = "ftp://127.0.0.1:2199/Upload", "a.png");
            Prove(main, "a.png");
            // Reply is set before the click so the question asked by the upload button gets Yes.
            Reply(DialogResult.Yes);
            Click(main, "tSButtonUpload");
            // The file leaving its assets folder shows it has been queued; with nothing on port
            // 2199 it then stays in the queue.
            WaitFor(() => !File.Exists(Path.Combine(Assets, "f1", "a.png")));
            return Get<FormUploadStatus>(main, "formUploadStatus");
        }

        [Fact]
        public void AProvedFileAndItsAttachmentAreUploadedToTheServer()
        {
            Run(() =>
            {
                string server = Path.Combine(Environment.GetEnvironmentVariable("FTP_ROOT"), "Upload");
                var before = Directory.GetFiles(server).Length;
                var main = StartWithFiles(null, "a.png", "b.png");
                Select(main, "a.png");
                Type(main, "title", "Sunset");
                string stored = AttachmentTests.Attach(main, "notes.txt");
                Click(main, "tSButtonProve");
                Reply(DialogResult.Yes);
                Click(main, "tSButtonUpload");
                // Waits for two new top-level files, the image and its XML, and for the local
                // folder to hold only SourceFileInfo.txt files; the attachment sits in
                // attach_file, which a top-level GetFiles does not count.
                WaitFor(() => Directory.GetFiles(server).Length == before + 2 && Directory.GetFiles(Upload).All(f => f.EndsWith("SourceFileInfo.txt")), 60);
                // The server folder keeps files from earlier runs and the uploaded name need not
                // be a.png, so the newest image is taken.
                string uploaded = Directory.GetFiles(server, "*.png").OrderBy(File.GetLastWriteTime).Last();
                Assert.Equal("Sunset", Metadata(Path.ChangeExtension(uploaded, ".xml"), "title"));
                Assert.True(File.Exists(Path.Combine(server, "attach_file", Path.GetFileName(stored))));
                Assert.False(File.Exists(Path.Combine(Assets, "f1", "a.png")) || File.Exists(Xml("a")) || File.Exists(stored));
                WaitLoaded(main);
                Assert.Equal(new[] { "b.png" }, Thumbs(main).Items.Cast<ListViewItem>().Select(i => i.Text));
            });
        }

        [Fact]
        public void AQueuedFileWithoutItsMetadataLeavesTheQueueSoTheNextIsUploaded()
        {
            Run(() =>
            {
                string server = Path.Combine(Environment.GetEnvironmentVariable("FTP_ROOT"), "Upload");
                var before = Directory.GetFiles(server).Length;
                var main = StartWithFiles(null, "a.png");
                var status = Get<FormUploadStatus>(main, "formUploadStatus");
                // loose.png is queued directly with no metadata beside it, ahead of a.png; a.png
                // must still arrive, so the broken task has to leave the queue rather than block
                // it.
                Image(Source, "loose.png");
                status.AppendUploadTask(Upload, Source, "loose", "loose.png", true, "", new List<AttachFileInfo>());
                Prove(main, "a.png");
                Reply(DialogResult.Yes);
                Click(main, "tSButtonUpload");
                WaitFor(() => Directory.GetFiles(server).Length == before + 2 && status.UploadTaskList.Count == 0, 60);
                status.CancelAllUploadtask(Upload);
                // The loose image must still be in its source folder afterwards, and nothing may
                // remain in Upload.
                Assert.True(File.Exists(Path.Combine(Source, "loose.png")));
                Assert.Empty(Directory.GetFiles(Upload));
            });
        }

        [Fact]
        public void StoppingPutsAQueuedFileBackInItsFolder()
        {
            Run(() =>
            {
                var status = QueueWithNoServer();
                Assert.Single(status.UploadTaskList);
                Get<Button>(status, "buttonCancel").PerformClick();
                Assert.True(File.Exists(Path.Combine(Assets, "f1", "a.png")));
                Assert.Equal("Sunset", Metadata(Xml("a"), "title"));
                Assert.Empty(status.UploadTaskList);
                Assert.Empty(Directory.GetFiles(Upload));
            });
        }

        [Fact]
        public void StoppingASendingUploadWaitsForItsPartOnTheServerToBeRemoved()
        {
            Run(() =>
            {
                string temp = Path.Combine(Environment.GetEnvironmentVariable("FTP_ROOT"), "Upload", "MetadataEditor_Upload_Temp");
                var main = StartWithFiles(null, "a.png");
                // Growing the image to 50,000,000 bytes keeps it sending long enough for the
                // cancel click to land while the progress bar is above zero.
                using (var file = new FileStream(Path.Combine(Assets, "f1", "a.png"), FileMode.Append)) file.SetLength(50000000);
                Prove(main, "a.png");
                Reply(DialogResult.Yes);
                Click(main, "tSButtonUpload");
                var status = Get<FormUploadStatus>(main, "formUploadStatus");
                WaitFor(() => Get<ProgressBar>(status, "progressBarUpload").Value > 0, 60);
                Get<Button>(status, "buttonCancel").PerformClick();
                // Checked straight after the click, so the cancel must not return before the
                // partial file in the server's temp folder is gone.
                Assert.Empty(Directory.GetFiles(temp));
                Assert.Equal(50000000, new FileInfo(Path.Combine(Assets, "f1", "a.png")).Length);
                Assert.Empty(Directory.GetFiles(Upload));
            });
        }

        [Fact]
        public void AFileThatCannotBePutBackStaysInUploadUntilItsFolderReturns()
        {
            Run(() =>
            {
                var status = QueueWithNoServer();
                // Moving f1 away leaves the stopped file nowhere to go back to, so it stays in
                // Upload until f1 returns and CancelAllUploadtask is called again.
                Directory.Move(Path.Combine(Assets, "f1"), Path.Combine(Assets, "away"));
                Get<Button>(status, "buttonCancel").PerformClick();
                Assert.Contains(Directory.GetFiles(Upload), f => f.EndsWith(".png"));
                Directory.Move(Path.Combine(Assets, "away"), Path.Combine(Assets, "f1"));
                status.CancelAllUploadtask(Upload);
                Assert.Equal("Sunset", Metadata(Xml("a"), "title"));
                Assert.True(File.Exists(Path.Combine(Assets, "f1", "a.png")));
                Assert.Empty(Directory.GetFiles(Upload));
            });
        }

        [Fact]
        public void AnUnprovedSelectionIsRefusedAndNothingIsUploaded()
        {
            Run(() =>
            {
                var main = StartWithFiles(null, "a.png", "b.png");
                Prove(main, "a.png");
                Select(main, "a.png", "b.png");
                Click(main, "tSButtonUpload");
                // With one proved and one unproved file selected, the whole upload is refused with
                // a message, and nothing is queued or moved.
                Assert.Equal("部分選取檔案未標示為已完成無法上傳!", Messages.Last());
                Assert.True(File.Exists(Path.Combine(Assets, "f1", "a.png")) && File.Exists(Path.Combine(Assets, "f1", "b.png")));
                Assert.Empty(Get<FormUploadStatus>(main, "formUploadStatus").UploadTaskList);
            });
        }
    }
}
