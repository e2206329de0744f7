/*
 * Drives MainForm against real top-level windows. Each test shows a target form at a fixed place,
 * works MainForm's controls by name, and checks the results through MainForm.FindWindow or the
 * text boxes. Helpers pump messages with Application.DoEvents so that windows, timers and modal
 * boxes are handled while a test waits. Private members are reached by reflection. The last test
 * also needs xdotool on the path to press the real mouse button.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WindowRenamer;
using Xunit;

// Each MainForm rewrites WindowFinder.exe in the working folder, so no two may be built at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WindowRenamer.Tests
{
    public class MainFormTests
    {
        static Control Find(Form form, string name)
        {
            // The string indexer matches only direct children by Name and returns null when none
            // matches, so a control nested in a panel would not be found.
            return form.Controls[name];
        }

        static Form ShowTarget(string title)
        {
            // The target covers x 400 to 600 and y 300 to 400, so the pointer spot (500, 350) used
            // by the finder test falls inside it.
            Form target = new Form { Text = title, StartPosition = FormStartPosition.Manual, Location = new Point(400, 300), Size = new Size(200, 100) };
            target.Show();
            // Handles pending messages so the target is shown and titled before a test searches
            // for it.
            Application.DoEvents();
            return target;
        }

        static void PumpUntil(Func<bool> done)
        {
            Stopwatch waited = Stopwatch.StartNew();
            // Gives up after 20 seconds without throwing, so each caller asserts the condition
            // again afterwards to report a timeout as a failure.
            while (!done() && waited.Elapsed < TimeSpan.FromSeconds(20))
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        // Clicks the button, closes the modal box that the click shows, and returns that box's title.
        static string ClickAndCloseModalBox(Button button)
        {
            string shown = null;
            // A Windows Forms timer ticks through the message loop, and the modal box runs its own
            // loop, so Tick fires while PerformClick is still blocked; if no modal box opens,
            // shown stays null.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    foreach (Form open in Application.OpenForms)
                        if (open.Modal)
                        {
                            shown = open.Text;
                            open.Close();
                            break;
                        }
                };
                timer.Start();
                button.PerformClick();
            }
            return shown;
        }

        static void Xdotool(string arguments)
        {
            // Waits for xdotool to exit so the mouse event has been sent before the test moves on.
            Process.Start("xdotool", arguments).WaitForExit();
        }

        [Fact]
        public void StartReplacesAStaleFinderWithTheEmbeddedOne()
        {
            // Puts a file with the wrong contents in place; the test expects that building
            // MainForm alone overwrites it with the embedded resource bytes.
            File.WriteAllText("WindowFinder.exe", "stale");

            using (new MainForm())
            using (MemoryStream embedded = new MemoryStream())
            {
                typeof(MainForm).Assembly.GetManifestResourceStream("WindowRenamer.ReturnWindow.exe").CopyTo(embedded);
                Assert.Equal(embedded.ToArray(), File.ReadAllBytes("WindowFinder.exe"));
            }
        }

        [Fact]
        public void RenameRetitlesTheWindowByButtonAndByEnterOnly()
        {
            using (Form target = ShowTarget("Rename Target"))
            using (MainForm form = new MainForm())
            {
                form.Show();
                Find(form, "txtFindWindow").Text = "Rename Target";
                Find(form, "txtNewName").Text = "Renamed Once";
                ((Button)Find(form, "btnRename")).PerformClick();

                // A zero handle means no top-level window has that title, so the rename must drop
                // the old title and also copy the new one into txtFindWindow.
                Assert.NotEqual(IntPtr.Zero, MainForm.FindWindow(null, "Renamed Once"));
                Assert.Equal(IntPtr.Zero, MainForm.FindWindow(null, "Rename Target"));
                Assert.Equal("Renamed Once", Find(form, "txtFindWindow").Text);

                // The private KeyPress handler is invoked directly with a null sender: 'a' must
                // leave the title alone, and only '\r' (Enter) must rename.
                MethodInfo keyPress = typeof(MainForm).GetMethod("txtNewName_KeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
                Find(form, "txtNewName").Text = "Renamed Twice";
                keyPress.Invoke(form, new object[] { null, new KeyPressEventArgs('a') });
                Assert.NotEqual(IntPtr.Zero, MainForm.FindWindow(null, "Renamed Once"));

                keyPress.Invoke(form, new object[] { null, new KeyPressEventArgs('\r') });
                Assert.NotEqual(IntPtr.Zero, MainForm.FindWindow(null, "Renamed Twice"));
                Assert.Equal("Renamed Twice", Find(form, "txtFindWindow").Text);

                Find(form, "txtFindWindow").Text = "No Such Window";
                // A title that matches no window makes the rename show a modal box titled "ERROR!"
                // and keeps the typed text.
                Assert.Equal("ERROR!", ClickAndCloseModalBox((Button)Find(form, "btnRename")));
                Assert.Equal("No Such Window", Find(form, "txtFindWindow").Text);
            }
        }

        [Fact]
        public void OpenFinderFillsFindWindowWithTheTitleUnderThePointer()
        {
            using (Form target = ShowTarget("Finder Target"))
            using (MainForm form = new MainForm())
            {
                form.Show();
                Cursor.Position = new Point(500, 350);
                ((Button)Find(form, "buttonFindWindow")).PerformClick();

                PumpUntil(() => Find(form, "txtFindWindow").Text == "Finder Target");
                Assert.Equal("Finder Target", Find(form, "txtFindWindow").Text);

                // Closing the form while the finder still prints must not crash the program.
                form.Close();
                Cursor.Position = new Point(5, 5);
                Thread.Sleep(200);
                // The finder exits when it sees the left button pressed, and MainForm is expected
                // to clear startedFinder afterwards even though the form is already closed.
                Xdotool("mousedown 1");
                Thread.Sleep(200);
                Xdotool("mouseup 1");
                FieldInfo startedFinder = typeof(MainForm).GetField("startedFinder", BindingFlags.NonPublic | BindingFlags.Static);
                PumpUntil(() => !(bool)startedFinder.GetValue(null));
                Assert.False((bool)startedFinder.GetValue(null));
            }
        }
    }
}
