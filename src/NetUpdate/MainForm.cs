/*
 * Scans the subfolders of the application's parent folder for versioned patch directories, lists
 * each patch's files against their installed counterparts, and copies the chosen ones into the
 * installation. GetPatches finds the patches and sorts them newest first. It loads patch.xml
 * descriptions into a shared dictionary and builds each patch's file list, keeping a file name
 * only from the newest patch that has it. It then starts a thread that reads dates, versions and
 * locks for every file. FillGrid binds the flattened list to the grid, and each file's ItemIndex
 * is its row position, which the detail thread and the copy worker use to restyle rows through
 * Invoke. Copying runs on a BackgroundWorker, after which the post-update tools checked in the
 * action menu are run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Xml.Linq;
using System.Diagnostics;
using System.Threading;
using System.Text.RegularExpressions;

namespace NetUpdate
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Running count of kept files across all patches, reset by GetPatches; each kept file
        /// takes the current value as its ItemIndex, so the first file of the newest patch is 0 and
        /// the numbers follow the order FillGrid binds the rows in.
        /// </summary>
        private int ItemCount = 0;
        /// <summary>
        /// Set in btnUpdate_Click just before copying starts and read in bw_RunWorkerCompleted to
        /// decide which tools to run afterwards; DbUpdateExists and RegKontrolExists follow the
        /// same path.
        /// </summary>
        private bool SsoUpdateExists = false;

        private bool DbUpdateExists = false;
        private bool RegKontrolExists = false;
        /// <summary>
        /// Signatures the Toggle helpers use to re-invoke themselves on the UI thread when they are
        /// called from the detail thread or the worker.
        /// </summary>
        private delegate void ToggleButtonDelegate(ToolStripItem tsItem, bool Value);
        private delegate void ToggleCheckActionsDelegate(ToolStripMenuItem tsItem, bool Value);
        private delegate void ToggleEnableActionsMenuDelegate(ToolStripDropDownButton tsItem, bool Value);
        private delegate void ToggleVisibleActionsDelegate(ToolStripMenuItem tsItem, bool Value);
        /// <summary>
        /// One session record with its user, process, application and computer.
        /// </summary>
        public class SsoUser
        {
            public string UId { get; set; }
            public int Pid { get; set; }
            public string UserName { get; set; }
            public int AppId { get; set; }
            public string AppName { get; set; }
            public string ComputerName { get; set; }
        }
        /// <summary>
        /// One description entry from a patch.xml, tagged with the version of the patch folder it
        /// came from.
        /// </summary>
        public class DorlevelXMLDescription
        {
            public string FileName { get; set; }
            public Version PatchVersion { get; set; }
            public string Description { get; set; }
            public string Link { get; set; }
        }
        /// <summary>
        /// All descriptions collected for one file name across every patch; ReadXML keeps a single
        /// instance per upper-cased name, and every row with that name shares it.
        /// </summary>
        public class DorlevelXML
        {
            public List<DorlevelXMLDescription> Descriptions { get; set; }
        }
        /// <summary>
        /// One patch folder: its parsed version, its full path and folder name, and the files kept
        /// from it after filtering.
        /// </summary>
        public class DorlevelPatch
        {
            public Version PatchVersion { get; set; }
            public string PatchPath { get; set; }
            public string PatchShortPath { get; set; }
            public List<DorlevelFile> FileList { get; set; }
        }
        /// <summary>
        /// One grid row. The bound columns read Selected, Status, PatchVersion, FileName,
        /// ShortPath, the version texts and the dates by name; SourceVer and TargetVer are the
        /// parsed forms used for comparison, while SourceVersion and TargetVersion hold the raw
        /// text or "Mevcut Değil".
        /// </summary>
        public class DorlevelFile
        {
            public bool Selected { get; set; }
            public string Status { get; set; }
            /// <summary>
            /// These flags decide the row colour and whether the Selected box is editable;
            /// dgFiles_DataBindingComplete applies them in a fixed precedence.
            /// </summary>
            public bool IsUpdateable { get; set; }
            public bool IsInUse { get; set; }
            public bool IsNew { get; set; }
            public bool IsAlreadyUpdated { get; set; }
            public string FileName { get; set; }
            public string ShortPath { get; set; }
            public string SourcePath { get; set; }
            public string SourceVersion { get; set; }
            public Version SourceVer { get; set; }
            public DateTime SourceDate { get; set; }
            public double SourceFileLength { get; set; }
            public string TargetPath { get; set; }
            public string TargetVersion { get; set; }
            public Version TargetVer { get; set; }
            public DateTime TargetDate { get; set; }
            public double TargetFileLength { get; set; }
            public Version PatchVersion { get; set; }
            /// <summary>
            /// Row position in the grid, valid while the grid is bound to the same flattened order
            /// FillGrid produces.
            /// </summary>
            public int ItemIndex { get; set; }
            public DorlevelXML Descriptions { get; set; }
        }
        public MainForm()
        {
            InitializeComponent();

        }
        /// <summary>
        /// Offers a post-update action by enabling the drop-down, showing the item and checking it.
        /// Each step goes through a Toggle helper, so it works from either thread.
        /// </summary>
        public void ShowAction(ToolStripMenuItem item)
        {
            ToggleEnableActionsMenu(btnActions, true);
            ToggleVisibleActions(item, true);
            ToggleCheckActions(item, true);
        }
        /// <summary>
        /// Hides and unchecks the item together, so a hidden action is never left checked; the
        /// drop-down's enabled state is left to the caller.
        /// </summary>
        public void HideAction(ToolStripMenuItem item)
        {
            ToggleVisibleActions(item, false);
            ToggleCheckActions(item, false);
        }
        /// <summary>
        /// Off the UI thread, this re-enters itself through tsMenu.Invoke, which blocks until the
        /// UI thread has applied the change; the other Toggle helpers work the same way.
        /// </summary>
        private void ToggleButton(ToolStripItem tsItem, bool Value)
        {
            if (tsMenu.InvokeRequired)
                tsMenu.Invoke(new ToggleButtonDelegate(ToggleButton), new object[] { tsItem, Value });
            else
                tsItem.Enabled = Value;
        }
        private void ToggleCheckActions(ToolStripMenuItem tsItem, bool Value)
        {
            if (tsMenu.InvokeRequired)
                tsMenu.Invoke(new ToggleCheckActionsDelegate(ToggleCheckActions), new object[] { tsItem, Value });
            else
                tsItem.Checked = Value;
        }
        private void ToggleVisibleActions(ToolStripMenuItem tsItem, bool Value)
        {
            if (tsMenu.InvokeRequired)
                tsMenu.Invoke(new ToggleVisibleActionsDelegate(ToggleVisibleActions), new object[] { tsItem, Value });
            else
                tsItem.Visible = Value;
        }
        private void ToggleEnableActionsMenu(ToolStripDropDownButton tsItem, bool Value)
        {
            if (tsMenu.InvokeRequired)
                tsMenu.Invoke(new ToggleEnableActionsMenuDelegate(ToggleEnableActionsMenu), new object[] { tsItem, Value });
            else
                tsItem.Enabled = Value;
        }
        public bool IsPatchDirectory(string DirectoryName)
        {
            // The test runs on the upper-cased name, so "5_2hr" is rejected just like "5_2HR".
            if (DirectoryName.ToUpperInvariant().EndsWith("HR"))
                return false;

            // A patch folder starts with a digit and contains an underscore, and its parts read as a
            // version, e.g. "5_2_1"; folders ending in HR are rejected before this.
            Version Ver;
            // Version.TryParse needs two to four dot-separated numbers, so "5_2" and "5_2_1_0"
            // pass while "5_" or a five-part name fail; a name like "2019" fails for lacking an
            // underscore.
            if (char.IsDigit(DirectoryName[0]) && DirectoryName.Contains("_") && Version.TryParse(DirectoryName.Replace("_", "."), out Ver))
                return true;
            else
                return false;
        }
        /// <summary>
        /// Called only after IsPatchDirectory has accepted the name, since the Version constructor
        /// throws on text it cannot parse; "5_2_1" gives 5.2.1.
        /// </summary>
        public Version GetPatchVersion(string DirectoryName)
        {
            return new Version(DirectoryName.Replace("_", "."));
        }
        /// <summary>
        /// The leading numbers of a file version text, which native libraries often write as
        /// "6, 1, 7600, 16385" or follow with text, e.g. "6.1.7600.16385 (win7_rtm)". Text without
        /// two to four leading numbers gives 0.0.0.0, as for a file without a version.
        /// </summary>
        public Version ParseVersion(string VersionText)
        {
            Version Ver;
            // Commas become dots and spaces are removed before matching, so "6, 1, 7600, 16385"
            // becomes "6.1.7600.16385", and "1.2.3 beta" matches "1.2.3". A null VersionText would
            // throw here, so callers pass only non-empty text.
            string Numbers = Regex.Match(VersionText.Replace(',', '.').Replace(" ", ""), @"^\d+(\.\d+){1,3}").Value;
            return Version.TryParse(Numbers, out Ver) ? Ver : new Version("0.0.0.0");
        }
        /// <summary>
        /// Loads one patch.xml, read as a Files root holding File elements, each with a FileName
        /// and Descriptions/Description children, and appends its entries to DescriptionDict under
        /// the upper-cased file name. GetPatches calls it from the newest patch to the oldest, so
        /// each file's list runs from the newest patch's entries to the oldest.
        /// </summary>
        public void ReadXML(string FilePath, Version Ver)
        {
            // Any failure, such as a missing patch.xml or a missing element, silently ends reading
            // of this file; entries added before the failure stay in DescriptionDict.
            try
            {
                XDocument xFile = XDocument.Load(FilePath);
                foreach (var file in xFile.Element("Files").Elements("File"))
                {
                    DorlevelXML xml = null;

                    // A name already seen in another patch extends the existing list instead of
                    // adding a second key, which Dictionary.Add would reject.
                    if (DescriptionDict.TryGetValue(file.Element("FileName").Value.ToUpperInvariant(), out xml))
                    {
                        file.Element("Descriptions").Elements("Description").ToList().ForEach(f =>
                        {
                            // Link is read only when the element carries attributes; otherwise it
                            // is an empty string.
                            xml.Descriptions.Add(new DorlevelXMLDescription
                            {
                                PatchVersion = Ver,
                                Description = f.Value,
                                FileName = file.Element("FileName").Value,
                                Link = f.HasAttributes ? f.Attribute("link").Value : ""
                            });
                        });
                    }
                    else
                    {
                        xml = new DorlevelXML() { Descriptions = new List<DorlevelXMLDescription>() };
                        file.Element("Descriptions").Elements("Description").ToList().ForEach(f =>
                        {
                            xml.Descriptions.Add(new DorlevelXMLDescription
                            {
                                PatchVersion = Ver,
                                Description = f.Value,
                                FileName = file.Element("FileName").Value,
                                Link = f.HasAttributes ? f.Attribute("link").Value : ""
                            });
                        });

                        DescriptionDict.Add(file.Element("FileName").Value.ToUpperInvariant(), xml);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Installation root, set in MainForm_Load to the parent of the application's own folder;
        /// patches are read from its subfolders and files are copied into it.
        /// </summary>
        public string DorlevelDirectory = "";
        /// <summary>
        /// Licensed product version strings from Program; IsValid accepts the main executables only
        /// from a relative folder that contains the matching string.
        /// </summary>
        public string TemelsetVersion = "";
        public string PersonelVersion = "";


        private void MainForm_Load(object sender, EventArgs e)
        {
            // For example, an application started from C:\D\NetUpdate gives C:\D, whose immediate
            // subfolders are then scanned for patches.
            DorlevelDirectory = Path.GetDirectoryName(Application.StartupPath);
            TemelsetVersion = Program.licTemelset;
            PersonelVersion = Program.licPersonel;
            GetPatches();
            // With no patch folders the user is told and the application is asked to exit; the
            // method still goes on to FillGrid, which binds an empty list.
            if (PatchList.Count == 0)
            {
                MessageBox.Show("Hiç patch klasörü bulunamamıştır.", "Hata", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }

            FillGrid();
        }
        /// <summary>
        /// Substrings that exclude a file when they appear anywhere in its full path; patch.xml
        /// holds metadata for ReadXML and is not copied.
        /// </summary>
        private readonly List<string> ExceptionList = new List<string>() { "patch.xml" };
        /// <summary>
        /// Caches whether each target directory exists; GetPatches does not clear it, so the
        /// results persist across refreshes.
        /// </summary>
        private readonly Dictionary<string, bool> ExistingTargetDict = new Dictionary<string, bool>();
        /// <summary>
        /// Description lists keyed by upper-cased file name, cleared and rebuilt on every
        /// GetPatches.
        /// </summary>
        private readonly Dictionary<string, DorlevelXML> DescriptionDict = new Dictionary<string, DorlevelXML>();

        /// <summary>
        /// Patches sorted newest first; the order of the patches and of their FileLists defines the
        /// grid row order and every ItemIndex.
        /// </summary>
        private List<DorlevelPatch> PatchList = new List<DorlevelPatch>();
        /// <summary>
        /// Rebuilds the whole model: it disables Refresh (FillFileDetails re-enables it at the
        /// end), finds the patch folders, sorts them, loads descriptions, filters the files and
        /// starts the detail scan.
        /// </summary>
        public void GetPatches()
        {
            ToggleButton(btnRefresh, false);
            ItemCount = 0;

            PatchList.Clear();
            DescriptionDict.Clear();

            foreach (var DirPath in Directory.EnumerateDirectories(DorlevelDirectory, "*.*", SearchOption.TopDirectoryOnly))
            {
                string PatchShortPath = Path.GetFileName(DirPath);

                if (IsPatchDirectory(PatchShortPath))
                {
                    DorlevelPatch tmp = new DorlevelPatch();
                    tmp.PatchPath = DirPath;
                    tmp.PatchShortPath = PatchShortPath;
                    tmp.PatchVersion = GetPatchVersion(PatchShortPath);
                    tmp.FileList = new List<DorlevelFile>();
                    PatchList.Add(tmp);
                }
            }
            if (PatchList.Count > 0)
            {
                // Descending sort puts 5.3 before 5.2.1, and 5.2.1 before 5.2. This order matters
                // because IsValid rejects a file name already kept from a patch handled earlier,
                // so each name is taken from the newest patch that contains it.
                PatchList.Sort((patch1, patch2) => patch2.PatchVersion.CompareTo(patch1.PatchVersion));

                // Every patch.xml is read before any file list is built, so FillFileList finds all
                // descriptions when it looks a file up.
                PatchList.ForEach(f => ReadXML(Path.Combine(f.PatchPath, "patch.xml"), f.PatchVersion));
                PatchList.ForEach(f => FillFileList(f));

                // Details are read on a separate thread while the caller goes on to FillGrid. The
                // thread changes the grid through Invoke, which the UI thread handles only after
                // the current handler, including that FillGrid, has returned, so the rows exist by
                // then.
                Thread th = new Thread(FillFileDetails);
                th.Start();
            }

        }

        /// <summary>
        /// Walks every file under the patch folder and builds a DorlevelFile for each one that
        /// IsValid accepts, keeping it only if its target directory exists in the installation.
        /// Each kept file starts selected and marked "Güncellenebilir"; UpdateFileDetails later
        /// revises this from disk.
        /// </summary>
        public void FillFileList(DorlevelPatch Patch)
        {
            foreach (var FilePath in Directory.EnumerateFiles(Patch.PatchPath, "*.*", SearchOption.AllDirectories))
            {
                if (IsValid(Patch,FilePath))
                {
                    DorlevelFile tmp = new DorlevelFile();
                    tmp.Status = "Güncellenebilir";
                    tmp.IsAlreadyUpdated = false;
                    tmp.IsUpdateable = true;
                    tmp.IsNew = false;
                    tmp.IsInUse = false;
                    tmp.FileName = Path.GetFileName(FilePath);
                    // Relative folder inside the patch. For example, PatchPath C:\D\5_2 with file
                    // C:\D\5_2\Ortak\a.dll gives "\Ortak", which becomes "Ortak\" (under Mono
                    // "/Ortak" becomes "Ortak/"). Files at the patch root get "".
                    tmp.ShortPath = Path.GetDirectoryName(FilePath).Remove(0, Patch.PatchPath.Length);
                    tmp.ShortPath = tmp.ShortPath.StartsWith(Path.DirectorySeparatorChar.ToString()) ? tmp.ShortPath.Substring(1, tmp.ShortPath.Length - 1)  + Path.DirectorySeparatorChar : tmp.ShortPath;
                    tmp.Selected = true;
                    tmp.SourcePath = FilePath;

                    // The target is built from the relative folder, so a patch file at
                    // 5_2\Ortak\a.dll is placed at DorlevelDirectory\Ortak\a.dll.
                    tmp.TargetPath = ProcessTargetPath(tmp.ShortPath, tmp.FileName);
                    tmp.PatchVersion = Patch.PatchVersion;

                    DorlevelXML xml = null;
                    // Finding any description for a listed file enables the button that shows all
                    // descriptions.
                    if (DescriptionDict.TryGetValue(tmp.FileName.ToUpperInvariant(), out xml))
                    {
                        tmp.Descriptions = xml;
                        btnDescriptions.Enabled = true;
                    }

                    bool exists = false;
                    // Files without a target, or whose destination directory is absent from the
                    // installation, are dropped. Each directory is checked on disk once and cached
                    // in ExistingTargetDict.
                    if (tmp.TargetPath != "" && !ExistingTargetDict.TryGetValue(Path.GetDirectoryName(tmp.TargetPath), out exists))
                    {
                        exists = Directory.Exists(Path.GetDirectoryName(tmp.TargetPath));
                        ExistingTargetDict.Add(Path.GetDirectoryName(tmp.TargetPath), exists);
                    }
                    if (exists)
                    {
                        // Only kept files take an index, so skipped files leave no gaps in the row
                        // numbering.
                        tmp.ItemIndex = ItemCount;
                        Patch.FileList.Add(tmp);
                        ItemCount++;
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether a patch file is offered. The file must not match ExceptionList, must not
        /// be a PDF or Word document at the patch root, and its name must not already be kept from
        /// a patch with another version. The four main executables are also kept only when their
        /// relative folder contains the licensed version string.
        /// </summary>
        public  bool IsValid(DorlevelPatch Patch, string FilePath)
        {
            if (ExceptionList.Any(t => FilePath.Contains(t)))
                return false;
            else
            {
                string FileExt = Path.GetExtension(FilePath).ToUpperInvariant();
                string FileName = Path.GetFileName(FilePath).ToUpperInvariant();
                // DirName is the relative folder, upper-cased and with its leading separator, e.g.
                // "\ORTAK" for 5_2\Ortak\a.dll, or "" for a file at the patch root.
                string DirName = Path.GetDirectoryName(FilePath).Remove(0, Patch.PatchPath.Length).ToUpperInvariant();


                if (DirName == "" && (FileExt == ".PDF" || FileExt == ".DOC" || FileExt == ".DOCX"))
                    return false;

                if (FileName == "EPHESUS.EXE" || FileName == "NDI.EXE" || FileName == "NETDEMIR.EXE" || FileName == "NETPER.EXE")
                {
                    // EPHESUS.EXE, NDI.EXE and NETDEMIR.EXE need TemelsetVersion in the folder
                    // path, and NETPER.EXE needs PersonelVersion. The duplicate test compares
                    // PatchVersion, so the same name in two subfolders of one patch is kept twice,
                    // while a name kept from a newer patch excludes this one.
                    switch (FileName)
                    {
                        case "EPHESUS.EXE":
                            return DirName.Contains(TemelsetVersion) && (!PatchList.Exists(e => e.FileList.Exists(f => f.FileName.ToUpperInvariant() == FileName && f.PatchVersion != Patch.PatchVersion)));
                        case "NDI.EXE":
                            return DirName.Contains(TemelsetVersion) && (!PatchList.Exists(e => e.FileList.Exists(f => f.FileName.ToUpperInvariant() == FileName && f.PatchVersion != Patch.PatchVersion)));
                        case "NETDEMIR.EXE":
                            return DirName.Contains(TemelsetVersion) && (!PatchList.Exists(e => e.FileList.Exists(f => f.FileName.ToUpperInvariant() == FileName && f.PatchVersion != Patch.PatchVersion)));
                        case "NETPER.EXE":
                            return DirName.Contains(PersonelVersion) && (!PatchList.Exists(e => e.FileList.Exists(f => f.FileName.ToUpperInvariant() == FileName && f.PatchVersion != Patch.PatchVersion)));
                    }
                    return false;
                }
                else
                {
                    // Same duplicate rule for every other file: a.dll in both 5_3 and 5_2 is kept
                    // from 5_3 only, because 5_3's list is filled first.
                    if (PatchList.Exists(e => e.FileList.Exists(f => f.FileName.ToUpperInvariant() == FileName && f.PatchVersion != Patch.PatchVersion)))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
        }
        /// <summary>
        /// Maps a relative folder and a file name to their place in the installation. Outside
        /// EXEFILES the relative folder is kept, so ShortPath "Ortak\" with a.dll gives
        /// DorlevelDirectory\Ortak\a.dll, and "" puts the file directly in DorlevelDirectory.
        /// </summary>
        public string ProcessTargetPath(string ShortPath, string FileName)
        {
            string ShortPathUC = ShortPath.ToUpperInvariant();

            string TargetPath = "";

            // Under an EXEFILES folder only these four names are mapped, each to its product
            // folder; any other name leaves TargetPath empty, and FillFileList drops the file.
            if (ShortPathUC.Contains("EXEFILES"))
            {
                switch (FileName.ToUpperInvariant())
                {
                    // Subfolders below EXEFILES are dropped here; for example
                    // Exefiles\x\NETPER.EXE goes to DorlevelDirectory\Personel\NETPER.EXE.
                    case "EPHESUS.EXE":
                        TargetPath = Path.Combine(DorlevelDirectory, "TemelSet", FileName);
                        break;
                    case "NDI.EXE":
                        TargetPath = Path.Combine(DorlevelDirectory, "NetFile", FileName);
                        break;
                    case "NETDEMIR.EXE":
                        TargetPath = Path.Combine(DorlevelDirectory, "Demirbas", FileName);
                        break;
                    case "NETPER.EXE":
                        TargetPath = Path.Combine(DorlevelDirectory, "Personel", FileName);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                TargetPath = Path.Combine(DorlevelDirectory, ShortPath, FileName);
            }

            return TargetPath;
        }

        /// <summary>
        /// Recomputes which post-update actions to offer from the current file list. All three are
        /// hidden first, then each relevant file shows and checks its action, and the drop-down
        /// stays enabled only if at least one action remains checked. It runs at the end of
        /// FillFileDetails and after each update, and the Toggle helpers carry the changes to the
        /// UI thread when needed.
        /// </summary>
        public void ProcessActionButtons()
        {
            HideAction(chkDbUpdate);
            HideAction(chkSSO);
            HideAction(chkRegKontrol);

            // Only files that are selected or still updateable count, so files that are up to
            // date, or in use and deselected, trigger no action.
            List<DorlevelFile> updateFileList = PatchList.SelectMany(s => s.FileList).Where(w => w.Selected || w.IsUpdateable).ToList();
            foreach (var item in updateFileList)
            {

                string ShortPath = item.ShortPath.ToUpperInvariant();

                // The tests run in this order, so a file in a DBUPDATE folder triggers only
                // DbUpdate even if it is named SsoSetup.exe, and NETTLB or ORTAK folders trigger
                // RegKontrol. The SSO action is offered only when Program.IsLocalSSO is true.
                if (ShortPath.Contains(@"DBUPDATE"))
                {
                    ShowAction(chkDbUpdate);
                }
                else if (item.FileName.ToUpperInvariant().Contains("SSOSETUP.EXE"))
                {
                    if (Program.IsLocalSSO)
                        ShowAction(chkSSO);
                }
                else if (ShortPath.Contains(@"NETTLB") || ShortPath.Contains(@"ORTAK"))
                {
                    ShowAction(chkRegKontrol);
                }
            }

            // ShowAction enabled the menu as soon as an item was shown; this last step disables it
            // again when nothing ended up checked, e.g. when no relevant file is left.
            if (!chkDbUpdate.Checked && !chkSSO.Checked && !chkRegKontrol.Checked)
                ToggleEnableActionsMenu(btnActions, false);
            else
                ToggleEnableActionsMenu(btnActions, true);
        }
        /// <summary>
        /// Runs on the thread started by GetPatches. It disables Update, reads disk details for
        /// every kept file in row order and advances the progress bar and status label. It then
        /// re-enables Update only if at least one file is not in use, re-enables Refresh and
        /// refreshes the action menu.
        /// </summary>
        public void FillFileDetails()
        {
            ToggleButton(btnUpdate, false);
            var FileList = PatchList.SelectMany(s => s.FileList).ToList();
            int TotalFiles = PatchList.Select(c => c.FileList.Count).Sum();

            int Cnt = 0;
            int InUse = 0;
            pbStatus.Invoke((MethodInvoker)(() => pbStatus.Maximum = TotalFiles));
            pbStatus.Invoke((MethodInvoker)(() => pbStatus.Value = 0));
            foreach (var NetFile in FileList)
            {
                Cnt++;
                // Cnt - 1 equals the file's ItemIndex, because FileList is flattened in the same
                // order FillFileList numbered the files, and that order is the grid row order.
                UpdateFileDetails(NetFile, Cnt - 1);
                if (NetFile.IsInUse)
                    InUse++;

                // Invoke waits for the UI thread, so the lambda sees Cnt as it is on this
                // iteration.
                pbStatus.Invoke((MethodInvoker)(() => pbStatus.Value = Cnt));
                Invoke((MethodInvoker)(() => lblInfo.Text = "Güncelleme yapılacak dosya bilgileri alınıyor: " + Cnt + " / " + FileList.Count));

            }

            dgFiles.Invoke((MethodInvoker)(() => dgFiles.Refresh()));

            // For example, 10 files with 10 in use leave Update disabled, while 10 files with 9 in
            // use enable it.
            if (FileList.Count - InUse > 0)
                ToggleButton(btnUpdate, true);

            Invoke((MethodInvoker)(() => lblInfo.Text = "Toplam Dosya: " + FileList.Count + "   Kullanımda Dosya: " + InUse));
            ToggleButton(btnRefresh, true);
            ProcessActionButtons();
        }
        /// <summary>
        /// Fills in source and target details for one file and classifies it, colouring the status
        /// cell of row ItemIndex through Invoke. A missing target makes it a new file; an existing
        /// target is probed for a lock and then compared with the source.
        /// </summary>
        public void UpdateFileDetails(DorlevelFile NetFile, int ItemIndex)
        {
            FileInfo SourceFile = new FileInfo(NetFile.SourcePath);

            NetFile.SourceDate = SourceFile.LastWriteTime;
            NetFile.SourceFileLength = SourceFile.Length;
            NetFile.SourceVersion = FileVersionInfo.GetVersionInfo(NetFile.SourcePath).FileVersion;
            if (!String.IsNullOrEmpty(NetFile.SourceVersion))
                NetFile.SourceVer = ParseVersion(NetFile.SourceVersion);
            else
                NetFile.SourceVer = new Version("0.0.0.0");



            // The empty version text is replaced only after SourceVer has been derived, so the
            // display text never reaches ParseVersion.
            if (String.IsNullOrEmpty(NetFile.SourceVersion)) NetFile.SourceVersion = "Mevcut Değil";

            if (File.Exists(NetFile.TargetPath))
            {
                FileInfo TargetFile = new FileInfo(NetFile.TargetPath);
                NetFile.TargetDate = TargetFile.LastWriteTime;
                NetFile.TargetFileLength = TargetFile.Length;
                NetFile.TargetVersion = FileVersionInfo.GetVersionInfo(NetFile.TargetPath).FileVersion;
                if (!String.IsNullOrEmpty(NetFile.TargetVersion))
                    NetFile.TargetVer = ParseVersion(NetFile.TargetVersion);
                else
                    NetFile.TargetVer = new Version("0.0.0.0");

                if (String.IsNullOrEmpty(NetFile.TargetVersion)) NetFile.TargetVersion = "Mevcut Değil";

                FileStream TargetStream = null;
                try
                {
                    // The file exists, try to open it with no sharing
                    TargetStream = TargetFile.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {

                    // Opening with no sharing failed, so another process holds the file or this
                    // user may not write it; it is locked out of selection.
                    NetFile.Status = "Kullanımda";
                    NetFile.IsUpdateable = false;
                    NetFile.IsInUse = true;
                    dgFiles.Invoke((MethodInvoker)(() =>
                    {
                        DataGridViewCellStyle Style = dgFiles.Rows[ItemIndex].Cells[colStatus.DisplayIndex].Style;
                        Style.BackColor = Color.FromArgb(255, 213, 214);
                        Style.ForeColor = Color.FromArgb(254, 101, 101);
                    }));
                    NetFile.Selected = false;
                    dgFiles.Invoke((MethodInvoker)(() => dgFiles.Rows[ItemIndex].Cells[colSelected.DisplayIndex].ReadOnly = true));
                }
                finally
                {
                    if (TargetStream != null)
                        TargetStream.Close();
                }
                if (NetFile.SourceDate <= NetFile.TargetDate && NetFile.SourceVer <= NetFile.TargetVer)
                {
                    NetFile.Status = "Güncel";
                    NetFile.IsAlreadyUpdated = true;
                    NetFile.IsUpdateable = false;
                    NetFile.Selected = false;
                    dgFiles.Invoke((MethodInvoker)(() =>
                    {
                        DataGridViewCellStyle Style = dgFiles.Rows[ItemIndex].Cells[colStatus.DisplayIndex].Style;
                        Style.BackColor = Color.FromArgb(255, 237, 204);
                        Style.ForeColor = Color.FromArgb(255, 120, 0);
                    }));
                    dgFiles.Invoke((MethodInvoker)(() => dgFiles.Rows[ItemIndex].Cells[colSelected.DisplayIndex].ReadOnly = true));
                }
            }
            else
            {
                // With no target yet, the file stays selected and updateable and is marked new;
                // TargetDate keeps its default value.
                NetFile.Status = "Yeni Dosya";
                NetFile.IsNew = true;
                NetFile.TargetVersion = "Mevcut Değil";
                dgFiles.Invoke((MethodInvoker)(() =>
                {
                    DataGridViewCellStyle Style = dgFiles.Rows[ItemIndex].Cells[colStatus.DisplayIndex].Style;
                    Style.BackColor = Color.FromArgb(186, 186, 255);
                    Style.ForeColor = Color.FromArgb(0, 0, 255);
                }));

            }
        }
        /// <summary>
        /// Binds the flattened file list to the grid. Setting DataSource to null first forces a
        /// full rebind, and that rebind is how model changes such as Selected flags reach the grid,
        /// since a List sends the grid no change notifications. Each rebind also fires
        /// dgFiles_DataBindingComplete to restyle the rows; pass false to keep the current status
        /// label.
        /// </summary>
        public void FillGrid(bool UpdateInfo = true)
        {
            var FileList = PatchList.SelectMany(s => s.FileList).ToList();

            dgFiles.DataSource = null;
            // Columns come only from the designer's DataPropertyName settings, so properties such
            // as SourcePath produce no extra columns.
            dgFiles.AutoGenerateColumns = false;
            dgFiles.DataSource = FileList;
            if (UpdateInfo)
                lblInfo.Text = "Güncellenecek Dosya Sayısı: " + FileList.Count.ToString();
        }
        /// <summary>
        /// Restyles every row's status cell from the file's flags after each bind. The precedence
        /// is new, then already updated, then updateable, then anything else: new files are blue
        /// and editable, up-to-date files orange and locked, updateable files green and editable,
        /// and the rest red and locked. The colours match those set through Invoke in
        /// UpdateFileDetails and bw_DoWork.
        /// </summary>
        private void dgFiles_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (DataGridViewRow item in dgFiles.Rows)
            {
                DataGridViewCellStyle Style = new DataGridViewCellStyle();
                if ((item.DataBoundItem as DorlevelFile).IsNew)
                {
                    Style.BackColor = Color.FromArgb(186, 186, 255);
                    Style.ForeColor = Color.FromArgb(0, 0, 255);
                    item.Cells[colSelected.DisplayIndex].ReadOnly = false;
                }
                else if ((item.DataBoundItem as DorlevelFile).IsAlreadyUpdated)
                {
                    Style.BackColor = Color.FromArgb(255, 237, 204);
                    Style.ForeColor = Color.FromArgb(255, 120, 0);
                    item.Cells[colSelected.DisplayIndex].ReadOnly = true;
                }
                else if ((item.DataBoundItem as DorlevelFile).IsUpdateable)
                {
                    Style.BackColor = Color.FromArgb(212, 241, 195);
                    Style.ForeColor = Color.FromArgb(73, 139, 33);
                    item.Cells[colSelected.DisplayIndex].ReadOnly = false;
                }
                else
                {
                    Style.BackColor = Color.FromArgb(255, 213, 214);
                    Style.ForeColor = Color.FromArgb(254, 101, 101);
                    item.Cells[colSelected.DisplayIndex].ReadOnly = true;
                }
                // A fresh style object replaces any style set on the cell earlier.
                item.Cells[colStatus.DisplayIndex].Style = Style;
            }
        }
        /// <summary>
        /// Handles clicks on the Selected checkbox and on the description image, ignoring the
        /// header row.
        /// </summary>
        private void dgFiles_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                if (e.ColumnIndex == colSelected.DisplayIndex)
                {
                    // All updateable files in DBUPDATE folders are selected or cleared together:
                    // clicking one such row's box applies its new value to every such file in all
                    // patches and then rebinds. Clicks on rows already up to date change nothing
                    // here.
                    if (dgFiles.Rows[e.RowIndex].Cells[colShortPath.DisplayIndex].Value.ToString().ToUpperInvariant().Contains(@"DBUPDATE"))
                    {
                        if (!(dgFiles.Rows[e.RowIndex].DataBoundItem as DorlevelFile).IsAlreadyUpdated)
                        {
                            // EditedFormattedValue holds the checkbox state the click just
                            // produced, before it is committed to the bound item.
                            bool Sel = (bool)dgFiles.Rows[e.RowIndex].Cells[colSelected.DisplayIndex].EditedFormattedValue;

                            PatchList.ForEach(f => f.FileList.Where(w => w.IsUpdateable && w.ShortPath.ToUpperInvariant().Contains(@"DBUPDATE")).ToList().ForEach(s => s.Selected = Sel));

                            FillGrid(false);
                        }
                    }
                }
                else if (e.ColumnIndex == colDescription.DisplayIndex)
                {
                    // Opens a modal log of this file's descriptions, which may come from several
                    // patches.
                    var xml = (dgFiles.Rows[e.RowIndex].DataBoundItem as DorlevelFile).Descriptions;
                    if (xml != null && xml.Descriptions.Count > 0)
                    {
                        LogForm logForm = new LogForm(xml);
                        logForm.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Gathers descriptions from every listed file into one list, ordered by file name and then
        /// by patch version with the newest first, and shows them modally when there are any.
        /// </summary>
        private void ShowAllChangeLog()
        {
            DorlevelXML xml = new DorlevelXML();
            xml.Descriptions = PatchList.SelectMany(s => s.FileList).Where(w => w.Descriptions != null).SelectMany(m => m.Descriptions.Descriptions).OrderBy(o=>o.FileName).ThenByDescending(t=>t.PatchVersion).ToList();
            if (xml != null && xml.Descriptions.Count > 0)
            {
                LogForm logForm = new LogForm(xml);
                logForm.ShowDialog();
            }
        }

        /// <summary>
        /// Rescans everything from disk and rebinds, so earlier selections and statuses are
        /// replaced by freshly built ones.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            GetPatches();
            FillGrid();
        }

        /// <summary>
        /// Selects only updateable files, new ones included; files in use or already up to date
        /// stay cleared.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            PatchList.ForEach(f => f.FileList.Where(w => w.IsUpdateable).ToList().ForEach(s => s.Selected = true));
            FillGrid(false);

        }

        /// <summary>
        /// Clears every file, including those whose checkbox is read-only.
        /// </summary>
        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            PatchList.ForEach(f => f.FileList.ForEach(s => s.Selected = false));
            FillGrid(false);
        }

        /// <summary>
        /// Runs Servis\DBUpdate.exe from the installation and blocks until it exits; it is called
        /// from bw_RunWorkerCompleted, so the form does not respond in the meantime. A failure to
        /// start, e.g. a missing executable, is ignored.
        /// </summary>
        public void StartDbUpdate()
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.CreateNoWindow = false;
            startInfo.UseShellExecute = false;
            startInfo.FileName = Path.Combine(DorlevelDirectory, "Servis", "DBUpdate.exe");
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            startInfo.Arguments = "";
            try
            {
                using (Process exeProcess = Process.Start(startInfo))
                {
                    exeProcess.WaitForExit();
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Same pattern as StartDbUpdate, for Servis\RegKontrol.exe.
        /// </summary>
        public void StartRegKontrol()
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.CreateNoWindow = false;
            startInfo.UseShellExecute = false;
            startInfo.FileName = Path.Combine(DorlevelDirectory, "Servis", "RegKontrol.exe");
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            startInfo.Arguments = "";
            try
            {
                using (Process exeProcess = Process.Start(startInfo))
                {
                    exeProcess.WaitForExit();
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Same pattern as StartDbUpdate, for Kurulum\SsoSetup.exe; reached only when the SSO
        /// service is local.
        /// </summary>
        public void StartSSOSetup()
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.CreateNoWindow = false;
            startInfo.UseShellExecute = false;
            startInfo.FileName = Path.Combine(DorlevelDirectory, "Kurulum", "SsoSetup.exe");
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            startInfo.Arguments = "";
            try
            {
                using (Process exeProcess = Process.Start(startInfo))
                {
                    exeProcess.WaitForExit();
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Starts copying the selected files. EndEdit first commits any checkbox edit still open in
        /// the grid to the bound file, so the selection count below sees it.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            dgFiles.EndEdit();

            if (PatchList.SelectMany(s => s.FileList).Where(w => w.Selected).Count() > 0)
            {
                // When users are connected to the SSO service, the user must confirm that they
                // will be logged off; declining cancels the update.
                int UserCount = Program.GetOnlineCount();
                if (UserCount > 0)
                {
                    DialogResult result = MessageBox.Show((Program.IsLocalSSO ? "Yerel" : "Uzak") + " SSO servisine şu an bağlı " + UserCount + " kişi mevcut, güncellemeye devam etmeniz durumunda bu kullanıcılar düşürülecektir, devam etmek istiyor musunuz?", "Onay", MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                        Program.LogoffOnlineUsers();
                    else
                        return;
                }
                // Read as (IsLocalSSO && chkSSO.Checked) || !IsLocalSSO ? ... : false: with a
                // local service the SSO action must be checked and a selected file must be named
                // like SSOSETUP.EXE, while with a remote one only the selected file is needed. All
                // three flags are captured now, because copying clears Selected on each file it
                // copies.
                SsoUpdateExists = Program.IsLocalSSO && chkSSO.Checked || !Program.IsLocalSSO ? PatchList.SelectMany(s => s.FileList).Where(c => c.Selected && c.FileName.ToUpperInvariant().Contains("SSOSETUP.EXE")).Any() : false;
                DbUpdateExists = chkDbUpdate.Checked;
                RegKontrolExists = chkRegKontrol.Checked;
                ToggleButton(btnUpdate, false);
                bw.RunWorkerAsync();
            }
            else
                lblInfo.Text = "Seçili dosya olmadığından kopyalama başlatılamadı.";
        }
        /// <summary>
        /// Runs on the worker thread. It copies each selected file over its target and updates the
        /// model and the row in place, sending progress and the status label through Invoke. At the
        /// end it reports the copied and failed counts in the label and in a message box.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            ToggleButton(btnUpdate, false);
            var FileList = PatchList.SelectMany(s => s.FileList).ToList();

            int Cnt = 0;
            int ErrCnt = 0;
            int Copied = 0;
            // Counted before the loop, since each successful copy clears Selected.
            int SelectedCount = FileList.Count(c => c.Selected);
            pbStatus.Invoke((MethodInvoker)(() => pbStatus.Maximum = SelectedCount));
            pbStatus.Invoke((MethodInvoker)(() => pbStatus.Value = 0));
            foreach (var file in FileList.Where(s => s.Selected))
            {
                Cnt++;

                pbStatus.Invoke((MethodInvoker)(() => pbStatus.Value = Cnt));
                Invoke((MethodInvoker)(() => lblInfo.Text = "Güncelleme yapılıyor: " + Cnt + " / " + SelectedCount));

                try
                {
                    var srcFile = new FileInfo(file.SourcePath);
                    srcFile.CopyTo(file.TargetPath, true);
                    // The model now mirrors the source, so the row shows the new version and date
                    // without a rescan.
                    file.Status = "Güncel";
                    file.IsAlreadyUpdated = true;
                    file.IsUpdateable = false;
                    file.Selected = false;
                    file.TargetVersion = file.SourceVersion;
                    file.TargetDate = file.SourceDate;
                    // file.ItemIndex picks the grid row, relying on the grid still being bound in
                    // the original order.
                    dgFiles.Invoke((MethodInvoker)(() =>
                    {
                        DataGridViewCellStyle Style = dgFiles.Rows[file.ItemIndex].Cells[colStatus.DisplayIndex].Style;
                        Style.BackColor = Color.FromArgb(255, 237, 204);
                        Style.ForeColor = Color.FromArgb(255, 120, 0);
                    }));
                    dgFiles.Invoke((MethodInvoker)(() => dgFiles.Rows[file.ItemIndex].Cells[colSelected.DisplayIndex].ReadOnly = true));
                    Copied++;
                }
                catch
                {
                    // After a failed copy, the target is probed with exclusive access. If it
                    // opens, the status is the generic "Hata!"; if not, or if this user may not
                    // write it, it is treated as in use and locked out. Either way the file counts
                    // as an error.
                    var tgtFile = new FileInfo(file.TargetPath);
                    FileStream TargetStream = null;
                    try
                    {
                        TargetStream = tgtFile.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                        file.Status = "Hata!";
                    }
                    catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                    {
                        file.Status = "Kullanımda";
                        file.Selected = false;
                        file.IsUpdateable = false;
                        dgFiles.Invoke((MethodInvoker)(() =>
                        {
                            DataGridViewCellStyle Style = dgFiles.Rows[file.ItemIndex].Cells[colStatus.DisplayIndex].Style;
                            Style.BackColor = Color.FromArgb(255, 213, 214);
                            Style.ForeColor = Color.FromArgb(254, 101, 101);
                        }));
                        dgFiles.Invoke((MethodInvoker)(() => dgFiles.Rows[file.ItemIndex].Cells[colSelected.DisplayIndex].ReadOnly = true));
                    }
                    finally
                    {
                        if (TargetStream != null)
                            TargetStream.Close();
                    }
                    ErrCnt++;
                }
            }
            dgFiles.Invoke((MethodInvoker)(() => dgFiles.Refresh()));
            ToggleButton(btnUpdate, true);
            if (ErrCnt == 0)
                Invoke((MethodInvoker)(() => lblInfo.Text = "Güncelleme tamamlandı, " + Copied + " dosya kopyalandı."));
            else
                Invoke((MethodInvoker)(() => lblInfo.Text = "Güncelleme tamamlandı. " + Copied + " dosya kopyalandı, " + ErrCnt + " dosya hatalı."));

            // Shows the final label text, which the Invoke above has already set.
            MessageBox.Show(lblInfo.Text, "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Runs on the UI thread after the worker ends. It refreshes the action menu, then runs the
        /// requested tools one after another, DbUpdate, then RegKontrol, then SSO setup, each
        /// waiting for the previous one to exit. For a remote SSO service it only reminds the user
        /// to run the setup by hand.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ProcessActionButtons();
            if (DbUpdateExists)
                StartDbUpdate();

            if (RegKontrolExists)
                StartRegKontrol();

            if (SsoUpdateExists)
            {
                if (Program.IsLocalSSO)
                    StartSSOSetup();
                else
                    MessageBox.Show("Uzak SSO servisi güncelleştirmesi manuel yapılmaktadır, lütfen patch'in kurulum dizinindeki SSO kurulumunu ilgili bilgisayarda çalıştırmayı unutmayınız.", "Bilgi", MessageBoxButtons.OK);
            }

            ToggleButton(btnUpdate, true);
        }

        /// <summary>
        /// Shared empty image for rows without descriptions, so the image column shows an empty
        /// cell instead of its default image.
        /// </summary>
        private static readonly Bitmap BlankImage = new Bitmap(16, 16);

        /// <summary>
        /// Supplies the description column's image row by row, since that column has no
        /// DataPropertyName: the 16x16 icon when the file has descriptions, otherwise BlankImage.
        /// </summary>
        private void dgFiles_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == dgFiles.Columns[colDescription.DisplayIndex].Index)
            {
                if ((dgFiles.Rows[e.RowIndex].DataBoundItem as DorlevelFile).Descriptions != null)
                    e.Value = NetUpdate.Properties.Resources.ResourceManager.GetObject("_1009_BaseNF_16x16");
                else
                    e.Value = BlankImage;
            }
        }

        /// <summary>
        /// Enabled by FillFileList once any listed file has descriptions.
        /// </summary>
        private void btnDescriptions_Click(object sender, EventArgs e)
        {
            ShowAllChangeLog();
        }

        /// <summary>
        /// Opens the list of connected users modally.
        /// </summary>
        private void btnOnlineUsers_Click(object sender, EventArgs e)
        {
            UsersForm usersForm = new UsersForm();
            usersForm.ShowDialog();
        }
    }
}
