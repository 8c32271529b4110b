/*
 * Tests the translation reflectors of MultiLanguageSupportLib on a small Windows Forms tree. For
 * finds the single reflector whose ReflectedType matches a type. Walk recurses through
 * GetSubObjects, collecting each string property with its instance and reflector. The test checks
 * the order and values collected, that SetValue writes back to the control, and that OnObjectAdded
 * fires for controls and menu items added after RegisterOnControlAdded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MultiLanguageSupportLib;
using Xunit;

namespace SelvoRix.Tests
{
    [Collection("Forms")]
    public class MultiLanguageReflectorTests
    {
        /// <summary>
        /// The reflector of a type, found by its attribute as a translation engine finds them.
        /// </summary>
        private static IClassReflector For(Type type)
        {
            // Creates one instance of every type in the reflector assembly that carries the
            // attribute; Single throws when no reflector, or more than one, reports the type.
            return typeof(IClassReflector).Assembly.GetTypes()
                .Where(t => t.IsDefined(typeof(MultiLanguageClassReflectorAttribute), false))
                .Select(t => (IClassReflector)Activator.CreateInstance(t))
                .Single(r => r.ReflectedType == type);
        }

        /// <summary>
        /// Depth-first: an object's properties come before those of its children, which sets the
        /// order asserted below.
        /// </summary>
        private static void Walk(object item, List<TranslatableProperty> found)
        {
            IClassReflector reflector = For(item.GetType());
            found.AddRange(reflector.GetStringProperties().Select(p => new TranslatableProperty { Property = p, Instance = item, ClassReflector = reflector }));
            foreach (object child in reflector.GetSubObjects(item))
            {
                Walk(child, found);
            }
        }

        [Fact]
        public void ReflectorsReportAFormsTextsChildrenAndAddedChildren()
        {
            using (Form form = new Form { Text = "Dispatch" })
            {
                GroupBox box = new GroupBox { Text = "Radios" };
                Button ok = new Button { Text = "OK" };
                box.Controls.Add(ok);
                form.Controls.Add(box);
                MenuStrip menu = new MenuStrip();
                ToolStripMenuItem file = new ToolStripMenuItem("File") { ToolTipText = "File commands" };
                file.DropDownItems.Add(new ToolStripMenuItem("Exit"));
                menu.Items.Add(file);
                form.Controls.Add(menu);

                List<TranslatableProperty> found = new List<TranslatableProperty>();
                Walk(form, found);
                // The order follows the walk: the form, group box and button texts come first.
                // Then come the menu strip's empty text, the File item with its tooltip, and the
                // Exit item followed by a null for its unset tooltip.
                Assert.Equal(new[] { "Dispatch", "Radios", "OK", "", "File", "File commands", "Exit", null }, found.Select(p => p.GetValue()));
                found.Single(p => p.Instance == ok).SetValue("Valider");
                Assert.Equal("Valider", ok.Text);

                List<object> added = new List<object>();
                IClassReflector formReflector = For(typeof(Form));
                // For creates fresh reflector instances, so the handler must be attached to the
                // same instance that registers the form.
                formReflector.OnObjectAdded += added.Add;
                formReflector.RegisterOnControlAdded(form);
                IClassReflector menuReflector = For(typeof(MenuStrip));
                menuReflector.OnObjectAdded += added.Add;
                menuReflector.RegisterOnControlAdded(menu);
                Label later = new Label();
                ToolStripMenuItem help = new ToolStripMenuItem("Help");
                form.Controls.Add(later);
                menu.Items.Add(help);
                // Only the items added after registration are reported, in the order they were
                // added.
                Assert.Equal(new object[] { later, help }, added);
            }
        }
    }
}
