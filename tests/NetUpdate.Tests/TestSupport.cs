/*
 * Sets up what the NetUpdate tests run against. Installation builds a throwaway folder tree under
 * the temp path, with files that carry chosen write times, patch.xml notes and optional immutable
 * flags, and deletes it all on Dispose. StandIn starts an SSO service host on a free loopback port
 * with its own data file and points Program.SsoServicePath at it. Its Dispose disconnects the
 * static Program.Client before closing the host. Ui reaches private form members by reflection,
 * drives WinForms by pumping messages, and opens a MainForm on an Installation without showing it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using Dorlevel.Services.SsoAdminConsole.Config;
using NUnit.Framework;

namespace NetUpdate.Tests
{
    /// <summary>
    /// A Dorlevel installation in a temp folder: product folders, patch folders and their files.
    /// </summary>
    sealed class Installation : IDisposable
    {
        /// <summary>
        /// Two fixed write times, Old before New, so a file can be made older or newer than
        /// another.
        /// </summary>
        public static readonly DateTime Old = new DateTime(2024, 1, 1);
        public static readonly DateTime New = new DateTime(2025, 1, 1);
        // Assemblies with file versions 3.14.0.0, 1.0.0.0 and "6, 1, 7600, 16385".
        public static readonly string Version3 = typeof(Assert).Assembly.Location;
        public static readonly string Version1 = typeof(MainForm).Assembly.Location;
        public static readonly string CommaVersion = typeof(Installation).Assembly.Location;

        /// <summary>
        /// A GUID in N format (32 hex digits, no dashes) gives each Installation its own root. The
        /// root exists only once a folder or file has been made under it.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "netupdate-" + Guid.NewGuid().ToString("N"));
        private readonly List<string> protectedFiles = new List<string>();

        /// <summary>
        /// Each folder is relative to Root and may use backslashes. For example, "a\\b" creates
        /// Root/a/b on Linux.
        /// </summary>
        public Installation(params string[] folders)
        {
            foreach (string folder in folders)
                Directory.CreateDirectory(PathOf(folder));
        }

        public string PathOf(string relative)
        {
            // Backslashes become the platform separator, so the same relative names work on Linux,
            // where Path.Combine would otherwise keep "a\\b" as one file name.
            return Path.Combine(Root, relative.Replace('\\', Path.DirectorySeparatorChar));
        }

        /// <summary>
        /// Writes a file (a copy of copyOf, else text) with the given write time.
        /// </summary>
        public string File(string relative, DateTime date, string copyOf = null)
        {
            string path = PathOf(relative);
            // Parent folders are created first. File.Copy overwrites an existing target, and a
            // text file holds its own relative path, so each text file has distinct content.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            if (copyOf != null)
                System.IO.File.Copy(copyOf, path, true);
            else
                System.IO.File.WriteAllText(path, relative);
            // The time is set last, so it replaces whatever time the write or copy left.
            System.IO.File.SetLastWriteTime(path, date);
            return path;
        }

        /// <summary>
        /// Writes a patch.xml; each note is "file|description" or "file|description|link".
        /// </summary>
        public void Notes(string patch, params string[] notes)
        {
            // For example, "a.dll|Fix" becomes
            // <File><FileName>a.dll</FileName><Descriptions><Description>Fix</Description></Descriptions></File>.
            // A third part adds link="..." to Description.
            string xml = "<Files>" + string.Concat(notes.Select(n => n.Split('|')).Select(n =>
                "<File><FileName>" + n[0] + "</FileName><Descriptions><Description" +
                (n.Length > 2 ? " link=\"" + n[2] + "\"" : "") + ">" + n[1] + "</Description></Descriptions></File>")) + "</Files>";
            Directory.CreateDirectory(PathOf(patch));
            System.IO.File.WriteAllText(Path.Combine(PathOf(patch), "patch.xml"), xml);
        }

        /// <summary>
        /// Makes a file that no user may write, root included (chattr +i); Dispose lifts it.
        /// </summary>
        public void Protect(string relative)
        {
            // The flag is set before the path is recorded, so a chattr that fails, which fails the
            // test, leaves nothing for Dispose to unset.
            Chattr("+i", PathOf(relative));
            protectedFiles.Add(PathOf(relative));
        }

        private static void Chattr(string flag, string path)
        {
            // Runs chattr directly rather than through a shell and waits for it to exit. A
            // non-zero exit fails the test with a hint that root is needed.
            using (Process chattr = Process.Start(new ProcessStartInfo("chattr", flag + " \"" + path + "\"") { UseShellExecute = false }))
            {
                chattr.WaitForExit();
                Assert.That(chattr.ExitCode, Is.EqualTo(0), "chattr " + flag + " needs root.");
            }
        }

        public void Dispose()
        {
            // Flags are lifted first, because Directory.Delete cannot remove an immutable file.
            protectedFiles.ForEach(f => Chattr("-i", f));
            Directory.Delete(Root, true);
        }
    }

    /// <summary>
    /// The SSO stand-in on a free loopback port; Program.SsoServicePath points at it.
    /// </summary>
    sealed class StandIn : IDisposable
    {
        private const string Data = @"<SsoStandIn>
  <User Id=""1"" Username=""admin"" Password=""dorlevel"" />
  <Login UId=""u-1"" Pid=""11"" AppId=""1"" Username=""ahmet"" AppName=""TemelSet"" ComputerName=""PC1"" />
  <Login UId=""u-2"" Pid=""22"" AppId=""2"" Username=""ayse"" AppName=""Personel"" ComputerName=""PC2"" />
</SsoStandIn>";

        public readonly string Address;
        private readonly ServiceHost host;
        private readonly string dataFile = Path.GetTempFileName();

        public StandIn()
        {
            // Binding port 0 lets the OS pick a free port. The listener is stopped so the host can
            // bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Address = "localhost:" + port + "/DorlevelSsoService";
            System.IO.File.WriteAllText(dataFile, Data);
            host = SsoStandIn.Program.Start("net.tcp://" + Address, dataFile);
            Program.SsoServicePath = Address;
        }

        public void Dispose()
        {
            // Program.Client is a private static field, read by reflection. It is disconnected
            // before the host closes, while its channel can still close normally.
            var client = (SsoClient)typeof(Program).GetField("Client", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            if (client != null)
                client.Disconnect();
            host.Close();
            System.IO.File.Delete(dataFile);
        }
    }

    static class Ui
    {
        public static T Field<T>(object owner, string name)
        {
            // Only instance fields visible on the runtime type are found. A private field of a
            // base class is not found; GetField then returns null and GetValue throws
            // NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        public static void Click(object owner, string name)
        {
            object item = Field<object>(owner, name);
            // Anything that is not a ToolStripItem is cast to Button, so any other control type
            // throws InvalidCastException.
            if (item is ToolStripItem)
                ((ToolStripItem)item).PerformClick();
            else
                ((Button)item).PerformClick();
        }

        public static bool IsMessageBox(Form form)
        {
            // The message box form is matched by its type name rather than by its type.
            return form.GetType().Name == "MessageBoxForm";
        }

        public static string MessageText(Form box)
        {
            return Field<string>(box, "msgbox_text");
        }

        /// <summary>
        /// Runs show while a timer hands each form that opens meanwhile to answer, on the form's own thread.
        /// </summary>
        public static void Answer(Action show, Action<Form> answer)
        {
            // seen makes sure each form is answered once, even though later ticks keep finding it
            // open.
            var seen = new HashSet<Form>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList copies OpenForms first, because answer may close forms and change the
                    // collection. BeginInvoke posts the answer rather than running it inside the
                    // tick.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                        if (form.Visible && seen.Add(form))
                            form.BeginInvoke((MethodInvoker)(() => answer(form)));
                };
                timer.Start();
                // A modal show runs its own message loop, which keeps raising Tick. The timer is
                // disposed once show returns.
                show();
            }
        }

        public static void Pump(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            // done is checked before each round, so a condition that is already true returns at
            // once. After 20 s the test fails rather than hanging.
            while (!done())
            {
                Application.DoEvents();
                Thread.Sleep(10);
                if (watch.ElapsedMilliseconds > 20000)
                    Assert.Fail("Timed out waiting for the form.");
            }
        }

        /// <summary>
        /// A MainForm on the installation, as MainForm_Load fills it, once its details thread is done.
        /// </summary>
        public static MainForm OpenMainForm(Installation installation, string temelset = "ENTERPRISE", string personel = "ENTERPRISE")
        {
            // As under a debugger on Windows: a control touched from the details or copy thread throws.
            Control.CheckForIllegalCrossThreadCalls = true;
            var form = new MainForm();
            CreateHandles(form);
            form.DorlevelDirectory = installation.Root;
            form.TemelsetVersion = temelset;
            form.PersonelVersion = personel;
            form.GetPatches();
            form.FillGrid();
            // Waits until btnRefresh is enabled again, within Pump's 20 s limit.
            Pump(() => Field<ToolStripButton>(form, "btnRefresh").Enabled);
            // ProcessActionButtons runs last on the details thread.
            var watch = Stopwatch.StartNew();
            // Nothing signals the end of that last step, so a fixed 300 ms of pumping lets its
            // Invoke run.
            Pump(() => watch.ElapsedMilliseconds > 300);
            return form;
        }

        // Handles for Invoke from the details thread, as a shown form has them; Load is not raised.
        private static void CreateHandles(Control control)
        {
            // Reading Handle forces the handle to be created; the value itself is unused.
            // Recursion reaches every nested control.
            IntPtr handle = control.Handle;
            foreach (Control child in control.Controls)
                CreateHandles(child);
        }

        public static List<MainForm.DorlevelFile> Files(MainForm form)
        {
            // DataSource is cast to the file list, so a grid bound to anything else throws.
            return (List<MainForm.DorlevelFile>)Field<DataGridView>(form, "dgFiles").DataSource;
        }

        public static MainForm.DorlevelFile File(MainForm form, string fileName)
        {
            // Single throws when no file, or more than one, has that name.
            return Files(form).Single(f => f.FileName == fileName);
        }
    }
}
