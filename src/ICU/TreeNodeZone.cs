using System.Drawing;
using System.Windows.Forms;
using TurboVUi;

namespace ICU
{
    /// <summary>
    /// A radio zone in the zones and channels tree. Renaming or hiding the node changes the zone;
    /// a hidden zone is drawn grey.
    /// </summary>
    public class TreeNodeZone : TreeNode
    {
        public Zone zone;

        public TreeNodeZone(Zone zone)
            : base(zone.Name)
        {
            this.zone = zone;
            Visible = zone.Visible;
        }

        public new string Name
        {
            get { return zone.Name; }
            set
            {
                zone.Name = value;
                Text = value;
            }
        }

        public bool Visible
        {
            get { return zone.Visible; }
            set
            {
                zone.Visible = value;
                ForeColor = value ? Color.Empty : SystemColors.GrayText;
            }
        }
    }

    /// <summary>
    /// A radio channel in the zones and channels tree, changed like TreeNodeZone.
    /// </summary>
    public class TreeNodeChan : TreeNode
    {
        public Channel chan;

        public TreeNodeChan(Channel chan)
            : base(chan.Name)
        {
            this.chan = chan;
            Visible = chan.Visible;
        }

        public new string Name
        {
            get { return chan.Name; }
            set
            {
                chan.Name = value;
                Text = value;
            }
        }

        public bool Visible
        {
            get { return chan.Visible; }
            set
            {
                chan.Visible = value;
                ForeColor = value ? Color.Empty : SystemColors.GrayText;
            }
        }
    }
}
