using System;
using System.Windows.Forms;

namespace MetadataEditor
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // A refused login closes FormMain inside its constructor; the program then ends.
            FormMain formMain = new FormMain();
            if (!formMain.IsDisposed) Application.Run(formMain);
        }
    }
}
