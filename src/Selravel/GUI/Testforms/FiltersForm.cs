/*
 * Empty form whose constructor only runs the designer setup.
 */
using System.Windows.Forms;

namespace Selravel.GUI.Testforms
{
    public partial class FiltersForm : Form
    {
        public FiltersForm() {
            InitializeComponent();
        }
    }
}
