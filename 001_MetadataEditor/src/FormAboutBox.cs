namespace MetadataEditor
{
    using System.Reflection;
    using System.Windows.Forms;

    public partial class FormAboutBox : Form
    {
        /// <summary>
        /// The name, version and copyright come from the program assembly's attributes.
        /// </summary>
        public FormAboutBox()
        {
            this.InitializeComponent();
            Assembly assembly = typeof(FormAboutBox).Assembly;
            // Index 0 expects the assembly to carry this attribute; without one the constructor
            // throws.
            this.labelProductName.Text = ((AssemblyProductAttribute)assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
            this.labelVersion.Text = "版本 " + assembly.GetName().Version.ToString();
            this.labelCopyright.Text = ((AssemblyCopyrightAttribute)assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
            this.Text = "關於 " + this.labelProductName.Text;
        }
    }
}
