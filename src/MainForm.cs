/*
 * Renames another top-level window, found by its exact title through user32, and fills that title
 * from a separate helper program. On construction the helper is written to WindowFinder.exe in the
 * working directory from an embedded resource, unless an existing file's MD5 digest matches a
 * fixed value. The finder button runs the helper on a background thread. Each line it prints loses
 * its first character and goes into the title box through Invoke. A static flag blocks a second
 * start while a run is active.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace WindowRenamer
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// With a null class name, FindWindow matches any window class by exact title and returns
        /// IntPtr.Zero when nothing matches.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        public static extern void SetWindowText(IntPtr hWnd, string lpString);

        //static bool var
        private static bool startedFinder = false;
        
        //methods
        public MainForm()
        {
            InitializeComponent();
            // Runs at every start, so a changed or missing helper file is restored before the
            // finder button can launch it.
            ExpandWindowFinder();
        }

        /// <summary>
        /// On success the find box takes the new title, so another click targets the same window
        /// under its new name.
        /// </summary>
        private void btnRename_Click(object sender, EventArgs e)
        {
            if (RenameWindow(txtFindWindow.Text, txtNewName.Text))
                txtFindWindow.Text = txtNewName.Text;
        }

        private void txtNewName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Sender and args are unused, so nulls are fine.
            if (e.KeyChar == (char)Keys.Enter)
                btnRename_Click(null, null);
        }

        /// <summary>
        /// Both a failed lookup and any exception end in the single error box and a false result,
        /// which leaves the find box unchanged.
        /// </summary>
        static bool RenameWindow(string windowName, string newWindowName)
        {
            try
            {
                IntPtr windowHwnd = FindWindow(null, windowName);
                if (windowHwnd == IntPtr.Zero)
                    throw new ArgumentException("No window has this title.", nameof(windowName));
                SetWindowText(windowHwnd, newWindowName);
                return true;
            }
            catch
            {
                MessageBox.Show("Window could not renamed!", "ERROR!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return false;
        }

        private void buttonFindWindow_Click(object sender, EventArgs e)
        {
            // The flag is set on the UI thread before the thread starts, so a quick second click
            // cannot launch another helper.
            if (File.Exists("WindowFinder.exe") && !startedFinder)
            {
                startedFinder = true;

                ThreadStart threadStart = delegate
                {
                    Process WindowFinderProcess = new Process();
                    WindowFinderProcess.StartInfo.FileName = "WindowFinder.exe";
                    WindowFinderProcess.StartInfo.RedirectStandardOutput = true;
                    WindowFinderProcess.StartInfo.UseShellExecute = false;
                    WindowFinderProcess.Start();

                    // The inner loop drains the available output, and the outer loop polls every
                    // 16 ms until the helper exits.
                    while (!WindowFinderProcess.HasExited)
                    {
                        while (!WindowFinderProcess.StandardOutput.EndOfStream)
                        {
                            string line = WindowFinderProcess.StandardOutput.ReadLine();
                            if (txtFindWindow.InvokeRequired)
                            {
                                ThreadStart threadUpdater = delegate
                                {
                                    // The first character of each line is dropped; for example, a
                                    // line "xNotepad" puts "Notepad" in the box.
                                    txtFindWindow.Text = line.Substring(1);
                                };
                                try
                                {
                                    Invoke(threadUpdater);
                                }
                                catch (InvalidOperationException)
                                {
                                    // The form was closed while the finder ran, so the line is dropped.
                                }
                            }
                            else
                                txtFindWindow.Text = line.Substring(1);
                        }
                        Thread.Sleep(16);
                    }

                    // The flag is cleared only after the helper exits, which allows the button to
                    // start a new run.
                    WindowFinderProcess.Dispose();
                    startedFinder = false;
                };
                // A background thread, so that closing the form ends the program.
                Thread findThread = new Thread(threadStart) { IsBackground = true };
                findThread.Start();
            }
        }
        
        /// <summary>
        /// Each byte becomes two characters, high nibble first; for example, 0xAF gives 10 → 'a'
        /// and 15 → 'f', so "af".
        /// </summary>
        string BytesToStringHex(byte[] bytes)
        {
            char[] hexChars = new char[bytes.Length * 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                var currentByte = bytes[i];
                // Lowercase hex, e.g. 0x3C becomes "3c", to match the lowercase literal it is
                // compared with.
                hexChars[i * 2] = (char)((((currentByte >> 4) & 0xf) < 0xa) ? (((currentByte >> 4) & 0xf) + '0') : (((currentByte >> 4) & 0xf) + 'a' - 10));
                hexChars[i * 2 + 1] = (char)(((currentByte & 0xf) < 0xa) ? ((currentByte & 0xf) + '0') : ((currentByte & 0xf) + 'a' - 10));
            }
            return new string(hexChars);
        }

        void ExpandWindowFinder()
        {
            Assembly thisExe = Assembly.GetExecutingAssembly();
            bool writeFile = false;
            if (File.Exists("WindowFinder.exe"))
            {
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                md5.ComputeHash(File.ReadAllBytes("WindowFinder.exe"));
                // A mismatched digest marks the file for rewriting, and the file is deleted first.
                writeFile = BytesToStringHex(md5.Hash) != "794b922b692cf492e3a970ddd4378e4c";

                if (writeFile)
                    File.Delete("WindowFinder.exe");
            }
            // The file is written when it was deleted or never existed. FileMode.CreateNew throws
            // if the file is already present, which is why the delete comes before this step.
            if (writeFile || !File.Exists("WindowFinder.exe"))
            {
                using (Stream file = thisExe.GetManifestResourceStream("WindowRenamer.ReturnWindow.exe"))
                {
                    using (FileStream fStream = new FileStream("WindowFinder.exe", FileMode.CreateNew, FileAccess.Write))
                    {
                        fStream.Position = 0;
                        
                        // Copies the resource one byte at a time until the read position reaches
                        // the stream's length.
                        while (file.Position < file.Length)
                            fStream.WriteByte((byte)file.ReadByte());

                        fStream.Position = 0;
                        file.Position = 0;
                    }
                }
            }
        }
    }
}
