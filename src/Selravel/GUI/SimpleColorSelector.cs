/*
 * An empty dialog form; its only setup is the designer initialization.
 */
using System.Windows.Forms;


namespace Selravel.GUI
{
    public partial class SimpleColorSelector : Form
    {
        public SimpleColorSelector()
        {
            InitializeComponent();
        }
    }
}
