using System.Windows.Forms;

namespace MetadataEditor
{
    public partial class FormConfig : Form
    {
    }
}
