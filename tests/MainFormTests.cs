using System;
using System.Drawing;
using System.IO;
using System.Reflection;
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
            return form.Controls[name];
        }

        static Form ShowTarget(string title)
        {
            Form target = new Form { Text = title, StartPosition = FormStartPosition.Manual, Location = new Point(400, 300), Size = new Size(200, 100) };
            target.Show();
            Application.DoEvents();
            return target;
        }

        [Fact]
        public void StartReplacesAStaleFinderWithTheEmbeddedOne()
        {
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

                Assert.NotEqual(IntPtr.Zero, MainForm.FindWindow(null, "Renamed Once"));
                Assert.Equal(IntPtr.Zero, MainForm.FindWindow(null, "Rename Target"));
                Assert.Equal("Renamed Once", Find(form, "txtFindWindow").Text);

                MethodInfo keyPress = typeof(MainForm).GetMethod("txtNewName_KeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
                Find(form, "txtNewName").Text = "Renamed Twice";
                keyPress.Invoke(form, new object[] { null, new KeyPressEventArgs('a') });
                Assert.NotEqual(IntPtr.Zero, MainForm.FindWindow(null, "Renamed Once"));

                keyPress.Invoke(form, new object[] { null, new KeyPressEventArgs('\r') });
                Assert.NotEqual(IntPtr.Zero, MainForm.FindWindow(null, "Renamed Twice"));
                Assert.Equal("Renamed Twice", Find(form, "txtFindWindow").Text);
            }
        }
    }
}
