using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NMS_PCBANKS_Explorer.Tests
{
    /// <summary>
    /// Opens the real window as the program does, with a working folder made for the test as the
    /// current directory (NMS_FOLDER.txt naming the sample game in stubs/, and the sample listing)
    /// and an ini beside the executable that already names an unpack folder, so no dialog blocks.
    /// </summary>
    internal sealed class FormSession : IDisposable
    {
        internal static readonly string Stubs = FindStubs();
        internal static readonly string IniPath = Path.GetDirectoryName(Application.ExecutablePath) + @"\NMS_PCBANKS_Explorer.ini";
        internal readonly string WorkFolder = Path.Combine(Path.GetTempPath(), "nms-" + Guid.NewGuid().ToString("N"));
        internal readonly FormNMSPakExplorer Form;
        private readonly string PreviousDirectory = Environment.CurrentDirectory;

        internal FormSession(string ini = null)
        {
            Directory.CreateDirectory(Path.Combine(WorkFolder, "out"));
            System.IO.File.WriteAllText(Path.Combine(WorkFolder, "NMS_FOLDER.txt"), Path.Combine(Stubs, "game") + "\n");
            System.IO.File.Copy(Path.Combine(Stubs, "NMS_FULL_pak_list.txt"), Path.Combine(WorkFolder, "NMS_FULL_pak_list.txt"));
            System.IO.File.WriteAllText(IniPath, ini ?? "[USER]\nunpack_path=" + Path.Combine(WorkFolder, "out") + "\n");
            Environment.CurrentDirectory = WorkFolder;
            Form = new FormNMSPakExplorer();
            Form.Show();
            Pump(300);
        }

        internal TriStateTreeView Tree
        {
            get { return (TriStateTreeView)Form.TPPAKs.Controls[0]; }
        }

        /// <summary>
        /// Types the term in the search box and presses Search, as a user does.
        /// </summary>
        internal void Search(string term)
        {
            Form.TBsearchFor.Text = term;
            Form.BtnSearch.PerformClick();
        }

        /// <summary>
        /// Runs the message loop for a while, so Shown, layout and Timer1 get their turn.
        /// </summary>
        internal static void Pump(int milliseconds)
        {
            var watch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            while (watch.ElapsedMilliseconds < milliseconds);
        }

        public void Dispose()
        {
            if (!Form.IsDisposed)
            {
                Form.Close();
            }
            Form.Dispose();
            System.IO.File.Delete(IniPath);
            Environment.CurrentDirectory = PreviousDirectory;
            Directory.Delete(WorkFolder, true);
        }

        private static string FindStubs()
        {
            var folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(folder.FullName, "stubs")))
            {
                folder = folder.Parent;
            }
            return Path.Combine(folder.FullName, "stubs");
        }
    }
}
