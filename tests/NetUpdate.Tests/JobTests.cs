/*
 * NUnit end-to-end tests that drive the program's own forms, its Program entry points and its
 * SsoClient against a StandIn service and temporary Installation folders, one test per job. Tests
 * run in an STA apartment, and any dialog or message box raised by an action is handled by the
 * callback passed to Ui.Answer. Controls, private fields and private handlers are reached by their
 * names through Ui helpers and reflection, so renaming a designer field or handler breaks these
 * tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dorlevel.Framework.SsoService.SsoContracts.Enums;
using Dorlevel.Services.SsoAdminConsole.Config;
using NUnit.Framework;

namespace NetUpdate.Tests
{
    /// <summary>
    /// One test for each job of the program, through its own forms and client.
    /// </summary>
    [Apartment(ApartmentState.STA)]
    public class JobTests
    {
        [Test]
        public void Start_ReadsTheRegistryConnectsKeepsRefusedLicencesAndEndsOnLoginCancel()
        {
            using (var sso = new StandIn())
            {
                string registry = Path.Combine(Path.GetTempPath(), "netupdate-reg-" + Guid.NewGuid().ToString("N"));
                string key = Path.Combine(registry, "LocalMachine", "software", "dorlevel", "9.0");
                Directory.CreateDirectory(key);
                File.WriteAllText(Path.Combine(key, "values.xml"), "<values><value name=\"Sso\" type=\"string\">" + sso.Address + "</value></values>");
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
                Program.SsoServicePath = "localhost:1/DorlevelSsoService";
                bool loginShown = false;
                Exception error = null;

                // Main runs on its own STA thread so the test thread can wait for it with a
                // timeout. An exception thrown there is kept in error and asserted after the join
                // rather than lost on the other thread.
                var main = new Thread(() =>
                {
                    try
                    {
                        // Main is private and static, so it is found and invoked by reflection.
                        // The handler records whether the form it gets is a LoginForm and cancels
                        // it, which should end Main.
                        Ui.Answer(() => typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null), form =>
                        {
                            loginShown = form is LoginForm;
                            Ui.Click(form, "btnCancel");
                        });
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                });
                main.SetApartmentState(ApartmentState.STA);
                main.Start();
                // Join returns false after 30 seconds, and the test then fails because Main did
                // not return after the cancel.
                Assert.That(main.Join(30000), "Main did not end after the login was cancelled.");

                Assert.That(error, Is.Null);
                Assert.That(Program.SsoServicePath, Is.EqualTo(sso.Address));
                Assert.That(loginShown);
                Assert.That(Program.licTemelset, Is.EqualTo("ENTERPRISE"));
                Assert.That(Program.licPersonel, Is.EqualTo("ENTERPRISE"));
                // Client is a private static field of Program. It is read here to check that Main
                // disconnected it before returning.
                var client = (SsoClient)typeof(Program).GetField("Client", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                Assert.That(client.CheckIfConnected(), Is.False, "Main closes the SSO connection when it ends.");
                Directory.Delete(registry, true);
            }
        }

        [Test]
        public void Login_WithTheRightPasswordClosesWithOk()
        {
            using (new StandIn())
            using (var login = new LoginForm())
            {
                DialogResult result = DialogResult.None;
                Ui.Answer(() => result = login.ShowDialog(), form =>
                {
                    Ui.Field<TextBox>(form, "txtUserName").Text = "admin";
                    Ui.Field<TextBox>(form, "txtPassword").Text = "dorlevel";
                    Ui.Click(form, "btnLogin");
                });

                Assert.That(result, Is.EqualTo(DialogResult.OK));
            }
        }

        [Test]
        public void ListPatchFiles_NewestCopiesWithTargetsAndStatuses()
        {
            using (var inst = new Installation("TemelSet", "Personel", "Ortak", "Servis"))
            {
                // Common.dll exists in both 5_2_1 and 5_3, but only the newest patch copy is
                // expected to be listed, at 5.3. The 5_3 Ephesus.exe under ENTERPRISE\EXEFILES is
                // expected to target the TemelSet copy.
                inst.File(@"Ortak\Common.dll", Installation.Old);
                inst.File(@"TemelSet\Ephesus.exe", Installation.New);
                inst.File(@"5_2_1\Ortak\Common.dll", Installation.New);
                inst.File(@"5_3\Ortak\Common.dll", Installation.New);
                inst.File(@"5_3\Ortak\Yeni.dll", Installation.New);
                inst.File(@"5_3\ENTERPRISE\EXEFILES\Ephesus.exe", Installation.Old);

                using (MainForm form = Ui.OpenMainForm(inst))
                {
                    var files = Ui.Files(form);
                    // Expected statuses: Common.dll is Old in Ortak and New in 5_3, so
                    // Güncellenebilir. Yeni.dll has no installed copy, so Yeni Dosya.
                    // Ephesus.exe's installed copy is New against an Old patch copy, so Güncel.
                    Assert.That(files.Select(f => f.FileName + " " + f.PatchVersion + " " + f.Status), Is.EquivalentTo(new[]
                    {
                        "Common.dll 5.3 Güncellenebilir", "Yeni.dll 5.3 Yeni Dosya", "Ephesus.exe 5.3 Güncel"
                    }));
                    Assert.That(Ui.File(form, "Ephesus.exe").TargetPath, Is.EqualTo(inst.PathOf(@"TemelSet\Ephesus.exe")));
                    Assert.That(Ui.File(form, "Common.dll").TargetPath, Is.EqualTo(inst.PathOf(@"Ortak\Common.dll")));
                    var grid = Ui.Field<DataGridView>(form, "dgFiles");
                    int status = Ui.Field<DataGridViewColumn>(form, "colStatus").Index;
                    // The status cell of a new file is expected in pure blue. The row is found
                    // through the ItemIndex stored on the listed item.
                    Assert.That(grid.Rows[Ui.File(form, "Yeni.dll").ItemIndex].Cells[status].Style.ForeColor, Is.EqualTo(System.Drawing.Color.FromArgb(0, 0, 255)));
                    // Three files are listed and none has a locked target.
                    Assert.That(Ui.Field<ToolStripStatusLabel>(form, "lblInfo").Text, Is.EqualTo("Toplam Dosya: 3   Kullanımda Dosya: 0"));
                }
            }
        }

        [Test]
        public void ChooseFiles_SelectAllRemoveAllAndDbUpdateFilesTogether()
        {
            using (var inst = new Installation("Ortak", "DBUPDATE"))
            {
                inst.File(@"5_3\Ortak\a.dll", Installation.New);
                inst.File(@"5_3\DBUPDATE\1.sql", Installation.New);
                inst.File(@"5_3\DBUPDATE\2.sql", Installation.New);

                using (MainForm form = Ui.OpenMainForm(inst))
                {
                    // Remove all and select all are expected to clear, then set, the Selected flag
                    // on every listed file, including both DBUPDATE scripts.
                    Ui.Click(form, "btnRemoveAll");
                    Assert.That(Ui.Files(form).Any(f => f.Selected), Is.False);
                    Ui.Click(form, "btnSelectAll");
                    Assert.That(Ui.Files(form).All(f => f.Selected));

                    var grid = Ui.Field<DataGridView>(form, "dgFiles");
                    int column = Ui.Field<DataGridViewColumn>(form, "colSelected").Index;
                    int row = Ui.File(form, "1.sql").ItemIndex;
                    // Unticking is simulated the way the grid does it: the checkbox cell of 1.sql
                    // becomes current, is put in edit mode with false as its edited value, and
                    // then the private click handler is invoked with that column and row.
                    grid.CurrentCell = grid.Rows[row].Cells[column];
                    grid.BeginEdit(false);
                    ((IDataGridViewEditingCell)grid.CurrentCell).EditingCellFormattedValue = false;
                    typeof(MainForm).GetMethod("dgFiles_CellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(form, new object[] { grid, new DataGridViewCellEventArgs(column, row) });

                    // Unticking one DBUPDATE script is expected to untick the other as well, which
                    // leaves only a.dll selected.
                    Assert.That(Ui.Files(form).Where(f => f.Selected).Select(f => f.FileName), Is.EqualTo(new[] { "a.dll" }));
                }
            }
        }

        [Test]
        public void ChangeNotes_OneFilesNotesAndAllNotes()
        {
            using (var inst = new Installation("Ortak"))
            {
                inst.File(@"5_2_1\Ortak\a.dll", Installation.New);
                inst.File(@"5_3\Ortak\b.dll", Installation.New);
                // Each Notes call writes a patch.xml into that patch folder, one entry per string.
                // Each string gives a file name, a note and an optional link, separated by |.
                inst.Notes("5_2_1", "a.dll|a 5.2.1", "b.dll|b 5.2.1|http://example.invalid/b");
                inst.Notes("5_3", "b.dll|b 5.3");

                using (MainForm form = Ui.OpenMainForm(inst))
                {
                    var shown = new List<string>();
                    // Each notes window that opens is read from its grid's DataSource as file,
                    // patch version and note, and is then closed.
                    Action<Form> read = f =>
                    {
                        var notes = (List<MainForm.DorlevelXMLDescription>)Ui.Field<DataGridView>(f, "dgDescriptions").DataSource;
                        shown.Add(string.Join(", ", notes.Select(n => n.FileName + " " + n.PatchVersion + " " + n.Description)));
                        f.Close();
                    };
                    var grid = Ui.Field<DataGridView>(form, "dgFiles");
                    int column = Ui.Field<DataGridViewColumn>(form, "colDescription").Index;
                    // Clicking b.dll's description cell should show only b.dll's notes, newest
                    // patch first: 5.3, then 5.2.1.
                    Ui.Answer(() => typeof(MainForm).GetMethod("dgFiles_CellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(form, new object[] { grid, new DataGridViewCellEventArgs(column, Ui.File(form, "b.dll").ItemIndex) }), read);
                    Assert.That(Ui.Field<ToolStripButton>(form, "btnDescriptions").Enabled);
                    Ui.Answer(() => Ui.Click(form, "btnDescriptions"), read);

                    // The second list comes from btnDescriptions and holds the notes of every
                    // file. a.dll's single note comes before both of b.dll's notes.
                    Assert.That(shown, Is.EqualTo(new[]
                    {
                        "b.dll 5.3 b 5.3, b.dll 5.2.1 b 5.2.1",
                        "a.dll 5.2.1 a 5.2.1, b.dll 5.3 b 5.3, b.dll 5.2.1 b 5.2.1"
                    }));
                }
            }
        }

        [Test]
        public void ActiveUsers_ListedAndOneLoggedOff()
        {
            using (new StandIn())
            using (var inst = new Installation("Ortak"))
            {
                inst.File(@"5_3\Ortak\a.dll", Installation.New);
                using (MainForm form = Ui.OpenMainForm(inst))
                {
                    var lists = new List<string>();
                    Ui.Answer(() => Ui.Click(form, "btnOnlineUsers"), f =>
                    {
                        var grid = Ui.Field<DataGridView>(f, "dgUsers");
                        // Each user is rendered as name@computer:pid, so one string captures the
                        // whole list before and after the logoff.
                        Func<string> users = () => string.Join(", ", ((List<MainForm.SsoUser>)grid.DataSource).Select(u => u.UserName + "@" + u.ComputerName + ":" + u.Pid));
                        lists.Add(users());
                        // Selects the second of the two logins. The expected lists show that only
                        // that login goes and the first stays.
                        grid.Rows[1].Selected = true;
                        Ui.Click(f, "btnLogoff");
                        lists.Add(users());
                        f.Close();
                    });

                    Assert.That(lists, Is.EqualTo(new[] { "ahmet@PC1:11, ayse@PC2:22", "ahmet@PC1:11" }));
                    Assert.That(Program.GetOnlineUsers().Select(u => u.UserName), Is.EqualTo(new[] { "ahmet" }));
                }
            }
        }

        [Test]
        public void Update_WarnsLogsUsersOffCopiesReportsAndRunsTheChosenTools()
        {
            using (new StandIn())
            using (var inst = new Installation("Ortak", "DBUPDATE", "Kurulum", "Servis"))
            {
                inst.File(@"Ortak\a.dll", Installation.Old);
                inst.File(@"5_3\Ortak\a.dll", Installation.New);
                inst.File(@"5_3\DBUPDATE\1.sql", Installation.New);
                inst.File(@"5_3\Kurulum\SsoSetup.exe", Installation.New);
                string marker = inst.PathOf("dbupdate-ran");
                // Servis\DBUpdate.exe is written as a shell script that touches the marker file,
                // and chmod +x lets it run. If the marker exists at the end, the tool was started.
                File.WriteAllText(inst.PathOf(@"Servis\DBUpdate.exe"), "#!/bin/sh\ntouch '" + marker + "'\n");
                System.Diagnostics.Process.Start("chmod", "+x " + inst.PathOf(@"Servis\DBUpdate.exe")).WaitForExit();

                using (MainForm form = Ui.OpenMainForm(inst))
                {
                    var messages = new List<string>();
                    Ui.Answer(() =>
                    {
                        Ui.Click(form, "btnUpdate");
                        // Ui.Pump waits until three messages have been answered and btnUpdate is
                        // enabled again, which marks the end of the update run.
                        Ui.Pump(() => messages.Count == 3 && Ui.Field<ToolStripButton>(form, "btnUpdate").Enabled);
                    }, f =>
                    {
                        messages.Add(Ui.MessageText(f));
                        // The first message asks whether to go on while users are connected and is
                        // answered Yes. The later ones are acknowledged with OK.
                        f.DialogResult = messages.Count == 1 ? DialogResult.Yes : DialogResult.OK;
                    });

                    Assert.That(messages[0], Does.StartWith("Uzak SSO servisine şu an bağlı 2 kişi mevcut"));
                    Assert.That(messages[1], Is.EqualTo("Güncelleme tamamlandı, 3 dosya kopyalandı."));
                    Assert.That(messages[2], Does.StartWith("Uzak SSO servisi güncelleştirmesi manuel yapılmaktadır"));
                    // Going on with the update is expected to log off every connected user, so the
                    // count drops to 0.
                    Assert.That(Program.GetOnlineCount(), Is.EqualTo(0));
                    // The test expects a.dll's text to equal the patch copy's relative path, which
                    // shows that the 5_3 copy was written over the installed one.
                    Assert.That(File.ReadAllText(inst.PathOf(@"Ortak\a.dll")), Is.EqualTo(@"5_3\Ortak\a.dll"));
                    Assert.That(File.Exists(inst.PathOf(@"DBUPDATE\1.sql")));
                    // After the copy, every listed file is expected to be reported Güncel.
                    Assert.That(Ui.Files(form).Select(f => f.Status).Distinct(), Is.EqualTo(new[] { "Güncel" }));
                    Assert.That(File.Exists(marker), "DBUpdate.exe was not started.");
                }
            }
        }

        [Test]
        public void SsoClient_RunsOneOperationPerCall()
        {
            using (var sso = new StandIn())
            using (var client = new SsoClient())
            {
                // Connect takes the address with a leading //.
                client.Connect("//" + sso.Address);
                object[] authParams;
                var login = client.LoginToConsole("admin", "dorlevel", LoginType.SsoUser, out authParams);
                // Removing login u-1 with pid 11 and app 1 is expected to leave only u-2 in
                // GetLogins.
                client.RemoveLogin("u-1", 11, 1);

                Assert.That(login.ResultCode, Is.EqualTo(ResultCodes.Success));
                // A successful login is expected to fill authParams with exactly these four
                // values, in this order.
                Assert.That(authParams, Is.EqualTo(new object[] { "", 1, "admin", "dorlevel" }));
                Assert.That(client.GetLogins().Select(l => l.UId), Is.EqualTo(new[] { "u-2" }));
                Assert.That(client.GetLicenses("0,2").ResultCode, Is.EqualTo(ResultCodes.Error));
            }
        }
    }
}
