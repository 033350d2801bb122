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
                var main = Start();
                Assert.Equal("demo", Get<string>(main, "UserID"));
                Assert.Equal("Demo User", Get<string>(main, "UserName"));
                var tabs = Get<TabControl>(main, "tabControlMetadataControls");
                Assert.Equal(new[] { "基本資料", "日期與附件" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                Assert.IsType<TAS_Services.TAS_DateTimePicker>(Field(main, "publish_date").DataControl);
                Assert.IsType<AttachFileList>(Field(main, "attachment").DataControl);
                Assert.True(Directory.Exists(Path.Combine(Dir, "Upload")));
            });
        }
    }
}
