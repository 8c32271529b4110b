/*
 * Exercises console controls on live WinForms forms: click logging and screen capture by a message
 * filter, a touch filter, the group list's GPS-visibility eyes and search box, the VU meter's
 * painted column, and the color picker dialog. Each test shows a Form so its controls get window
 * handles. It then drives them with synthetic Windows messages, calls made through FormRunner, or
 * pixel reads from DrawToBitmap rather than real input. The group-list test starts a controller on
 * a gateway process and calls Shutdown in finally, so the controller stops even when an assertion
 * fails.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using DispatchCore.Controls;
using GPSHandler;
using SelvoRix.UserListDockingPanel;
using SlimDirectSoundAudio;
using SubscriberListControl;
using TurboVUi;
using TurboVUiAudioLib;
using Xunit;

namespace SelvoRix.Tests
{
    /// <summary>
    /// xUnit runs tests of one collection one after another, so nothing in the "Forms" collection
    /// runs in parallel with these tests.
    /// </summary>
    [Collection("Forms")]
    public class ConsoleControlTests
    {
        /// <summary>
        /// The message is addressed to target's window handle with zero wParam and lParam; reading
        /// Handle creates the handle if the control has none yet. A true result would mean the
        /// filter swallowed the message and the control never receives it.
        /// </summary>
        private static bool Filter(IMessageFilter filter, Control target, WindowsMessage msg)
        {
            Message m = Message.Create(target.Handle, (int)msg, IntPtr.Zero, IntPtr.Zero);
            return filter.PreFilterMessage(ref m);
        }

        [Fact]
        public void ClickLoggerLogsClicksAndSavesScreenshotsInTheLogFolder()
        {
            // The usings are disposed in reverse order, so the form closes first and the log path
            // is restored before the temporary folder goes away; every log line and screenshot of
            // this test lands in that folder.
            using (TestFolder folder = new TestFolder())
            using (ConsoleKit.LogTo(folder.Path))
            using (Form form = new Form { Text = "Dispatch" })
            {
                KryptonButton send = new KryptonButton { Name = "sendButton", Text = "Send" };
                Panel panel = new Panel();
                panel.Controls.Add(send);
                form.Controls.Add(panel);
                form.Show();
                ScreenCaptureMessageFilter filter = new ScreenCaptureMessageFilter();
                // A new filter is off: it must pass the click through and log nothing, which Log
                // reports as an empty string because the log file has not been written.
                Assert.False(Filter(filter, send, WindowsMessage.WM_LBUTTONDOWN));
                Assert.Equal("", ConsoleKit.Log(folder.Path));

                filter.Enabled = true;
                filter.EnableScreenCapture = true;
                // With both switches on, each button message is logged and captured, so a down and
                // an up give exactly two "Screen *.png" files, and the filter still returns false
                // so the button gets its click.
                Assert.False(Filter(filter, send, WindowsMessage.WM_LBUTTONDOWN));
                Assert.False(Filter(filter, send, WindowsMessage.WM_LBUTTONUP));
                // ParentText shows the form's caption "Dispatch" even though the button sits in a
                // Panel, so the logged parent is the top-level form, not the direct container.
                Assert.Contains("DEBUG: MouseEvent: WM_LBUTTONDOWN  -  Name=sendButton, Text=Send, ParentText=Dispatch", ConsoleKit.Log(folder.Path));
                string[] shots = Directory.GetFiles(folder.Path, "Screen *.png");
                Assert.Equal(2, shots.Length);
                Assert.Contains(shots, s => s.EndsWith("WM_LBUTTONUP.png"));
                using (Image shot = Image.FromFile(shots[0]))
                {
                    // A screenshot spans SystemInformation.VirtualScreen, the rectangle covering
                    // all monitors, not just the form.
                    Assert.Equal(SystemInformation.VirtualScreen.Size, shot.Size);
                }

                // A handle that belongs to no control of this form is passed through and must not
                // add a third screenshot.
                Message foreign = Message.Create(new IntPtr(12345), (int)WindowsMessage.WM_LBUTTONDOWN, IntPtr.Zero, IntPtr.Zero);
                Assert.False(filter.PreFilterMessage(ref foreign));
                Assert.Equal(2, Directory.GetFiles(folder.Path, "Screen *.png").Length);
            }
        }

        [Fact]
        public void TouchFilterLetsMouseClicksThrough()
        {
            using (Form form = new Form())
            {
                KryptonButton button = new KryptonButton { Text = "PTT" };
                form.Controls.Add(button);
                form.Show();
                // Even when enabled, the touch filter must let mouse down, mouse up and a
                // pointer-up reach the button, and IsTouched must stay false.
                EloTouchMessageFilter filter = new EloTouchMessageFilter { Enabled = true };
                Assert.False(Filter(filter, button, WindowsMessage.WM_LBUTTONDOWN));
                Assert.False(Filter(filter, button, WindowsMessage.WM_LBUTTONUP));
                Assert.False(Filter(filter, button, WindowsMessage.WM_POINTERUP));
                Assert.False(filter.IsTouched);
            }
        }

        [Fact]
        public void GroupListShowsTheGatewaysGroupsAndItsEyeSetsGpsVisibility()
        {
            using (StandInProcess gateway = new StandInProcess("Gateway.exe", ""))
            {
                // ConsoleKit.Start returns only after the truck is reachable and three subscribers
                // are listed, so the view built below has its groups from the start.
                DispatchController controller = ConsoleKit.Start(gateway);
                try
                {
                    using (Form form = new Form { Size = new Size(400, 500) })
                    {
                        TurboVUiGroupListView view = new TurboVUiGroupListView(controller.DispatchUserList) { Dock = DockStyle.Fill };
                        form.Controls.Add(view);
                        form.Show();
                        SubscriberGPSVisibilityManager visibility = new SubscriberGPSVisibilityManager(new User[0]);
                        view.GPSLicenseManager = controller.GPSLicenseManager;
                        view.GPSVisibilityManager = visibility;
                        GPSVisibilityChanged changed = null;
                        view.OnGPSVisibilityChanged += (s, e) => changed = e;

                        // The names are sorted before comparing, so the test does not depend on
                        // the order GetAllGroups returns. "All" must hold all three subscribers,
                        // while Fleet holds the two trucks.
                        Assert.Equal(new[] { "All", "Fleet", "North", "Patrol" }, view.GetAllGroups().Select(g => g.Name).OrderBy(n => n));
                        SubscriberGroup fleet = view.GetGroupByName("Fleet");
                        Assert.Equal(new[] { "Truck 12", "Truck 13" }, fleet.SubscriberListView.GetAllSubscribers().Select(i => i.User.name));
                        Assert.Equal(3, view.GetGroupByName("All").SubscriberListView.GetAllSubscribers().Length);

                        // The eye is the only button spec on the group's page with a Tag; it
                        // starts visible and unchecked.
                        ButtonSpecAny eye = fleet.KryptonPage.ButtonSpecs.Single(s => s.Tag != null);
                        Assert.True(eye.Visible);
                        Assert.Equal(ButtonCheckState.Unchecked, eye.Checked);
                        // One click on Fleet's eye makes Fleet visible. The event reports both
                        // Fleet members, the truck becomes visible and a radio outside Fleet stays
                        // hidden. The All eye turns indeterminate because only part of All is
                        // visible, and the truck's GPS status icon is checked.
                        FormRunner.Call(eye, "PerformClick");
                        Assert.True(changed.Visible);
                        Assert.Equal(2, changed.Users.Count);
                        Assert.True(visibility.IsVisible(ConsoleKit.Truck));
                        Assert.False(visibility.IsVisible(new User(2001, "Officer Diaz") { isMototrboRadio = true }));
                        ButtonSpecAny allEye = view.GetGroupByName("All").KryptonPage.ButtonSpecs.Single(s => s.Tag != null);
                        Assert.Same(view.GPSVisibleIndeterminate, allEye.Image);
                        SubscriberItem truck = view.GetSubscriberItem(ConsoleKit.Truck);
                        Assert.True(((CheckStatusIndicatorUI)truck.StatusIcons.Single(i => (string)i.Tag == TurboVUiGroupListView.GPS_TAG)).Checked);

                        // A second click reverses the first; with no subscriber visible, the All
                        // eye switches from the indeterminate image to the not-visible one.
                        FormRunner.Call(eye, "PerformClick");
                        Assert.False(changed.Visible);
                        Assert.False(visibility.IsVisible(ConsoleKit.Truck));
                        Assert.Same(view.GPSNotVisible, allEye.Image);
                    }
                }
                finally
                {
                    controller.Shutdown();
                }
            }
        }

        [Fact]
        public void GroupListSearchKeepsTheTypedTextAndListsTheMatches()
        {
            using (Form form = new Form())
            {
                SubscriberGroupListView view = new SubscriberGroupListView { Dock = DockStyle.Fill };
                form.Controls.Add(view);
                view.AddSubscriber("Command", new SubscriberItem(new User(1, "Chief")));
                view.AddSubscriber("Fleet", new SubscriberItem(ConsoleKit.Truck));
                form.Show();
                // Single fails unless the view holds exactly one TextBox, which is taken to be the
                // search box.
                TextBox search = FormRunner.Find<TextBox>(view).Single();
                search.Focus();
                foreach (char c in "chi")
                {
                    // A key goes to the box that has the focus.
                    FormRunner.Find<TextBox>(form).Where(t => t.Focused).ToList().ForEach(t => t.AppendText(c.ToString()));
                    // DoEvents lets the view handle each change before the next character. The
                    // focus check on the next pass fails if the search box loses focus while the
                    // list refreshes.
                    Application.DoEvents();
                }
                Assert.Equal("chi", search.Text);
                TabPage shown = FormRunner.Find<TabControl>(view).Single().SelectedTab;
                // Lower-case "chi" must match "Chief" and not the truck, so the selected tab's
                // list shows one subscriber and the match ignores case.
                Assert.Equal(new[] { "Chief" }, FormRunner.Find<SubscriberListView>(shown).Single().GetAllSubscribers().Select(i => i.User.name));
            }
        }

        /// <summary>
        /// The meter's middle column, bottom first.
        /// </summary>
        private static Color[] Column(Control meter)
        {
            // For a 40-pixel-high meter, Range gives rows 0 to 39 and Reverse turns that into 39
            // down to 0, so element 0 is the bottom row y = 39 and element 1 is the row above it.
            // All pixels are taken at x = Width / 2.
            using (Bitmap bitmap = new Bitmap(meter.Width, meter.Height))
            {
                meter.DrawToBitmap(bitmap, new Rectangle(Point.Empty, meter.Size));
                return Enumerable.Range(0, meter.Height).Reverse().Select(y => bitmap.GetPixel(meter.Width / 2, y)).ToArray();
            }
        }

        [Fact]
        public void VuMeterShowsTheMicrophoneWhilePushToTalkIsPressed()
        {
            using (Form form = new Form())
            {
                MiniVUMeter2 meter = new MiniVUMeter2();
                form.Controls.Add(meter);
                form.Show();
                TurboVUiRecorder microphone = new TurboVUiRecorder(new DirectSoundInputDevice(Guid.NewGuid()));
                meter.MonitorRecorder(microphone);
                // This snapshot is taken before any recorder state change; the last assertion
                // requires the meter to return to exactly these pixels.
                Color[] idle = Column(meter);
                Func<Color, bool> green = c => c.G > c.R + 60;
                Func<Color, bool> blue = c => c.B > 200 && c.R < 50 && c.G < 50;

                // The lowest bar turns green once the microphone delivers sound.
                microphone.SetState(RECORDERSTATE.pressToTalk, new AudioID(ConsoleKit.Truck, 1, 1));
                // Green means the green channel exceeds red by more than 60. Row 1, not row 0, is
                // polled until it turns green or the limit of 5 passes.
                Assert.True(FormRunner.PumpUntil(() => green(Column(meter)[1]), 5));

                // A loud buffer (half scale, about -6 dB) leaves its peak mark for a second.
                byte[] loud = new byte[800];
                // 800 bytes hold 400 16-bit samples: i = 0 writes +16384 into bytes 0-1, i = 2
                // writes -16384 into bytes 2-3, and i = 4 is positive again. BitConverter uses the
                // machine's byte order, which is little-endian on Windows.
                for (int i = 0; i < loud.Length; i += 2)
                {
                    BitConverter.GetBytes((short)(i % 4 == 0 ? 16384 : -16384)).CopyTo(loud, i);
                }
                // The buffer goes straight into the meter's private record handler, so the peak
                // comes from this buffer and not from the live device.
                FormRunner.Call(meter, "WaveInRecorder_OnRecordData", loud);
                // On the bottom-first column the index of the first blue pixel is the mark's
                // height in pixels. For a 40-pixel meter it must lie between 40 * 3 / 4 = 30 and
                // 40 * 9 / 10 = 36. Blue means B above 200 with R and G below 50.
                int mark = Array.FindIndex(Column(meter), c => blue(c));
                Assert.InRange(mark, meter.Height * 3 / 4, meter.Height * 9 / 10);

                // Going idle with a null id must clear both the bars and the peak mark, leaving
                // the same pixels as before recording.
                microphone.SetState(RECORDERSTATE.idle, null);
                Assert.Equal(idle, Column(meter));
            }
        }

        [Fact]
        public void ColorPickerPicksHueAlphaAndShadeAndAnswersOkOrCancel()
        {
            // The picker starts from blue at alpha 128, and SelectedColor must return exactly that
            // color before any interaction.
            using (SimpleAdobeColorPicker picker = new SimpleAdobeColorPicker(Color.FromArgb(128, 0, 0, 255)))
            {
                Assert.Equal(Color.FromArgb(128, 0, 0, 255).ToArgb(), picker.SelectedColor.ToArgb());
                VerticalColorSlider hue = FormRunner.Field<VerticalColorSlider>(picker, "sldColor");
                VerticalColorSlider alpha = FormRunner.Field<VerticalColorSlider>(picker, "sldAlpha");
                AdobeColorBox box = FormRunner.Field<AdobeColorBox>(picker, "colorBox");

                // The response is registered before ShowDialog, which blocks until a button closes
                // the dialog; the handler clicks the hue bar and then OK.
                FormRunner.RespondTo<SimpleAdobeColorPicker>(p =>
                {
                    // A third of the way up the hue bar is green.
                    FormRunner.Call(hue, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 20, 6 + (hue.Height - 12) * 2 / 3, 0));
                    FormRunner.Field<KryptonButton>(p, "btnOK").PerformClick();
                });
                Assert.Equal(DialogResult.OK, picker.ShowDialog());
                Color green = picker.SelectedColor;
                // OK must keep alpha 128 and give full green with at most a trace of blue.
                Assert.True(green.A == 128 && green.R == 0 && green.G == 255 && green.B < 10, green.ToString());

                FormRunner.RespondTo<SimpleAdobeColorPicker>(p =>
                {
                    // The alpha slider is clicked at its top, and the color box at its left edge
                    // halfway down.
                    FormRunner.Call(alpha, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 20, 6, 0));
                    FormRunner.Call(box, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, (box.Height - 1) / 2, 0));
                    FormRunner.Field<KryptonButton>(p, "btnCancel").PerformClick();
                });
                Assert.Equal(DialogResult.Cancel, picker.ShowDialog());
                Color shade = picker.SelectedColor;
                // Cancel still returns the picks made in the dialog: alpha is now 255 and the
                // shade is a gray within 2 of 128 in every channel. SelectedColor is therefore not
                // rolled back.
                Assert.True(shade.A == 255 && shade.R == shade.G && shade.G == shade.B && Math.Abs(shade.R - 128) < 3, shade.ToString());
            }
        }
    }
}
