namespace MetadataEditor
{
    using System.Windows.Forms;

    public partial class FormRenameAttach : Form
    {
        public FormRenameAttach()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The attachment's name without its extension; read back after OK.
        /// </summary>
        public string NewFileName
        {
            get { return this.textBoxFileName.Text; }
            set { this.textBoxFileName.Text = value; }
        }
    }
}
