/*
 * Builds the image overlay branch of the settings tree. The root node creates one ImageOverlayNode
 * per overlay in GPSFileSettings and has a menu entry that adds a new overlay with placeholder
 * bounds and path. Each overlay node is edited through an ImageOverlayEditor and can delete its
 * overlay from the settings and the tree after confirmation.
 */
using System;
using System.Collections.Generic;
using SettingsEditor.UserControls;
using SelvoRix;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace SettingsEditor.TreeNodes
{
    public class MasterImageOverlayNode : SimpleSettingsTreeNode<object>
    {
        const string ADD_IMAGE_OVERLAY = "Add Image Overlay";
        GPSFileSettings settings;
        /// <summary>
        /// Child nodes are added before the menu entry and its handler are attached.
        /// </summary>
        public MasterImageOverlayNode(GPSFileSettings settings, string imageKey) :
                        base("Overlays", new LicensePanel(), null)
        {
            this.settings = settings;
            ImageKey = imageKey;
            List<ImageOverlayData> list = settings.ImageOverlayData;
            foreach(ImageOverlayData data in list)
            {
                ImageOverlayNode node = createOverlayNode(data);
                AddNode(node);
            }
            AddMenuItem(ADD_IMAGE_OVERLAY);
            OnTreeNodeMenuItemClicked += new OnTreeNodeMenuItemClickedDel(MasterImageOverlayNode_OnTreeNodeMenuItemClicked);
        }

        private void MasterImageOverlayNode_OnTreeNodeMenuItemClicked(string item)
        {
            if (item == ADD_IMAGE_OVERLAY)
            {
                addImageOverlay();
            }
        }
        /// <summary>
        /// Bounds span one unit on each side of a fixed point: top-left (38.5, -99.35) and
        /// bottom-right (40.5, -97.35), with a placeholder image path.
        /// </summary>
        private ImageOverlayData createImageOverlayData()
        {
            double lat = 39.50;
            double lon = -98.35;
            PointDoubleData topLeft = new PointDoubleData(lat - 1, lon - 1);
            PointDoubleData bottomRight = new PointDoubleData(lat + 1, lon + 1);
            ImageOverlayData data = new ImageOverlayData("<No Image>", topLeft, bottomRight);
            return data;
        }
        private ImageOverlayNode createOverlayNode(ImageOverlayData data)
        {
            ImageOverlayNode node = new ImageOverlayNode(settings, data, ImageKey);
            return node;
            
        }
        /// <summary>
        /// The overlay is added to the settings first, then its node is appended and selected once
        /// the branch is expanded.
        /// </summary>
        private void addImageOverlay()
        {
            ImageOverlayData data = createImageOverlayData();
            settings.AddImageOverlay(data);
            ImageOverlayNode node = createOverlayNode(data);
            AddNode(node);
            Expand();
            TreeView.SelectedNode = node;
        }
    }
    public class ImageOverlayNode : SimpleSettingsTreeNode<ImageOverlayData>
    {
        GPSFileSettings settings;
        MenuItem deleteItm;
        
        public ImageOverlayNode(GPSFileSettings settings, ImageOverlayData data, string imageKey) :
                    base( data.ImagePath, new ImageOverlayEditor(settings, data), data)
        {
            // Shows only the file name part of the path; if GetFileName throws, the empty catch
            // leaves the full ImagePath as the text.
            string path = data.ImagePath;
            if (data.ImagePath != "<No Image")
            {
                try
                {
                    path = System.IO.Path.GetFileName(data.ImagePath);
                }
                catch { }
            }
            Text = path;
            ImageKey = imageKey;
            ImageOverlayEditor editor = (ImageOverlayEditor)GetSettingsControl();
            editor.OnRenamed += new Rename(editor_OnRenamed);
            this.settings = settings;
            // In-tree renaming is disabled, so the text changes only through the editor's
            // OnRenamed event.
            IsLabelEditable = false;
            ContextMenu = new ContextMenu();
            deleteItm = new MenuItem("Delete");
            deleteItm.Click += new EventHandler(deleteItm_Click);
            ContextMenu.MenuItems.Add(deleteItm);
        }
        /// <summary>
        /// Also puts the new name into the delete menu item's text.
        /// </summary>
        void editor_OnRenamed(string newName)
        {
            Text = newName;
            deleteItm.Text =  "Delete overlay '" + Text + "'";
        }

        /// <summary>
        /// After a Yes answer, the overlay is removed from the settings and then its node from the
        /// tree.
        /// </summary>
        private void deleteNode()
        {
            DialogResult result = KryptonMessageBox.Show("Are you sure you want to delete?", "Delete Overlay?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result != DialogResult.Yes)
                return;

            settings.RemoveImageOverlay(SettingsObject);
            Remove();
        }

        void deleteItm_Click(object sender, EventArgs e)
        {
            deleteNode();
        }
        public override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                deleteNode();
            }
            base.OnKeyDown(e);
        }
    }
}
