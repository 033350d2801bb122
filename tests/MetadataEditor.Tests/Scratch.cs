using System; using System.IO; using System.Linq; using System.Windows.Forms; using Xunit; using static MetadataEditor.Tests.App;
namespace MetadataEditor.Tests {
public class Scratch {
 static void L(string s) { File.AppendAllText("/tmp/scratch.txt", "\n" + DateTime.Now.ToString("HH:mm:ss.fff ") + s); }
 [Fact] public void Explore() { Run(() => {
   var main = Start();
   string source = Path.Combine(Assets, "..", Path.GetFileName(Assets) + "-source");
   string folder = AddFolder(main, "f1");
   L("added folder");
   var a = Image(source, "b10.png"); var b = Image(source, "b2.png");
   PickFiles(Get<OpenFileDialog>(main, "openFileDialogAdd"), a, b);
   L("clicking");
   Click(main, "tSButtonAdd");
   L("clicked; messages=" + string.Join("|", Messages));
   Pump(2000);
   L("files=" + string.Join("|", Directory.GetFileSystemEntries(Assets, "*", SearchOption.AllDirectories)));
   L("items=" + string.Join("|", Thumbs(main).Items.Cast<ListViewItem>().Select(i => i.Text)));
 });}
}}
