// Stand-in for IPAddressControlLib's IPAddressControl (an IPv4 address entry box), which no package
// registry serves. A plain TextBox: the address is its text, and a blank box gives "".
using System.Windows.Forms;

namespace IPAddressControlLib
{
    public class IPAddressControl : TextBox
    {
        public override string Text
        {
            get { return base.Text.Trim(); }
            set { base.Text = value ?? ""; }
        }
    }
}
