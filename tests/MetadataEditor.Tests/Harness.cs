using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MetadataEditor.Tests
{
    /// <summary>
    /// Runs each test on its own STA thread, as the program's UI thread, answers the modal dialogs
    /// the way a user would, and starts FormMain through the real login.
    /// </summary>
    public static class App
    {
        public static string Dir = Application.StartupPath;
        public static string Assets;
        /// <summary>A folder outside the assets, where files come from.</summary>
        public static string Source { get { return Directory.CreateDirectory(Assets + "-source").FullName; } }
        /// <summary>The texts of the message boxes answered so far in this test.</summary>
        public static List<string> Messages = new List<string>();

        static readonly List<KeyValuePair<Func<Form, bool>, Action<Form>>> answers = new List<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        static readonly HashSet<Form> handled = new HashSet<Form>();
        /// <summary>What an answer threw; its dialogs are closed and Run throws it.</summary>
        static Exception answerError;

        public static void Run(Action body)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += AnswerDialogs;
                timer.Start();
                try { body(); }
                catch (Exception e) { error = e; }
                timer.Stop();
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            });
            Messages.Clear();
            answers.Clear();
            handled.Clear();
            answerError = null;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (answerError != null) error = answerError;
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>The next modal form that matches gets this answer.</summary>
        public static void Answer(Func<Form, bool> match, Action<Form> answer)
        {
            answers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(match, answer));
        }

        public static void Answer<T>(Action<T> answer) where T : Form
        {
            Answer(f => f is T, f => answer((T)f));
        }

        /// <summary>The next message box is answered with this button.</summary>
        public static void Reply(DialogResult result)
        {
            Answer(IsMessageBox, f => f.DialogResult = result);
        }

        /// <summary>The next file dialog hands back these files, as if the user chose them.</summary>
        public static void PickFiles(FileDialog dialog, params string[] files)
        {
            Answer(f => f.GetType().FullName.Contains("DialogForm"), f =>
            {
                Get<ComboBox>(dialog, "fileNameComboBox").Text = string.Join(" ", files.Select(n => "\"" + Path.GetFullPath(n) + "\""));
                Get<Button>(dialog, "openSaveButton").PerformClick();
            });
        }

        static bool IsMessageBox(Form f)
        {
            return f.GetType().Name == "MessageBoxForm";
        }

        static void AnswerDialogs(object sender, EventArgs e)
        {
            // A file dialog shows the same form each time it opens.
            handled.RemoveWhere(f => !f.Visible);
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Visible || !form.Modal) continue;
                if (answerError != null) { form.Close(); continue; }
                if (handled.Contains(form)) continue;
                var answer = answers.FirstOrDefault(a => a.Key(form));
                if (answer.Value == null && !IsMessageBox(form)) continue;
                handled.Add(form);
                if (IsMessageBox(form)) Messages.Add(Get<string>(form, "msgbox_text"));
                if (answer.Value == null)
                {
                    form.BeginInvoke((Action)(() => form.DialogResult = DialogResult.OK));
                    continue;
                }
                answers.Remove(answer);
                form.BeginInvoke((Action)(() =>
                {
                    try { answer.Value(form); }
                    catch (Exception ex) { answerError = ex; form.Close(); }
                }));
            }
        }

        /// <summary>Pumps the UI thread until the condition holds.</summary>
        public static void WaitFor(Func<bool> condition, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end || answerError != null) throw new TimeoutException("condition not met");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static void Pump(int milliseconds = 300)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
        }

        public static T Get<T>(object target, string name)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null) return (T)field.GetValue(target);
            }
            throw new MissingFieldException(name);
        }

        public static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(target, args);
        }

        public static void Click(object target, string name)
        {
            object item = Get<object>(target, name);
            var stripItem = item as ToolStripItem;
            if (stripItem == null) { ((Button)item).PerformClick(); return; }
            stripItem.PerformClick();
            // A mouse click also tells the strip, whose ItemClicked some handlers hang on.
            if (stripItem.Owner != null) Call(stripItem.Owner, "OnItemClicked", new ToolStripItemClickedEventArgs(stripItem));
        }

        /// <summary>
        /// Writes config.xml beside the program from the shipped one, with a new assets folder,
        /// then starts FormMain through the login with the demo certification.
        /// </summary>
        public static FormMain Start(Action<XmlDocument> configure = null)
        {
            Assets = Path.Combine(Path.GetTempPath(), "MetadataEditorTests", Guid.NewGuid().ToString("N"));
            var doc = new XmlDocument();
            doc.Load(Path.Combine(Dir, "shipped", "config.xml"));
            doc.SelectSingleNode("//assets_folder").InnerText = Assets;
            if (configure != null) configure(doc);
            doc.Save(Path.Combine(Dir, "config.xml"));
            if (Directory.Exists(Path.Combine(Dir, "Templates"))) Directory.Delete(Path.Combine(Dir, "Templates"), true);
            return Launch();
        }

        /// <summary>Starts FormMain on the config.xml beside the program, through the demo login.</summary>
        public static FormMain Launch()
        {
            Login("demo", "demo1234");
            var main = new FormMain();
            main.Show();
            main.Activate();
            Pump();
            return main;
        }

        /// <summary>Adds a field to the first panel of config.xml, with properties as "id=value".</summary>
        public static void AddItem(XmlDocument doc, string id, params string[] properties)
        {
            XmlElement item = doc.CreateElement("item");
            item.SetAttribute("id", id);
            foreach (string property in properties)
            {
                XmlElement element = doc.CreateElement("properties");
                element.SetAttribute("id", property.Substring(0, property.IndexOf('=')));
                element.InnerText = property.Substring(property.IndexOf('=') + 1);
                item.AppendChild(element);
            }
            doc.SelectSingleNode("//component_set/panel").AppendChild(item);
        }

        /// <summary>Starts the program on a folder f1 that holds these images.</summary>
        public static FormMain StartWithFiles(Action<XmlDocument> configure, params string[] images)
        {
            var main = Start(configure);
            foreach (string name in images) Image(Path.Combine(Assets, "f1"), name);
            Call(main, "LoadAssetFolders", Assets, "f1");
            WaitLoaded(main);
            WaitFor(() => Directory.GetFiles(Path.Combine(Assets, "f1", "thumbs")).Length == images.Length);
            Pump(300);
            return main;
        }

        public static string Xml(string name)
        {
            return Path.Combine(Assets, "f1", name + ".xml");
        }

        public static void Login(string user, string password)
        {
            Answer<FormLogin>(f =>
            {
                Get<TextBox>(f, "textBoxUserID").Text = user;
                Get<TextBox>(f, "textBoxPassword").Text = password;
                Get<Button>(f, "buttonOK").PerformClick();
            });
        }

        /// <summary>Makes an asset folder through the folder panel and selects it.</summary>
        public static string AddFolder(FormMain main, string name)
        {
            Get<TextBox>(main, "textBoxFolderName").Text = name;
            Click(main, "buttonFolderAdd");
            WaitLoaded(main);
            return Path.Combine(Assets, name);
        }

        public static void WaitLoaded(FormMain main)
        {
            WaitFor(() => { var t = Get<Thread>(main, "LoadMeataFileThread"); return t == null || !t.IsAlive; });
            Pump(100);
        }

        public static ListView Thumbs(FormMain main)
        {
            return Get<ListView>(main, "listViewThumbnails");
        }

        /// <summary>Selects the listed files with these names, as a click or Ctrl+click does.</summary>
        public static void Select(FormMain main, params string[] names)
        {
            var list = Thumbs(main);
            list.SelectedItems.Clear();
            foreach (ListViewItem item in list.Items)
                if (names.Contains(item.Text)) item.Selected = true;
            Pump(100);
        }

        public static MetadataItem Field(FormMain main, string name)
        {
            return Get<List<MetadataItem>>(main, "MetadataItemList").First(m => m.name == name);
        }

        /// <summary>Puts the caret in a field and types its new text.</summary>
        public static void Type(FormMain main, string field, string text)
        {
            Control control = Field(main, field).DataControl;
            Call(main, "MetadataControl_Enter", control, EventArgs.Empty);
            control.Text = text;
            Pump(50);
        }

        public static void Key(FormMain main, string field, Keys keys)
        {
            Call(main, "MetadataControl_KeyDown", Field(main, field).DataControl, new KeyEventArgs(keys));
        }

        public static string Image(string folder, string name, int width = 60, int height = 40)
        {
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, name);
            using (var bmp = new Bitmap(width, height))
            {
                using (var g = Graphics.FromImage(bmp)) g.Clear(Color.FromArgb(200, 40, 40));
                bmp.Save(file, name.EndsWith(".tif") ? System.Drawing.Imaging.ImageFormat.Tiff : System.Drawing.Imaging.ImageFormat.Png);
            }
            return file;
        }

        /// <summary>Adds image files to the selected folder through the Add dialog.</summary>
        public static void AddFiles(FormMain main, params string[] files)
        {
            PickFiles(Get<OpenFileDialog>(main, "openFileDialogAdd"), files);
            Click(main, "tSButtonAdd");
            Pump(200);
        }

        public static string Metadata(string xmlFile, string field)
        {
            var doc = new XMLService.AXMDocument();
            doc.OpenFile(xmlFile);
            return doc.GetItem("metadata", field);
        }

        public static string Data(string xmlFile, string name)
        {
            var doc = new XMLService.AXMDocument();
            doc.OpenFile(xmlFile);
            return doc.GetData(name);
        }
    }
}
