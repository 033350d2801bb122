/*
 * Starts the editor in several configurations and checks what start-up, login, settings and
 * closing leave behind. It covers fields built from the config XML into tab pages, a refused
 * login, the encrypted certification file and the dictionary refreshed from a local web server. It
 * also checks settings written to config.xml and handed to the upload window, and panel widths
 * saved on close and read back by a new window. Tests that build forms run inside Run; the
 * certification test calls its class directly.
 */
using System;
using System.Xml;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static MetadataEditor.Tests.App;

namespace MetadataEditor.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheDemoUserLogsInAndTheFieldsAreLaidOutInTabs()
        {
            Run(() =>
            {
                // The extra item's attribute value is a semicolon-separated list of settings; the
                // asserts below expect font.size=20 to give a 20-point font and MaxLength=5 a
                // five-character limit on the text box.
                var main = Start(doc => AddItem(doc, "code", "text=代碼", "attribute=font.size=20;MaxLength=5"));
                Assert.Equal("demo", Get<string>(main, "UserID"));
                Assert.Equal("Demo User", Get<string>(main, "UserName"));
                var tabs = Get<TabControl>(main, "tabControlMetadataControls");
                Assert.Equal(new[] { "基本資料", "日期與附件" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                Assert.IsType<TAS_Services.TAS_DateTimePicker>(Field(main, "publish_date").DataControl);
                Assert.IsType<AttachFileList>(Field(main, "attachment").DataControl);
                var code = (TextBox)Field(main, "code").DataControl;
                Assert.Equal(new[] { 20f, 5f }, new[] { code.Font.Size, code.MaxLength });
                // The Upload folder under the program directory is expected to exist right after
                // start, before any upload.
                Assert.True(Directory.Exists(Path.Combine(Dir, "Upload")));
            });
        }
    

        [Fact]
        public void AWrongPasswordIsRefusedAndTheDialogStaysUntilCancel()
        {
            Run(() =>
            {
                FormLogin login = null;
                // The handler is registered before FormMain is built because the login dialog runs
                // during its constructor; it clicks OK with a bad password, checks the dialog is
                // still open, then cancels.
                Answer<FormLogin>(f =>
                {
                    login = f;
                    Get<TextBox>(f, "textBoxUserID").Text = "demo";
                    Get<TextBox>(f, "textBoxPassword").Text = "wrong";
                    Get<Button>(f, "buttonOK").PerformClick();
                    Assert.True(f.Visible);
                    Get<Button>(f, "buttonCancel").PerformClick();
                });
                var main = new FormMain();
                // Exactly one message is expected: the failed OK shows its refusal once and the
                // cancel adds none.
                Assert.Equal(new[] { "使用者帳號或密碼錯誤!" }, Messages);
                Assert.False(login.UserVerified);
                Assert.False(Get<bool>(main, "UserVerified"));
            });
        }

        [Fact]
        public void ACertificationRoundTripsThroughEncryptSaveLoadDecrypt()
        {
            string file = Path.GetTempFileName();
            var cert = new UserCertification { userid = "u1", username = "用戶", password = "", expiredate = "2030/01/01" };
            cert.Encrypt().Save(file);
            // The saved file must not hold the user name as plain text, and after loading, an
            // empty password must come back as an empty string.
            Assert.DoesNotContain("用戶", File.ReadAllText(file));
            var loaded = new UserCertification().Load(file).Decrypt();
            Assert.Equal(new[] { "u1", "用戶", "", "2030/01/01" }, new[] { loaded.userid, loaded.username, loaded.password, loaded.expiredate });
        }

        [Fact]
        public void TheDictionaryIsUpdatedFromTheWebAtStartAndKeptWhenTheServerIsDown()
        {
            string dictionary = Path.Combine(Dir, "dictionary.xml");
            string original = File.ReadAllText(dictionary);
            try
            {
                // The web server's copy differs from the local one only by Keelung in place of
                // Taipei, so finding Keelung locally proves the download replaced the file.
                File.WriteAllText(Path.Combine(Environment.GetEnvironmentVariable("HTTP_ROOT"), "dictionary.xml"), original.Replace("Taipei", "Keelung"));
                Run(() =>
                {
                    Start(doc => doc.SelectSingleNode("//dictionary_update_location").InnerText = "http://127.0.0.1:8765/dictionary.xml");
                    Assert.Contains("Keelung", File.ReadAllText(dictionary));
                });
                // Restores the local file between runs so the second run can show that nothing
                // changes when the address on port 8799 does not answer.
                File.WriteAllText(dictionary, original);
                Run(() =>
                {
                    Start(doc => doc.SelectSingleNode("//dictionary_update_location").InnerText = "http://127.0.0.1:8799/dictionary.xml");
                    Assert.Equal(original, File.ReadAllText(dictionary));
                });
            }
            finally
            {
                // Puts the dictionary back even when an assert fails, so the Keelung copy is not
                // left behind.
                File.WriteAllText(dictionary, original);
            }
        }

        [Fact]
        public void SettingsAreSavedIntoConfigAndReachTheUploadWindow()
        {
            Run(() =>
            {
                var main = Start();
                // A different assets path lets the saved value be told apart from the starting
                // one.
                string assets = Assets + "-moved";
                Answer<FormConfig>(f =>
                {
                    Get<TextBox>(f, "textBoxasset_folder").Text = assets;
                    Get<TextBox>(f, "textBoxupload_location").Text = "ftp://127.0.0.1:2122/Other";
                    Get<TextBox>(f, "textBoxupload_userid").Text = "someone";
                    Get<Button>(f, "buttonOK").PerformClick();
                });
                Click(main, "toolStripButtonConfig");
                var config = new XmlDocument();
                config.Load(Path.Combine(Dir, "config.xml"));
                Assert.Equal(assets, config.SelectSingleNode("//assets_folder").InnerText);
                Assert.Equal("ftp://127.0.0.1:2122/Other", config.SelectSingleNode("//upload_info/location").InnerText);
                Assert.Equal("someone", config.SelectSingleNode("//upload_info/userid").InnerText);
                var status = Get<FormUploadStatus>(main, "formUploadStatus");
                Assert.Equal("127.0.0.1:2122", Get<string>(status, "UploadServer"));
                Assert.Equal("Other", Get<string>(status, "UploadPath"));
                Assert.Equal("someone", Get<string>(status, "UploadUser"));
            });
        }

        [Fact]
        public void ClosingSavesThePanelWidthsForTheNextStartAndANoDropsTheAttachmentsAddedInTheSession()
        {
            Run(() =>
            {
                var main = StartWithFiles(null, "a.png");
                Select(main, "a.png");
                string stored = AttachmentTests.Attach(main, "notes.txt");
                Get<Panel>(main, "panelDictionary").Width = 222;
                Get<Panel>(main, "panelAttachFile").Width = 244;
                // Answers No to the question raised on close; with No, the attachment stored in
                // this session is expected to be deleted.
                Reply(DialogResult.No);
                main.Close();
                Assert.True(main.IsDisposed || !main.Visible);
                Assert.False(File.Exists(stored));
                var config = new XmlDocument();
                config.Load(Path.Combine(Dir, "config.xml"));
                // Widths are stored as text in config.xml and read back as integers by the window
                // that Launch opens.
                Assert.Equal("222", config.SelectSingleNode("//meta_dictionary_width").InnerText);
                Assert.Equal("244", config.SelectSingleNode("//meta_attachfile_width").InnerText);
                var again = Launch();
                Assert.Equal(222, Get<Panel>(again, "panelDictionary").Width);
                Assert.Equal(244, Get<Panel>(again, "panelAttachFile").Width);
            });
        }
    }
}
