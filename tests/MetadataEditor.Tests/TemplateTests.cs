/*
 * Exercises templates from the main window's toolbar: saving the current field values under a
 * name, applying them to another file, renaming and deleting through the template list, and
 * importing template files. Each template is stored in the Templates folder as DALVEREX_ followed
 * by its name and .xml. InTemplateForm registers the dialog's handler before clicking the button
 * that opens it, then pumps messages.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static MetadataEditor.Tests.App;

namespace MetadataEditor.Tests
{
    public class TemplateTests
    {
        static void InTemplateForm(FormMain main, string button, System.Action<FormTemplate> action)
        {
            Answer<FormTemplate>(f => action(f));
            Click(main, button);
            Pump(200);
        }

        static void Choose(FormTemplate f, string name)
        {
            // Selects by visible text; First throws when no item carries that name, which fails
            // the test.
            Get<ListView>(f, "listViewTemplateList").Items.Cast<ListViewItem>().First(i => i.Text == name).Selected = true;
        }

        [Fact]
        public void TheCurrentFieldsAreSavedAsATemplateThenAppliedRenamedAndDeleted()
        {
            Run(() =>
            {
                var main = StartWithFiles(null, "a.png", "b.png");
                Select(main, "a.png");
                Type(main, "title", "Sunset");
                Type(main, "publish_date", "2024/05/06");
                InTemplateForm(main, "tSButtonSaveAsTemplate", f =>
                {
                    Get<TextBox>(f, "textBoxTemplateName").Text = "Report";
                    Get<Button>(f, "buttonSave").PerformClick();
                });
                string file = Path.Combine(Dir, "Templates", "DALVEREX_Report.xml");
                Assert.Equal("Sunset", Metadata(file, "title"));
                // Date fields are saved empty unless template_date_data is Y, as the next test
                // sets it.
                Assert.Equal("", Metadata(file, "publish_date"));

                Select(main, "b.png");
                InTemplateForm(main, "tSButtonApplyTemplate", f =>
                {
                    Choose(f, "Report");
                    Get<Button>(f, "buttonApply").PerformClick();
                });
                // Applying the template to b.png copies the saved title into its field.
                Assert.Equal("Sunset", Field(main, "title").DataControl.Text);

                InTemplateForm(main, "tSButtonApplyTemplate", f =>
                {
                    // A name containing a slash is refused: the edit is cancelled and a message
                    // starting with the rename-failed text is shown, while a plain name renames
                    // the file on disk.
                    var refused = new LabelEditEventArgs(0, "Reports/Monthly");
                    Call(f, "listViewTemplateList_AfterLabelEdit", null, refused);
                    Assert.True(refused.CancelEdit);
                    Call(f, "listViewTemplateList_AfterLabelEdit", null, new LabelEditEventArgs(0, "Monthly"));
                    f.Close();
                });
                Assert.StartsWith("範本更名失敗!", Messages.Last());
                Assert.False(File.Exists(file));
                Assert.True(File.Exists(Path.Combine(Dir, "Templates", "DALVEREX_Monthly.xml")));

                // Replies Yes in advance to the question the remove click is expected to ask.
                Reply(DialogResult.Yes);
                InTemplateForm(main, "tSButtonApplyTemplate", f =>
                {
                    Choose(f, "Monthly");
                    Get<Button>(f, "buttonRemove").PerformClick();
                    Assert.Empty(Get<ListView>(f, "listViewTemplateList").Items);
                    f.Close();
                });
                // Removing the only template leaves the Templates folder without files.
                Assert.Empty(Directory.GetFiles(Path.Combine(Dir, "Templates")));
            });
        }

        [Fact]
        public void DateFieldsGoIntoTemplatesWhenTemplateDateDataIsY()
        {
            Run(() =>
            {
                var main = StartWithFiles(doc => doc.SelectSingleNode("//template_date_data").InnerText = "Y", "a.png");
                Select(main, "a.png");
                Type(main, "publish_date", "2024/05/06");
                InTemplateForm(main, "tSButtonSaveAsTemplate", f =>
                {
                    Get<TextBox>(f, "textBoxTemplateName").Text = "Dated";
                    Get<Button>(f, "buttonSave").PerformClick();
                });
                Assert.Equal("2024/05/06", Metadata(Path.Combine(Dir, "Templates", "DALVEREX_Dated.xml"), "publish_date"));
            });
        }

        [Fact]
        public void AnImportedTemplateKeepsItsPrefixedNameAndIsListed()
        {
            Run(() =>
            {
                var main = StartWithFiles(null, "a.png");
                string source = Source;
                var doc = new XMLService.AXMDocument();
                doc.SetItem("metadata", "title", "Weekly");
                // One file already carries the prefix and one does not; after import both are
                // prefixed, and the message lists the names without it in the order they were
                // picked.
                doc.SaveFile(Path.Combine(source, "DALVEREX_Weekly.xml"));
                doc.SaveFile(Path.Combine(source, "Daily.xml"));
                PickFiles(Get<OpenFileDialog>(main, "openFileDialogImportTemplate"), Path.Combine(source, "DALVEREX_Weekly.xml"), Path.Combine(source, "Daily.xml"));
                Click(main, "tSButtonLoadTemplate");
                Assert.Equal("已成功載入範本:Weekly,Daily", Messages.Last());
                // Both sides are sorted before comparing because directory and list order are not
                // guaranteed.
                Assert.Equal(new[] { "DALVEREX_Daily.xml", "DALVEREX_Weekly.xml" }, Directory.GetFiles(Path.Combine(Dir, "Templates")).Select(Path.GetFileName).OrderBy(n => n));
                Select(main, "a.png");
                InTemplateForm(main, "tSButtonApplyTemplate", f =>
                {
                    Assert.Equal(new[] { "Daily", "Weekly" }, Get<ListView>(f, "listViewTemplateList").Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(n => n));
                    f.Close();
                });
            });
        }
    }
}
