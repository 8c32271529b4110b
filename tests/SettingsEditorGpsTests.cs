/*
 * Covers the settings editor's GPS page and its callboxes page: map types and display options,
 * importing and requesting offline maps, view presets, and callbox placement and licence limits.
 * Each setting is saved and reloaded and, where the Quick Map uses it, checked there as well.
 * Dialogs are answered through Answering and FormRunner.RespondTo, which are set up before the
 * action that opens them. The offline import swaps the process-wide tile cache and the data folder
 * variable for the test, and puts both back in a finally block.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using GMap.NET;
using GMap.NET.CacheProviders;
using GMap.NET.MapProviders;
using GPSDisplay;
using SettingsEditor;
using SettingsEditor.TreeNodes;
using UiCommon.Settings;
using XPTable.Models;
using Xunit;
using static SelvoRix.Tests.SettingsEditorGpsKit;
using static SelvoRix.Tests.SettingsEditorWindow;

namespace SelvoRix.Tests
{
    /// <summary>
    /// The settings editor's GPS options, offline maps, view presets and callboxes.
    /// </summary>
    [Collection("Forms")]
    public class SettingsEditorGpsTests
    {
        /// <summary>
        /// Finds the item by its display text. A missing text gives index -1, which SetItemChecked
        /// rejects with an exception, so a misspelt item fails the test at once.
        /// </summary>
        private static void Check(CheckedListBox list, string item, bool value)
        {
            list.SetItemChecked(list.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf(item), value);
        }

        [Fact]
        public void GpsOptionsAreSavedAndTheQuickMapUsesThem()
        {
            using (TestFolder folder = new TestFolder())
            {
                string path = WriteSettings(folder);
                using (SettingsEditorWindow editor = new SettingsEditorWindow(path, FullLicense))
                {
                    Control panel = editor.Select("GPS");
                    KryptonCheckedListBox types = Find<KryptonCheckedListBox>(panel, "lstMapType");
                    // WriteSettings allowed Google and OpenStreet; unchecking Google and checking
                    // Bing leaves Bing and OpenStreet.
                    Check(types, "Google Map", false);
                    Check(types, "Bing Map", true);
                    Find<KryptonComboBox>(panel, "cmbFirstMap").Text = "Bing Map";
                    Find<KryptonComboBox>(panel, "cmbDistanceUnits").Text = "Kilometers";
                    Find<KryptonRadioButton>(panel, "radShowRoutes").Checked = true;
                    Find<KryptonCheckBox>(panel, "chkShowSelected").Checked = false;
                    Find<KryptonNumericUpDown>(panel, "spnTrackUpdatesMin").Value = 45;
                    editor.Save();
                }

                GPSFileSettings saved = Reload(path).gpsSettings;
                // The types are sorted, so the comparison does not depend on the order in which
                // the settings keep them.
                Assert.Equal(new[] { MapType.Bing_Map, MapType.OpenStreet_Map }, saved.AllowedMapTypesCopy.OrderBy(t => t).ToArray());
                Assert.Equal(MapType.Bing_Map, saved.SelectedMapType);
                Assert.Equal(DistanceUnit.Kilometer, saved.SpeedUnits);
                Assert.False(saved.ShowRoutes);
                Assert.False(saved.DisplaySelectedUser);
                Assert.Equal(45, saved.MinutesToTrackRoutes);
                // Nothing on the page touched the access mode, so it keeps ServerAndCache.
                Assert.Equal(AccessMode.ServerAndCache, saved.AccessMode);
                using (GPSForm form = OpenQuickMap(path, folder))
                {
                    Assert.IsType<BingMapProvider>(MapOf(form).MapProvider);
                    // The Quick Map's map-type button offers just the two allowed types.
                    Assert.Equal(2, FormRunner.Find<MapTypeDropButton>(form).Single().MapTypes.Length);
                }
            }
        }

        /// <summary>
        /// A tile cache file as a map vendor sends it: tiles of two map types.
        /// </summary>
        private static void WriteTileCache(string file)
        {
            // Builds two tables: tile keys with position, zoom and type, and tile bytes sharing
            // the key's id.
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=\"" + file + "\""))
            {
                conn.Open();
                using (SQLiteCommand comm = conn.CreateCommand())
                {
                    comm.CommandText = "CREATE TABLE Tiles (id INTEGER NOT NULL PRIMARY KEY, X INTEGER NOT NULL, Y INTEGER NOT NULL, Zoom INTEGER NOT NULL, Type INTEGER NOT NULL, CacheTime DATETIME);"
                        + "CREATE TABLE TilesData (id INTEGER NOT NULL PRIMARY KEY, Tile BLOB NULL);";
                    // Each map type's database id tags its tiles, which is how the assertions
                    // later find both types in the imported cache.
                    foreach (int type in new[] { OpenStreetMapProvider.Instance.DbId, BingMapProvider.Instance.DbId })
                    {
                        for (int zoom = 10; zoom <= 12; zoom++)
                        {
                            // The shift doubles both tile indexes at each zoom step, so zooms 10,
                            // 11 and 12 get (213, 388), (426, 776) and (852, 1552), covering the
                            // same area at each level. last_insert_rowid() gives the data row its
                            // tile's id, and x'00' is a one-byte tile body.
                            comm.CommandText += string.Format("INSERT INTO Tiles (X, Y, Zoom, Type, CacheTime) VALUES ({0}, {1}, {2}, {3}, '2020-01-01');"
                                + "INSERT INTO TilesData (id, Tile) VALUES (last_insert_rowid(), x'00');", 213 << (zoom - 10), 388 << (zoom - 10), zoom, type);
                        }
                    }
                    // All the statements were appended to one command text and run together in
                    // this single call.
                    comm.ExecuteNonQuery();
                }
            }
        }

        [Fact]
        public void ImportMapFillsTheTileCacheAndOffersItsMapTypesOffline()
        {
            using (TestFolder folder = new TestFolder())
            {
                string vendorFile = folder.File("denver.gmdb");
                WriteTileCache(vendorFile);
                string path = WriteSettings(folder);
                // The local tile cache of this test, where the program keeps it under the user's data folder.
                string dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
                // The process-wide primary cache is kept, like the data folder variable above, so
                // finally can restore both.
                PureImageCache cache = GMaps.Instance.PrimaryCache;
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder.Path);
                // The cache is pointed at the same path that the final assertion queries.
                GMaps.Instance.PrimaryCache = new SQLitePureImageCache(Path.Combine(folder.Path, "GMap.NET", "TileDBv5", "en", "Data.gmdb"));
                try
                {
                    using (SettingsEditorWindow editor = new SettingsEditorWindow(path, FullLicense))
                    {
                        Control panel = editor.Select("GPS");
                        Answering(() =>
                        {
                            Find<KryptonButton>(panel, "btnImportOfflineMap").PerformClick();
                            // The import runs on the panel's thread. Pumping until that thread
                            // stops keeps the test inside Answering, whose replies are the file
                            // choice and then OK, until the import has finished.
                            FormRunner.PumpUntil(() => !FormRunner.Field<Thread>(panel, "thread").IsAlive);
                        }, "file:" + vendorFile, "OK");
                        // A finished import switches the page to offline use and checks the map
                        // types found in the file.
                        Assert.True(Find<KryptonRadioButton>(panel, "radOffline").Checked);
                        KryptonCheckedListBox types = Find<KryptonCheckedListBox>(panel, "lstMapType");
                        Assert.Equal(new[] { "Bing Map", "OpenStreet Map" }, types.CheckedItems.Cast<object>().Select(i => i.ToString()).OrderBy(t => t));
                        editor.Save();
                    }
                    GPSFileSettings saved = Reload(path).gpsSettings;
                    Assert.Equal(AccessMode.CacheOnly, saved.AccessMode);
                    Assert.Equal(new[] { MapType.Bing_Map, MapType.OpenStreet_Map }, saved.AllowedMapTypesCopy.OrderBy(t => t).ToArray());
                    // The lowest zoom written to the vendor file was 10.
                    Assert.Equal(10, saved.CacheStats.MinZoom);
                    string local = Path.Combine(folder.Path, "GMap.NET", "TileDBv5", "en", "Data.gmdb");
                    // Querying the local cache shows that tiles of both types were copied into it.
                    Assert.Equal(new[] { MapType.Bing_Map, MapType.OpenStreet_Map }, new GPSHandler.GMapQuery(local).RunQuery(local).MapTypes.OrderBy(t => t).ToArray());
                }
                finally
                {
                    // Restores the variable, deleting it if it was unset before, so later tests
                    // find their usual data folder.
                    Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
                    GMaps.Instance.PrimaryCache = cache;
                }
            }
        }

        [Fact]
        public void RequestOfflineMapShowsTheRequestWhenNoMailProgramOpens()
        {
            using (TestFolder folder = new TestFolder())
            {
                string path = WriteSettings(folder);
                using (SettingsEditorWindow editor = new SettingsEditorWindow(path, FullLicense))
                {
                    Control panel = editor.Select("GPS");
                    string request = null;
                    // The handler is registered before the link is raised. Inside it, a second
                    // handler waits for the window that shows the request, reads its text and
                    // closes it.
                    FormRunner.RespondTo<OfflineMapSelectorDialog>(dialog =>
                    {
                        GPSMapControl map = MapOf(dialog);
                        map.Position = new PointLatLng(39.74, -104.99);
                        map.Zoom = 11;
                        Find<Button>(dialog, "btnOK").PerformClick();
                        FormRunner.RespondTo<OfflineMapSelectionDisplay>(display =>
                        {
                            request = Find<TextBox>(display, "txtRequest").Text;
                            display.Close();
                        });
                    });
                    // With no mail program to open, the editor shows the request text in a window,
                    // which the handler above captures.
                    FormRunner.Raise(Find<KryptonLinkLabel>(panel, "kryptonLinkLabel1"), "LinkClicked");
                    Assert.Contains("Center: {Lat=39.74, Lng=-104.99}", request);
                    Assert.Contains("Zoom: 11", request);
                    // The requested map types are the two that WriteSettings allowed, joined by a
                    // comma.
                    Assert.Contains("Google_Map,OpenStreet_Map", request);
                }
            }
        }

        [Fact]
        public void ViewPresetsAreAddedSetOnTheMapRenamedAndDeleted()
        {
            using (TestFolder folder = new TestFolder())
            {
                // The file starts with one preset, Old Depot, which the test deletes later.
                string path = WriteSettings(folder, more: s => s.gpsSettings.AddPreset(new GPSViewPreset("Old Depot", 40, -105, 10)));
                PointLatLng depot;
                using (SettingsEditorWindow editor = new SettingsEditorWindow(path, FullLicense))
                {
                    editor.Select("GPS", "View Presets");
                    editor.Press("Add View Preset");
                    Assert.Equal("Preset 1", editor.Form.Editor.SelectedTreeNode.Text);
                    GPSMapControl map = MapOf(editor.Form.Editor.SelectedTreeNode.GetSettingsControl());
                    // The panel's zoom-in button is pressed once before the drag; the saved zoom
                    // checked below is 5.
                    Find<KryptonButton>(map.Parent, "btnZoomIn").PerformClick();
                    Drag(map, map.Position, new PointLatLng(map.Position.Lat + 1, map.Position.Lng + 1));
                    // The position after the drag is what the preset must store.
                    depot = map.Position;
                    Assert.True(editor.Rename(editor.Node("GPS", "View Presets", "Preset 1"), "Depot"));
                    editor.Select("GPS", "View Presets", "Old Depot");
                    // Deleting asks for confirmation, which is answered Yes.
                    Answering(() => editor.Press("Delete Preset"), "Yes");
                    Assert.Equal(new[] { "Depot" }, editor.Texts("GPS", "View Presets"));
                    editor.Save();
                }

                GPSViewPreset saved = Reload(path).gpsSettings.PresetsCopy.Single();
                Assert.Equal("Depot", saved.ViewName);
                Assert.Equal(5, saved.Zoom);
                Assert.Equal(depot.Lat, saved.Lat, 6);
                Assert.True(Math.Abs(saved.Lat - 39.5) > 0.5);
                using (GPSForm form = OpenQuickMap(path, folder))
                {
                    Assert.Equal("Depot", FormRunner.Find<ViewPresetButton>(form).Single().Presets.Single().ViewName);
                    // The Quick Map opens on the only preset's position, matched to six decimals.
                    Assert.Equal(saved.Lat, MapOf(form).Position.Lat, 6);
                    Assert.Equal(saved.Lng, MapOf(form).Position.Lng, 6);
                }
            }
        }

        [Fact]
        public void APresetCannotTakeAnotherPresetsName()
        {
            using (TestFolder folder = new TestFolder())
            {
                string path = WriteSettings(folder, more: s => s.gpsSettings.AddPreset(new GPSViewPreset("Depot", 40, -105, 10)));
                using (SettingsEditorWindow editor = new SettingsEditorWindow(path, FullLicense))
                {
                    editor.Select("GPS", "View Presets");
                    editor.Press("Add View Preset");
                    // Rename refuses depot because it matches Depot apart from case, so the new
                    // preset keeps the name Preset 1.
                    Assert.False(editor.Rename(editor.Node("GPS", "View Presets", "Preset 1"), "depot"));
                    editor.Save();
                }
                Assert.Equal(new[] { "Depot", "Preset 1" }, Reload(path).gpsSettings.PresetsCopy.Select(p => p.ViewName));
            }
        }

        [Fact]
        public void CallboxesAreAddedPlacedOnTheMapAndRemoved()
        {
            using (TestFolder folder = new TestFolder())
            {
                string path = WriteSettings(folder);
                using (SettingsEditorWindow editor = new SettingsEditorWindow(path, FullLicense))
                {
                    Control panel = editor.Select("Callboxes");
                    KryptonButton add = Find<KryptonButton>(panel, "addButton");
                    Table table = Find<Table>(panel, "callboxList");
                    add.PerformClick();
                    add.PerformClick();
                    // After two adds, the add button is disabled.
                    Assert.False(add.Enabled);
                    // The location dialog opens from a click on the first row's location cell;
                    // this handler answers it when it appears.
                    FormRunner.RespondTo<GpsLocationSelectForm>(dialog =>
                    {
                        dialog.Zoom = 15;
                        GMap.NET.WindowsForms.GMapControl map = Find<GMap.NET.WindowsForms.GMapControl>(dialog, "map");
                        map.Position = new PointLatLng(39.70, -104.95);
                        // A click brings the point clicked under the cross.
                        GPoint at = map.FromLatLngToLocal(new PointLatLng(39.7392, -104.9903));
                        // Down and up at the same pixel make a click with no drag.
                        FormRunner.Call(map, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, (int)at.X, (int)at.Y, 0));
                        FormRunner.Call(map, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, (int)at.X, (int)at.Y, 0));
                        Find<Button>(dialog, "btnOK").PerformClick();
                    });
                    Row first = table.TableModel.Rows[0];
                    // Clicking column 1 of the first row opens the location dialog handled above.
                    // Afterwards the cell reads Set.
                    FormRunner.Call(table, "OnCellClick", new XPTable.Events.CellMouseEventArgs(first.Cells[1], 0, 1, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                    Assert.Equal("Set", first.Cells[1].Text);
                    // Column 0 holds the radio id as an unsigned integer.
                    first.Cells[0].Data = 77u;
                    // Selects the cells of the second row, so Remove deletes that callbox and Add
                    // is enabled again.
                    table.TableModel.Selections.SelectCells(1, 0, 1, 3);
                    Find<KryptonButton>(panel, "removeButton").PerformClick();
                    Assert.True(add.Enabled);
                    editor.Save();
                }

                Callbox saved = Reload(path).settings.callboxSettings.Callboxes.Single();
                Assert.Equal(77u, saved.RadioId);
                // The saved location is the clicked point, not the dialog's starting centre,
                // matched to three decimals.
                Assert.Equal(39.7392, saved.Location.Lat, 3);
                Assert.Equal(-104.9903, saved.Location.Lon, 3);
                Assert.Equal(15, saved.Location.Zoom);
            }
        }

        [Fact]
        public void NoCallboxIsAddedBeyondTheLicensedCount()
        {
            using (TestFolder folder = new TestFolder())
            {
                string path = WriteSettings(folder);
                // A licence whose callbox count is one, as the label checked below reports.
                DispatchLicenseSettings oneCallbox = new DispatchLicenseSettings("1", false, 4, true, 10, true, true, true, 1, null);
                using (SettingsEditorWindow editor = new SettingsEditorWindow(path, oneCallbox))
                {
                    Control panel = editor.Select("Callboxes");
                    KryptonButton add = Find<KryptonButton>(panel, "addButton");
                    add.PerformClick();
                    add.PerformClick();
                    // The second press adds nothing once the licensed count is reached.
                    Assert.Single(Find<Table>(panel, "callboxList").TableModel.Rows);
                    Assert.Equal("1 out of 1 callboxes configured.", Find<KryptonLabel>(panel, "licenseLbl").Text);
                    editor.Save();
                }
                Assert.Single(Reload(path).settings.callboxSettings.Callboxes);
            }
        }
    }
}
