/*
 * NUnit tests of the rules the jobs rest on: how patch folders and patch versions are recognised,
 * which files are listed, which copy wins and where it goes, how statuses, versions, notes and
 * post-update actions are derived, and how the update, the SSO client and the login react to
 * empty, locked, unwritable or failing input. Files are seeded through Installation, a MainForm is
 * opened over them with Ui.OpenMainForm, and its state is read back through named private fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using Dorlevel.Framework.SsoService.SsoContracts.Enums;
using Dorlevel.Services.SsoAdminConsole.Config;
using NUnit.Framework;

namespace NetUpdate.Tests
{
    /// <summary>
    /// The rules and error paths that the jobs rest on.
    /// </summary>
    [Apartment(ApartmentState.STA)]
    public class RuleTests
    {
        /// <summary>
        /// Turns each listed file into short path, file name and patch version, sorted. Directory
        /// separators become backslashes, so the expected Windows-style strings match on any
        /// platform.
        /// </summary>
        private static string[] Listed(MainForm form)
        {
            return Ui.Files(form).Select(f => f.ShortPath.Replace(Path.DirectorySeparatorChar, '\\') + f.FileName + " " + f.PatchVersion).OrderBy(s => s).ToArray();
        }

        [Test]
        public void PatchFolders_StartWithADigitHoldAnUnderscoreAndDoNotEndInHr()
        {
            using (var form = new MainForm())
            {
                // A patch folder name must start with a digit, contain an underscore and not end
                // in _hr. 52 fails for lack of an underscore, and Ortak_5 fails because it starts
                // with a letter.
                Assert.That(form.IsPatchDirectory("5_2_1"));
                Assert.That(form.IsPatchDirectory("5_2_1_hr"), Is.False);
                Assert.That(form.IsPatchDirectory("52"), Is.False);
                Assert.That(form.IsPatchDirectory("Ortak_5"), Is.False);
                // The underscores of a patch folder become the dots of its version, so 5_2_1 gives
                // 5.2.1.
                Assert.That(form.GetPatchVersion("5_2_1"), Is.EqualTo(new Version(5, 2, 1)));
            }
        }

        [Test]
        public void EditionExecutables_OnlyFromTheLicensedEditionsFolderAndNewestPatch()
        {
            using (var inst = new Installation("TemelSet", "Personel"))
            {
                inst.File(@"5_2_1\STANDARD\EXEFILES\Ephesus.exe", Installation.New);
                inst.File(@"5_3\STANDARD\EXEFILES\Ephesus.exe", Installation.New);
                inst.File(@"5_3\ENTERPRISE\EXEFILES\Ephesus.exe", Installation.New);
                inst.File(@"5_3\ENTERPRISE\EXEFILES\NetPer.exe", Installation.New);
                inst.File(@"5_3\STANDARD\EXEFILES\NetPer.exe", Installation.New);

                // STANDARD and ENTERPRISE are passed as the two licence arguments. Ephesus.exe is
                // expected only from STANDARD and NetPer.exe only from ENTERPRISE, each at 5.3,
                // although 5_2_1 also has an Ephesus.exe.
                using (MainForm form = Ui.OpenMainForm(inst, "STANDARD", "ENTERPRISE"))
                    Assert.That(Listed(form), Is.EqualTo(new[] { @"ENTERPRISE\EXEFILES\NetPer.exe 5.3", @"STANDARD\EXEFILES\Ephesus.exe 5.3" }));
            }
        }

        [Test]
        public void RootDocumentsAndPatchXml_AreNotListed()
        {
            using (var inst = new Installation("Ortak"))
            {
                // PDF and Word files at a patch root are expected to be skipped, as is the
                // patch.xml that Notes writes. A PDF inside a product folder is still listed.
                inst.File(@"5_3\Notlar.pdf", Installation.New);
                inst.File(@"5_3\Notlar.doc", Installation.New);
                inst.File(@"5_3\Notlar.docx", Installation.New);
                inst.File(@"5_3\Ortak\Kilavuz.pdf", Installation.New);
                inst.Notes("5_3", "Kilavuz.pdf|yeni");

                using (MainForm form = Ui.OpenMainForm(inst))
                    Assert.That(Listed(form), Is.EqualTo(new[] { @"Ortak\Kilavuz.pdf 5.3" }));
            }
        }

        [Test]
        public void Targets_ExecutablesMapToProductFoldersAndMissingFoldersAreDropped()
        {
            using (var inst = new Installation("NetFile", "Demirbas", "Personel", "Ortak"))
            {
                inst.File(@"5_3\ENTERPRISE\EXEFILES\NDI.exe", Installation.New);
                inst.File(@"5_3\ENTERPRISE\EXEFILES\NetDemir.exe", Installation.New);
                inst.File(@"5_3\ENTERPRISE\EXEFILES\NetPer.exe", Installation.New);
                inst.File(@"5_3\Ortak\Alt\a.dll", Installation.New);
                inst.File(@"5_3\Raporlar\r.dll", Installation.New);
                inst.File(@"5_3\ENTERPRISE\EXEFILES\NetPer.exe.config", Installation.New);

                // The EXEFILES executables are expected to map to NetFile, Demirbas and Personel.
                // Files under Ortak\Alt and Raporlar, neither of which exists in the installation,
                // and NetPer.exe.config are expected to get no target and to be dropped.
                using (MainForm form = Ui.OpenMainForm(inst))
                    Assert.That(Ui.Files(form).Select(f => f.TargetPath), Is.EquivalentTo(new[]
                    {
                        inst.PathOf(@"NetFile\NDI.exe"), inst.PathOf(@"Demirbas\NetDemir.exe"), inst.PathOf(@"Personel\NetPer.exe")
                    }));
            }
        }

        [Test]
        public void Statuses_ANewerVersionIsUpdateableAndALockedTargetIsInUse()
        {
            using (var inst = new Installation("Ortak"))
            {
                // A version resource outranks the Old/New marker: v.dll's patch copy is Old but
                // carries the higher version, and it is expected to be updateable. same.dll has
                // equal versions, so its New patch copy wins.
                inst.File(@"Ortak\v.dll", Installation.New, Installation.Version1);
                inst.File(@"5_3\Ortak\v.dll", Installation.Old, Installation.Version3);
                inst.File(@"Ortak\same.dll", Installation.Old, Installation.Version3);
                inst.File(@"5_3\Ortak\same.dll", Installation.New, Installation.Version3);
                inst.File(@"Ortak\locked.dll", Installation.Old);
                inst.File(@"5_3\Ortak\locked.dll", Installation.New);
                inst.File(@"Ortak\native.dll", Installation.New, Installation.Version1);
                // native.dll's patch copy carries a comma-separated version, which is expected to
                // parse as 6.1.7600.16385 and to count as newer.
                inst.File(@"5_3\Ortak\native.dll", Installation.Old, Installation.CommaVersion);
                inst.File(@"Ortak\protected.dll", Installation.Old);
                inst.File(@"5_3\Ortak\protected.dll", Installation.New);
                // protected.dll is made unwritable before the form lists it, so, like locked.dll,
                // it is expected to show as Kullanımda and to start unselected.
                inst.Protect(@"Ortak\protected.dll");

                // Holding locked.dll open with FileShare.Read stops anyone else writing to it
                // while the form lists the files.
                using (new FileStream(inst.PathOf(@"Ortak\locked.dll"), FileMode.Open, FileAccess.Read, FileShare.Read))
                using (MainForm form = Ui.OpenMainForm(inst))
                {
                    Assert.That(Ui.Files(form).Select(f => f.FileName + " " + f.Status + " " + f.Selected).OrderBy(s => s), Is.EqualTo(new[]
                    {
                        "locked.dll Kullanımda False", "native.dll Güncellenebilir True", "protected.dll Kullanımda False",
                        "same.dll Güncellenebilir True", "v.dll Güncellenebilir True"
                    }));
                    Assert.That(Ui.File(form, "v.dll").SourceVersion, Is.EqualTo("3.14.0.0"));
                    Assert.That(Ui.File(form, "native.dll").SourceVer, Is.EqualTo(new Version(6, 1, 7600, 16385)));
                    // Five files are listed, and two of them are in use: locked.dll and
                    // protected.dll.
                    Assert.That(Ui.Field<ToolStripStatusLabel>(form, "lblInfo").Text, Is.EqualTo("Toplam Dosya: 5   Kullanımda Dosya: 2"));
                }
            }
        }

        [Test]
        public void Notes_MergedByFileNameAcrossPatchesWithLinksAndAMissingPatchXmlIgnored()
        {
            using (var inst = new Installation())
            using (var form = new MainForm())
            {
                // The two patch files spell the name in different cases, and they are expected to
                // merge into one entry keyed by the first spelling read. 5_1 has no patch.xml, and
                // reading it is expected to add nothing and not to throw.
                inst.Notes("5_3", "COMMON.DLL|yeni rapor|http://example.invalid/53");
                inst.Notes("5_2_1", "Common.dll|hata giderildi");
                form.ReadXML(inst.PathOf(@"5_3\patch.xml"), new Version(5, 3));
                form.ReadXML(inst.PathOf(@"5_2_1\patch.xml"), new Version(5, 2, 1));
                form.ReadXML(inst.PathOf(@"5_1\patch.xml"), new Version(5, 1));

                var notes = Ui.Field<Dictionary<string, MainForm.DorlevelXML>>(form, "DescriptionDict");
                Assert.That(notes.Keys, Is.EqualTo(new[] { "COMMON.DLL" }));
                // Descriptions keep the order they were read, 5.3 then 5.2.1, with an empty link
                // where none was given.
                Assert.That(notes["COMMON.DLL"].Descriptions.Select(d => d.PatchVersion + " " + d.Description + " " + d.Link), Is.EqualTo(new[]
                {
                    "5.3 yeni rapor http://example.invalid/53", "5.2.1 hata giderildi "
                }));
            }
        }

        [Test]
        public void PostUpdateActions_FollowTheUpdateableFiles()
        {
            using (var inst = new Installation("Ortak", "NetTlb", "Kurulum"))
            {
                inst.File(@"5_3\NetTlb\t.dll", Installation.New);
                inst.File(@"5_3\Kurulum\SsoSetup.exe", Installation.New);
                using (MainForm form = Ui.OpenMainForm(inst))
                {
                    // An updateable NetTlb file is expected to tick the registry check, while the
                    // absence of DBUPDATE files leaves chkDbUpdate clear. The SSO setup is not
                    // ticked because the SSO is not local here.
                    Assert.That(Ui.Field<ToolStripMenuItem>(form, "chkRegKontrol").Checked);
                    Assert.That(Ui.Field<ToolStripMenuItem>(form, "chkDbUpdate").Checked, Is.False);
                    Assert.That(Ui.Field<ToolStripMenuItem>(form, "chkSSO").Checked, Is.False, "SSO setup is offered only for a local SSO.");
                    Assert.That(Ui.Field<ToolStripDropDownButton>(form, "btnActions").Enabled);
                }

                // Second run: 5_3 is removed, and the only patch file is a.dll, whose 5_4 copy is
                // Old against a New installed copy. Nothing is updateable, so no action is ticked
                // and the actions button is disabled.
                inst.File(@"Ortak\a.dll", Installation.New);
                inst.File(@"5_4\Ortak\a.dll", Installation.Old);
                Directory.Delete(inst.PathOf("5_3"), true);
                using (MainForm form = Ui.OpenMainForm(inst))
                {
                    Assert.That(Ui.Field<ToolStripMenuItem>(form, "chkRegKontrol").Checked, Is.False);
                    Assert.That(Ui.Field<ToolStripDropDownButton>(form, "btnActions").Enabled, Is.False);
                }
            }
        }

        [Test]
        public void Update_WithNothingChosenIsToldAndCopiesNothing()
        {
            using (var inst = new Installation("Ortak"))
            {
                inst.File(@"5_3\Ortak\a.dll", Installation.New);
                using (MainForm form = Ui.OpenMainForm(inst))
                {
                    Ui.Click(form, "btnRemoveAll");
                    Ui.Click(form, "btnUpdate");

                    // With nothing selected, the update is expected to stop at a status message
                    // before any copy, so a.dll never appears in Ortak.
                    Assert.That(Ui.Field<ToolStripStatusLabel>(form, "lblInfo").Text, Is.EqualTo("Seçili dosya olmadığından kopyalama başlatılamadı."));
                    Assert.That(File.Exists(inst.PathOf(@"Ortak\a.dll")), Is.False);
                }
            }
        }

        [Test]
        public void Update_TargetsLockedOrUnwritableAfterListingAreReportedInUseAndTheRestCopied()
        {
            using (new StandIn())
            using (var inst = new Installation("Ortak"))
            {
                inst.File(@"Ortak\a.dll", Installation.Old);
                inst.File(@"5_3\Ortak\a.dll", Installation.New);
                inst.File(@"Ortak\b.dll", Installation.Old);
                inst.File(@"5_3\Ortak\b.dll", Installation.New);
                inst.File(@"5_2_1\Ortak\c.dll", Installation.New);
                using (MainForm form = Ui.OpenMainForm(inst))
                using (new FileStream(inst.PathOf(@"Ortak\a.dll"), FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // Both the lock on a.dll and the protection of b.dll come after the form has
                    // listed the files. Both therefore start updateable and fail only during the
                    // copy.
                    inst.Protect(@"Ortak\b.dll");
                    var messages = new List<string>();
                    Ui.Answer(() =>
                    {
                        Ui.Click(form, "btnUpdate");
                        Ui.Pump(() => messages.Count == 2 && Ui.Field<ToolStripButton>(form, "btnUpdate").Enabled);
                    }, f =>
                    {
                        messages.Add(Ui.MessageText(f));
                        f.DialogResult = messages.Count == 1 ? DialogResult.Yes : DialogResult.OK;
                    });

                    // c.dll has no installed copy and is copied, while a.dll and b.dll fail. That
                    // gives 1 copied and 2 with errors, and both failures are then reported
                    // Kullanımda.
                    Assert.That(messages[1], Is.EqualTo("Güncelleme tamamlandı. 1 dosya kopyalandı, 2 dosya hatalı."));
                    Assert.That(Ui.File(form, "a.dll").Status, Is.EqualTo("Kullanımda"));
                    Assert.That(Ui.File(form, "b.dll").Status, Is.EqualTo("Kullanımda"));
                    Assert.That(File.Exists(inst.PathOf(@"Ortak\c.dll")));
                }
            }
        }

        [Test]
        public void SsoClient_AConnectionFailureIsRaisedAndOtherFailuresBecomeAnError()
        {
            string address;
            using (var sso = new StandIn())
                address = sso.Address;

            using (var client = new SsoClient())
            {
                // After a failed Connect, the test expects the client's calls not to throw but to
                // return an Error response with a message, and to leave authParams null.
                Assert.That(() => client.Connect("//" + address), Throws.Exception, "Connect must throw when no service listens.");
                object[] authParams;
                var notConnected = client.LoginToConsole("admin", "dorlevel", LoginType.SsoUser, out authParams);
                Assert.That(notConnected.ResultCode, Is.EqualTo(ResultCodes.Error));
                Assert.That(notConnected.ResultMessage, Is.Not.Empty);
                Assert.That(authParams, Is.Null);
                Assert.That(client.RemoveLogin("u-1", 11, 1).ResultCode, Is.EqualTo(ResultCodes.Error));
            }

            using (var sso = new StandIn())
            using (var client = new SsoClient())
            {
                client.Connect("//" + sso.Address);
                // When the service goes away after a successful Connect, GetLogins is expected to
                // throw a CommunicationException with the message Connection Error that wraps the
                // original cause.
                sso.Dispose();
                var ex = Assert.Throws<CommunicationException>(() => client.GetLogins());
                Assert.That(ex.Message, Is.EqualTo("Connection Error"));
                Assert.That(ex.InnerException, Is.Not.Null);
            }
        }

        [Test]
        public void Login_AnEmptyUserNameAndAWrongPasswordAreToldAndTheFormStays()
        {
            using (new StandIn())
            using (var login = new LoginForm())
            {
                var messages = new List<string>();
                bool openAfterErrors = false;
                Ui.Answer(() => login.ShowDialog(), form =>
                {
                    // Message boxes are recorded and answered OK. The login form itself gets an
                    // empty-name click, then a wrong password, then a cancel.
                    if (Ui.IsMessageBox(form))
                    {
                        messages.Add(Ui.MessageText(form));
                        form.DialogResult = DialogResult.OK;
                        return;
                    }
                    Ui.Click(form, "btnLogin");
                    Ui.Field<TextBox>(form, "txtUserName").Text = "admin";
                    Ui.Field<TextBox>(form, "txtPassword").Text = "yanlis";
                    Ui.Click(form, "btnLogin");
                    // Checked before the cancel: after both errors the form must still be visible
                    // with no DialogResult set.
                    openAfterErrors = form.Visible && form.DialogResult == DialogResult.None;
                    Ui.Click(form, "btnCancel");
                });

                Assert.That(messages, Is.EqualTo(new[] { "Lütfen kullanıcı adını giriniz.", "Kullanıcı adı veya şifre hatalı." }));
                Assert.That(openAfterErrors);
            }
        }
    }
}
