using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SettingsEditor;
using Xunit;

namespace SelvoRix.Tests
{
    /// <summary>
    /// The settings editor window on a settings file, driven as a user drives it: select nodes,
    /// press the node buttons, rename labels, answer the message boxes and folder dialogs that
    /// come up, Save and close.
    /// </summary>
    public sealed class SettingsEditorWindow : IDisposable
    {
        /// <summary>
        /// A licence with every option, for tests that start behind the licence check.
        /// </summary>
        public static readonly DispatchLicenseSettings FullLicense = new DispatchLicenseSettings("1", false, 4, true, 10, true, true, true, 2, null);

        public readonly SettingsEditorForm Form;

        public SettingsEditorWindow(string path, DispatchLicenseSettings license)
        {
            DispatchFileSettings settings = new DispatchFileSettings(path);
            settings.LoadSettings();
            Form = new SettingsEditorForm(settings, license);
            Form.Show();
            Application.DoEvents();
        }

        public TreeView Tree
        {
            get { return Find<TreeView>(Form, "treeView"); }
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return parent.Controls.Find(name, true).OfType<T>().First();
        }

        /// <summary>
        /// The node at the path of node texts, e.g. ("Triggers", "Hot Keys").
        /// </summary>
        public SettingsTreeNode Node(params string[] path)
        {
            TreeNodeCollection nodes = Tree.Nodes;
            TreeNode node = null;
            foreach (string text in path)
            {
                node = nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == text);
                Assert.True(node != null, "no node " + text + " among " + string.Join(", ", nodes.Cast<TreeNode>().Select(n => n.Text)));
                nodes = node.Nodes;
            }
            return (SettingsTreeNode)node;
        }

        public string[] Texts(params string[] path)
        {
            return (path.Length == 0 ? Tree.Nodes : ((TreeNode)Node(path)).Nodes).Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        /// <summary>
        /// Selects the node and returns the panel the editor shows for it.
        /// </summary>
        public Control Select(params string[] path)
        {
            Form.Editor.SelectedTreeNode = Node(path);
            Application.DoEvents();
            return Form.Editor.SelectedTreeNode.GetSettingsControl();
        }

        /// <summary>
        /// Presses the button of the selected node's menu item.
        /// </summary>
        public void Press(string item)
        {
            Button button = Form.Editor.Controls.Find("menuButtons", true)[0].Controls.OfType<Button>().FirstOrDefault(b => b.Text == item);
            Assert.True(button != null, "no button " + item);
            button.PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Edits the node's label as a user types it; true when the node took the new name.
        /// </summary>
        public bool Rename(SettingsTreeNode node, string text)
        {
            node.BeginEdit();
            Application.DoEvents();
            return TypeLabel(node, text);
        }

        /// <summary>
        /// Types the name into the label edit the editor has opened; false when none is open or
        /// the node refused the name.
        /// </summary>
        public bool TypeLabel(SettingsTreeNode node, string text)
        {
            TextBox box = Tree.Controls.OfType<TextBox>().FirstOrDefault(t => t.Visible);
            if (box == null)
            {
                return false;
            }
            box.Text = text;
            node.EndEdit(false);
            Application.DoEvents();
            return node.Text == text;
        }

        public void Save()
        {
            Find<Button>(Form, "btnSave").PerformClick();
        }

        /// <summary>
        /// Runs action while answering the modal dialogs it opens, in order: a button text for a
        /// message box ("Yes", "OK", ...), "folder:" and a path for a folder dialog, or "file:" and
        /// a path for a file dialog. Returns the message box captions seen.
        /// </summary>
        public static List<string> Answering(Action action, params string[] answers)
        {
            Queue<string> queue = new Queue<string>(answers);
            List<string> captions = new List<string>();
            Timer timer = new Timer { Interval = 100 };
            Exception failure = null;
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && !(f is LoadingForm) && !(f is LoadingDialog));
                if (dialog == null)
                {
                    return;
                }
                try
                {
                    // A dialog nobody expected is closed, so the test fails instead of hanging.
                    string answer = queue.Count > 0 ? queue.Dequeue() : null;
                    if (answer == null)
                    {
                        throw new InvalidOperationException("unexpected dialog " + dialog.Text);
                    }
                    if (answer.StartsWith("folder:"))
                    {
                        pickFolder(dialog, answer.Substring(7));
                        return;
                    }
                    if (answer.StartsWith("file:"))
                    {
                        pickFile(dialog, answer.Substring(5));
                        return;
                    }
                    captions.Add(dialog.Text);
                    dialog.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == answer).PerformClick();
                }
                catch (Exception err)
                {
                    failure = failure ?? err;
                    dialog.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            if (failure != null)
            {
                throw new InvalidOperationException("while answering dialogs: " + failure.Message, failure);
            }
            Assert.True(queue.Count == 0, "dialogs left unanswered: " + string.Join(", ", queue));
            return captions;
        }

        /// <summary>
        /// In Mono's folder dialog: opens the folders of the path under My Computer, selects the
        /// last and presses OK.
        /// </summary>
        private static void pickFolder(Form dialog, string path)
        {
            TreeView folders = dialog.Controls.OfType<TreeView>().First();
            folders.Nodes[0].Expand();
            TreeNode computer = folders.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "My Computer");
            computer.Expand();
            foreach (TreeNode drive in computer.Nodes)
            {
                TreeNode node = drive;
                foreach (string part in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    node.Expand();
                    node = node.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == part);
                    if (node == null)
                    {
                        break;
                    }
                }
                if (node != null)
                {
                    folders.SelectedNode = node;
                    dialog.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                    return;
                }
            }
            throw new InvalidOperationException("folder not found in the dialog: " + path);
        }

        /// <summary>
        /// In Mono's file dialog: types the path as the file name and presses Open.
        /// </summary>
        private static void pickFile(Form dialog, string path)
        {
            Label caption = dialog.Controls.OfType<Label>().First(l => l.Text == "File name:");
            dialog.Controls.OfType<ComboBox>().OrderBy(c => Math.Abs(c.Top - caption.Top)).First().Text = path;
            dialog.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Open").PerformClick();
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
        }
    }
}
