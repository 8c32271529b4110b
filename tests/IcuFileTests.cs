/*
 * Round-trips gateway settings through a file. The test exports from the settings window, edits
 * the saved file with FileSettingsSerializer, then imports it through the import preview form. The
 * preview grid's rows are captured inside the dialog handler and checked after the window closes.
 * The gateway must still hold the old name, which shows that the import fills only the window's
 * fields and does not write to the gateway.
 */
using System.Linq;
using System.Windows.Forms;
using CustomSerializer;
using ICU;
using TurboVUi;
using Xunit;

namespace SelvoRix.Tests
{
    [Collection("Forms")]
    public class IcuFileTests
    {
        [Fact]
        public void SettingsFilesAreExportedAndImported()
        {
            using (TestFolder folder = new TestFolder())
            using (IcuGateway gateway = new IcuGateway())
            {
                // Set by the dialog handler on the window thread and read only after Run returns,
                // when that thread has ended.
                string[] preview = null;
                IcuWindow.Run(window =>
                {
                    // Export, change two values in the file, import after the preview.
                    window.FileNames.Enqueue(folder.File("gateway.tvs"));
                    window.Click("exportToolStripMenuItem");
                    ICUSetSettings file = new ICUSetSettings();
                    FileSettingsSerializer.LoadSettings(folder.File("gateway.tvs"), file);
                    Assert.Equal("Gateway 1", file.Name);
                    file.Name = "Imported Gateway";
                    file.CAINetwork = 20;
                    FileSettingsSerializer.SaveSettings(file, folder.File("gateway.tvs"));

                    window.FileNames.Enqueue(folder.File("gateway.tvs"));
                    window.OtherDialog = form =>
                    {
                        Assert.IsType<ImportForm>(form);
                        DataGridView grid = IcuWindow.All(form).OfType<DataGridView>().Single();
                        // Each preview row becomes "name: old > new" from cells 1 to 3; for
                        // example, "CAINetwork: 12 > 20".
                        preview = grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[1].Value + ": " + row.Cells[2].Value + " > " + row.Cells[3].Value).ToArray();
                        IcuWindow.All(form).OfType<Button>().Single(b => b.Text == "Import").PerformClick();
                        return true;
                    };
                    window.Click("importToolStripMenuItem");
                    // After the import, the window's own controls show the file's values while the
                    // gateway keeps its own.
                    Assert.Equal("Imported Gateway", window.Get<TextBox>("textBox1").Text);
                    Assert.Equal(20, window.Get<NumericUpDown>("numericUpDown2").Value);
                });
                Assert.Contains("Name: Gateway 1 > Imported Gateway", preview);
                Assert.Contains("CAINetwork: 12 > 20", preview);
                Assert.Equal("Gateway 1", gateway.Read().Name);
            }
        }
    }
}
