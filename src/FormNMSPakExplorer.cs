/*
 * Loads a text listing of the files inside each pak into a tri-state tree, with one master node,
 * one node per "Listing" line and one child node per file line. Each file node's Name carries the
 * name of its pak. Searching and ticking only set check states. "Add to Results" copies every
 * checked file node into the results list as a (pak, path) row, then sorts the list and removes
 * duplicates. "Unpack" writes those rows into an XML job grouped by pak and runs the external
 * archive tool on it. Window bounds, unpack folder and checked colour are kept in an ini file, and
 * a one-second timer refreshes the checked/total counter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace NMS_PCBANKS_Explorer
{
    /// <summary>
    /// Main window; all work happens on the UI thread, kept responsive only by
    /// BeginUpdate/EndUpdate around bulk edits and by Application.DoEvents before long steps.
    /// </summary>
    [DesignerGenerated()]
    public class FormNMSPakExplorer : Form
    {
        /// <summary>
        /// Events are wired before InitializeComponent. TitlebarHeight is measured from the form's
        /// default size before the designer sets ClientSize. The ini file sits beside the
        /// executable and is named after the product.
        /// </summary>
        public FormNMSPakExplorer()
        {
            Load += FormNMSPakExplorer_Load;
            FormClosing += FormNMSPakExplorer_FormClosing;
            SizeChanged += FormNMSPakExplorer_SizeChanged;
            Shown += FormNMSPakExplorer_Shown;
            // Non-client height (caption plus borders); AdjustControlsSizeAndPosition subtracts it
            // so the results panel ends inside the client area.
            TitlebarHeight = checked(Height - ClientSize.Height);
            ConfigFile = new MyIniFile(Path.GetDirectoryName(Application.ExecutablePath) + @"\" + Application.ProductName + ".ini");
            pakFileName = "NMS_FULL_pak_list.txt";
            pak_listFileName_path = "";
            pakFullnamepath = "";
            Explorer_psarc_xml = "Explorer_psarc.xml";
            NMS_PCBANKS_path = null;
            MasterNode = null;
            parentNode = null;
            childNode = null;
            // Counts the master node and every pak node so Timer1_Tick can subtract them and show
            // only file nodes in the total.
            CountMasterPlusPaks = 0;
            InitializeComponent();
        }
        private const int IMG_NONE = 0;
        /// <summary>
        /// IMG_NONE is the only image constant passed to AddTreeNode here, so every node is added
        /// with image 0.
        /// </summary>
        private const int IMG_COMPUTER = 1;
        private const int IMG_FOLDER = 2;
        private const int IMG_FILE = 3;

        private int TitlebarHeight;

        private MyIniFile ConfigFile;
        private string pakFileName;
        private string pak_listFileName_path;
        private string pakFullnamepath;
        private string unpack_path;
        private string Explorer_psarc_xml;
        private string NMS_PCBANKS_path;
        private TreeNode MasterNode;
        private TreeNode parentNode;
        private TreeNode childNode;
        /// <summary>
        /// Built in code during Load rather than by the designer, so it is null until Load has run;
        /// FormLoaded guards layout code against that window.
        /// </summary>
        private TriStateTreeView TVpak_list;
        private Color MyCheckedColor;
        private int CountMasterPlusPaks;
        private string MasterNodeName;
        private bool FormLoaded;
        /// <summary>
        /// Checked-node count from the last Timer1 tick; BaddFromPAKList_Click sizes its progress
        /// bar from it.
        /// </summary>
        private int CheckedNodeCount;

        private IContainer components;
        internal OpenFileDialog OpenFileDialog1;
        internal TextBox TBsearchFor;
        internal Button BtnSearch;
        internal Button BaddFromPAKList;
        internal Button BremoveFromResults;
        internal Button BclearResults;
        internal Label LPakList;
        internal Label LResults;
        internal Button BclearPAKList;
        internal Button BsetUnpackDestination;
        internal FolderBrowserDialog FolderBrowserDialog1;
        internal Label LunpackDestinationFolder;
        internal Button BUnpack;
        internal ImageList StateImageList;
        internal ImageList IconsImageList;
        internal Panel PanelResults;
        internal TabControl TabControlResults;
        internal TabPage TPResults;
        internal ListView LVResults;
        internal ColumnHeader Pak;
        internal ColumnHeader File;
        internal Panel PanelPAKs;
        internal TabControl TabControlPAKs;
        internal TabPage TPPAKs;
        internal Button BSetColor;
        internal ColorDialog ColorDialog1;
        internal Label LbWait;
        internal Timer Timer1;
        internal StatusStrip StatusStrip1;
        internal ToolStripStatusLabel ToolStripStatusLabel1;
        internal ToolStripProgressBar ToolStripProgressBar1;


        private void FormNMSPakExplorer_Load(object sender, EventArgs e)
        {
            try
            {
                // Top and Left below place the form themselves; Mono would otherwise centre it
                // again after Load, as the designer's CenterScreen asks, and lose the saved place.
                StartPosition = FormStartPosition.Manual;
                // Defaults centre the form on the screen; for a 1080-pixel screen and a 575-pixel
                // form, 540 - 287.5 = 252.5, which Math.Round takes to even, 252.
                Top = ConfigFile.GetInteger("FORM", "formTop", (int)Math.Round((NMS_PCBANKS_Explorer.My.MyProject.Computer.Screen.Bounds.Height / 2d) - (Height / 2d)));
                Left = ConfigFile.GetInteger("FORM", "formLeft", (int)Math.Round((NMS_PCBANKS_Explorer.My.MyProject.Computer.Screen.Bounds.Width / 2d) - (Width / 2d)));
                Height = ConfigFile.GetInteger("FORM", "formHeight", Height);
                Width = ConfigFile.GetInteger("FORM", "formWidth", Width);
                unpack_path = ConfigFile.GetString("USER", "unpack_path", "");
                // The colour is stored as a signed ARGB integer, with cyan as the default.
                MyCheckedColor = Color.FromArgb(ConfigFile.GetInteger("USER", "CheckedColor", Color.Cyan.ToArgb()));
                int MyConfigFormMaximized = ConfigFile.GetInteger("FORM", "Maximized", 0);
                // Stored values follow FormWindowState (0 Normal, 1 Minimized, 2 Maximized). A
                // saved 1 reopens as Normal so the window never starts minimized, while 2 reopens
                // maximized.
                if (MyConfigFormMaximized == 1)
                {
                    WindowState = FormWindowState.Normal;
                }
                else
                {
                    WindowState = (FormWindowState)MyConfigFormMaximized;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }

            // The tree takes StateImageList, whose four designer images are keyed none, unchecked,
            // checked and indeterminate.
            TVpak_list = new TriStateTreeView(StateImageList);
            TVpak_list.TabIndex = 1;
            TVpak_list.CheckedColor = MyCheckedColor;
            TVpak_list.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            TPPAKs.Controls.Add(TVpak_list);
            TVpak_list.Font = new Font(TVpak_list.Font, FontStyle.Regular);
            TVpak_list.BackColor = SystemColors.Window;
            // Offsetting by a few pixels and oversizing by 8 and 6 pushes the tree's border
            // outside the tab page.
            TVpak_list.Left = -4;
            TVpak_list.Top = -3;
            TVpak_list.Width = TPPAKs.Width + 8;
            TVpak_list.Height = TPPAKs.Height + 6;
            // From here on AdjustControlsSizeAndPosition may touch TVpak_list.
            FormLoaded = true;
        }

        private void FormNMSPakExplorer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The ini is deleted first, so only the keys written below remain afterwards.
            ConfigFile.DeleteINI();
            // Bounds are saved only for a non-maximized window, so the maximized size never
            // replaces the restored size kept from earlier sessions.
            if (WindowState != FormWindowState.Maximized)
            {
                ConfigFile.WriteInteger("FORM", "formTop", Top);
                ConfigFile.WriteInteger("FORM", "formLeft", Left);
                ConfigFile.WriteInteger("FORM", "formHeight", Height);
                ConfigFile.WriteInteger("FORM", "formWidth", Width);
            }

            ConfigFile.WriteString("USER", "unpack_path", unpack_path);
            ConfigFile.WriteInteger("USER", "CheckedColor", MyCheckedColor.ToArgb());
            ConfigFile.WriteInteger("FORM", "Maximized", (int)WindowState);
        }

        /// <summary>
        /// Splits the client height between the pak tree (top half) and the results panel (the
        /// rest), and stacks the buttons in the column at BtnSearch.Left. With Height 575 and a
        /// 22-pixel status strip, Heightcomputed is 553 and PanelPAKs.Height is round(276.5 - 36 -
        /// 5) = 236.
        /// </summary>
        private void AdjustControlsSizeAndPosition()
        {
            int gap = 5;
            int Botmargin = 1;
            int Heightcomputed = Height - StatusStrip1.Height;
            if (FormLoaded)
            {
                try
                {
                    TBsearchFor.Width = BtnSearch.Left - gap - TBsearchFor.Left;
                    PanelPAKs.Height = (int)Math.Round(Heightcomputed / 2d - PanelPAKs.Top - 5d);
                    PanelPAKs.Width = TBsearchFor.Width;
                    TVpak_list.Height = PanelPAKs.Height - 20;
                    TVpak_list.Width = PanelPAKs.Width;
                    LunpackDestinationFolder.Top = PanelPAKs.Top + PanelPAKs.Height + 2;
                    LunpackDestinationFolder.Width = TBsearchFor.Width;
                    PanelResults.Top = LunpackDestinationFolder.Top + LunpackDestinationFolder.Height + 2;
                    PanelResults.Height = Heightcomputed - PanelResults.Top - Botmargin - TitlebarHeight;
                    PanelResults.Width = TBsearchFor.Width;
                    // The file column fills what the pak column leaves, with 25 pixels spare for
                    // the vertical scrollbar.
                    LVResults.Columns[1].Width = LVResults.Width - LVResults.Columns[0].Width - 25;
                    var ButtonLeft = BtnSearch.Left;
                    BclearPAKList.Left = ButtonLeft;
                    BaddFromPAKList.Left = ButtonLeft;
                    BSetColor.Left = ButtonLeft;
                    BsetUnpackDestination.Left = ButtonLeft;
                    BclearResults.Left = ButtonLeft;
                    BremoveFromResults.Left = ButtonLeft;
                    BUnpack.Left = ButtonLeft;

                    BclearPAKList.Top = PanelPAKs.Top + 15;
                    BaddFromPAKList.Top = BclearPAKList.Top + BclearPAKList.Height + gap;
                    BsetUnpackDestination.Top = LunpackDestinationFolder.Top - 4;
                    BSetColor.Top = BsetUnpackDestination.Top - BsetUnpackDestination.Height - gap;
                    BclearResults.Top = PanelResults.Top + 15;
                    BremoveFromResults.Top = BclearResults.Top + BclearResults.Height + gap;
                    BUnpack.Top = PanelResults.Top + PanelResults.Height - 30;
                    LbWait.Top = (int)Math.Round(Heightcomputed / 2d - LbWait.Height / 2d);
                    LbWait.Left = (int)Math.Round(Width / 2d - LbWait.Width / 2d);
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    Exception e = ex;
                    ProjectData.ClearProjectError();
                }
            }
        }

        private void FormNMSPakExplorer_SizeChanged(object sender, EventArgs e)
        {
            // SizeChanged also fires while the form is being built and restored from the ini;
            // skipping it until the form is visible avoids laying out half-created controls.
            if (Visible)
            {
                AdjustControlsSizeAndPosition();
            }
        }

        /// <summary>
        /// Does all the loading in Shown, after Load, so the window is already on screen with its
        /// wait label while the listing is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private void FormNMSPakExplorer_Shown(object sender, EventArgs e)
        {
            AdjustControlsSizeAndPosition();
            // Lets the form finish painting before the blocking file reads start.
            Application.DoEvents();

            // pak_listFileName_path is empty on first use, so this tests a path rooted at the
            // current drive; if that fails, the current directory becomes the base for every later
            // path, including the listing and the MODBUILDER tool.
            if (!System.IO.File.Exists(pak_listFileName_path + @"\NMS_FOLDER.txt"))
            {
                pak_listFileName_path = NMS_PCBANKS_Explorer.My.MyProject.Computer.FileSystem.CurrentDirectory;
            }

            if (System.IO.File.Exists(pak_listFileName_path + @"\NMS_FOLDER.txt"))
            {
                var FileNMSFullpath = NMS_PCBANKS_Explorer.My.MyProject.Computer.FileSystem.OpenTextFileReader(pak_listFileName_path + @"\NMS_FOLDER.txt");
                // NMS_FOLDER.txt's first line is taken as the game root, and the archives are
                // expected under its GAMEDATA\PCBANKS subfolder. The reader is used through VB
                // late binding, so ReadLine and Close are resolved at run time.
                NMS_PCBANKS_path = Conversions.ToString(Operators.AddObject(NewLateBinding.LateGet(FileNMSFullpath, null, "ReadLine", new object[0], null, null, null), @"\GAMEDATA\PCBANKS"));
                NewLateBinding.LateCall(FileNMSFullpath, null, "Close", new object[0], null, null, null, true);
            }
            else
            {
                Interaction.MsgBox("Please execute BuildMod.bat once before continuing!");
                // Without NMS_FOLDER.txt the application ends here, before any tree is built.
                ProjectData.EndApp();
            }

            // First run with no saved unpack folder: C:\ is preset in the folder browser and the
            // user is asked to choose.
            if (string.Equals(unpack_path, ""))
            {
                unpack_path = @"C:\";
                SetUnpackDestination();
            }

            LunpackDestinationFolder.Text = @"Unpack folder: " + unpack_path;
            pakFullnamepath = pak_listFileName_path + @"\" + pakFileName;
            // When the default listing file is not beside NMS_FOLDER.txt, the user picks one.
            // GetPakFilename returns an empty string if the dialog is cancelled.
            if (!System.IO.File.Exists(pakFullnamepath))
            {
                pakFullnamepath = Conversions.ToString(GetPakFilename(pak_listFileName_path));
            }
            ToolStripStatusLabel1.Text = @"Using " + pakFullnamepath;

            var FileFullpath = NMS_PCBANKS_Explorer.My.MyProject.Computer.FileSystem.OpenTextFileReader(pakFullnamepath);
            string Line;
            string temp = "";
            LbWait.Text = @"Loading, please wait...";
            LbWait.Visible = true;
            LbWait.Show();
            Application.DoEvents();
            Cursor = Cursors.WaitCursor;
            TVpak_list.BeginUpdate();

            MasterNodeName = "NMS PCBANKS";
            MasterNode = TVpak_list.AddTreeNode(TVpak_list.Nodes, MasterNodeName, IMG_NONE, CheckBoxState.Unchecked);
            // The master node counts toward CountMasterPlusPaks, so the file total shown by
            // Timer1_Tick excludes it.
            var argnodes = CountMasterPlusPaks;
            CountMasterPlusPaks = checked(argnodes + 1);
            while (true)
            {
                Line = Conversions.ToString(NewLateBinding.LateGet(FileFullpath, null, "ReadLine", new object[0], null, null, null));
                // ReadLine returns null at end of file, which ends the loop.
                if (Line == null)
                {
                    break;
                }
                // Lines consisting of exactly one space are skipped as separators; every other
                // line becomes a node.
                if (Operators.CompareString(Line, " ", false) != 0)
                {
                    // A line starting "Listing", in any case, opens a new pak node. Every
                    // following line until the next "Listing" becomes a file under it.
                    if (string.Equals(Line.Substring(0, 7), "Listing", StringComparison.OrdinalIgnoreCase)) // Pak Name Line
                    {
                        parentNode = TVpak_list.AddTreeNode(MasterNode.Nodes, Line, IMG_NONE, CheckBoxState.Unchecked);
                        var argnodes2 = CountMasterPlusPaks;
                        CountMasterPlusPaks = checked(argnodes2 + 1);
                        // Keeps the text after "Listing " (8 characters), so "Listing A.pak" gives
                        // "A.pak". That name is stored in each child's Name and later becomes the
                        // Pak column and the archive name passed to the unpack tool.
                        temp = Line.Substring(8, Line.Length-8);
                    }
                    else
                    {
                        childNode = TVpak_list.AddTreeNode(parentNode.Nodes, Line, IMG_NONE, CheckBoxState.Unchecked);
                        childNode.Name = temp;
                    }
                }
            }

            NewLateBinding.LateCall(FileFullpath, null, "Close", new object[0], null, null, null, true);
            LbWait.Visible = false;
            MasterNode.Expand();
            TVpak_list.EndUpdate();
            // All inputs start disabled in the designer and are enabled only once the tree is
            // filled; the timer then starts the one-second counter refresh.
            ToggleControls(true);
            Timer1.Enabled = true;
            TBsearchFor.Select();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// BUnpack is deliberately absent: its state follows LResults_TextChanged, which depends on
        /// whether the results list has rows.
        /// </summary>
        private void ToggleControls(bool State)
        {
            TBsearchFor.Enabled = State;
            BtnSearch.Enabled = State;
            BaddFromPAKList.Enabled = State;
            BclearResults.Enabled = State;
            BclearPAKList.Enabled = State;
            BremoveFromResults.Enabled = State;
            BsetUnpackDestination.Enabled = State;
            BSetColor.Enabled = State;
            Application.DoEvents();
        }

        /// <summary>
        /// Returns the chosen file path, an empty string if the dialog is cancelled, or C:\ plus
        /// the default listing name after showing the message of any dialog error.
        /// </summary>
        private object GetPakFilename(object pakFileName_path)
        {
            object ReturnFile;
            try
            {
                var OFD2 = OpenFileDialog1;
                OFD2.CheckFileExists = true;
                OFD2.CheckPathExists = true;
                OFD2.DefaultExt = "txt";
                OFD2.DereferenceLinks = true;
                OFD2.Filter = "Text files (*.txt)|*.txt|All files|*.*";
                OFD2.Multiselect = false;
                OFD2.ShowReadOnly = false;
                OFD2.ReadOnlyChecked = false;
                OFD2.Title = @"Select pak_list.txt to open";
                OFD2.ValidateNames = true;
                OFD2.InitialDirectory = Conversions.ToString(pakFileName_path);
                OFD2.FileName = pakFileName;
                string FileNameReturn = "";
                if (OFD2.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        FileNameReturn = OFD2.FileName;
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        throw;
                    }
                }
                ReturnFile = FileNameReturn;
            }
            catch (Exception ex3)
            {
                ProjectData.SetProjectError(ex3);
                Exception ex4 = ex3;
                Interaction.MsgBox(ex4.Message, MsgBoxStyle.Exclamation, Text);
                ReturnFile = @"C:\" + pakFileName;
                ProjectData.ClearProjectError();
            }
            return ReturnFile;
        }

        /// <summary>
        /// Cancelling the dialog keeps the previous unpack_path. The label and the ini are updated
        /// either way, so a first-run cancel persists C:\.
        /// </summary>
        private void SetUnpackDestination()
        {
            try
            {
                var FBD1 = FolderBrowserDialog1;
                FBD1.Description = "Please select Unpack Folder Destination";
                FBD1.RootFolder = Environment.SpecialFolder.Desktop;
                FBD1.SelectedPath = unpack_path;
                FBD1.ShowNewFolderButton = true;
                if (FBD1.ShowDialog() == DialogResult.OK)
                {
                    unpack_path = FBD1.SelectedPath;
                }
                FBD1 = null;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception e = ex;
                Interaction.MsgBox(e.Message, MsgBoxStyle.Exclamation, Text);
                ProjectData.ClearProjectError();
            }
            LunpackDestinationFolder.Text = @"Unpack folder: " + unpack_path;
            ConfigFile.WriteString("USER", "unpack_path", unpack_path);
        }

        private void BsetUnpackDestination_Click(object sender, EventArgs e)
        {
            SetUnpackDestination();
        }

        /// <summary>
        /// Strings.InStr with CompareMethod.Text is a case-insensitive 1-based substring search
        /// returning 0 when absent. A hit checks the node with its whole subtree and recomputes
        /// ancestors' tri-state. Pak and master nodes are tested too, so a term matching "Listing
        /// ..." checks every file of that pak.
        /// </summary>
        private void ScanNodeSearchRecursively(TreeNode tvnNode, string strSearchFor)
        {
            if (Strings.InStr(tvnNode.Text, strSearchFor, CompareMethod.Text) != 0)
            {
                TVpak_list.SetTreeNodeAndChildrenStateRecursively(tvnNode, CheckBoxState.Checked);
                TVpak_list.SetParentTreeNodeStateRecursively(tvnNode.Parent);
            }

            // Recursion continues below a match, so deeper matches are re-checked and their
            // ancestors recomputed again.
            if (tvnNode.Nodes.Count > 0)
            {
                foreach (TreeNode T in tvnNode.Nodes)
                    ScanNodeSearchRecursively(T, strSearchFor);
            }
        }

        private void Find(string strSearchFor)
        {
            foreach (TreeNode T in TVpak_list.Nodes)
                ScanNodeSearchRecursively(T, strSearchFor);
        }

        /// <summary>
        /// Searching only ticks tree nodes and never adds rows, so the results count shown
        /// afterwards is unchanged until "Add to Results". An empty search box does nothing.
        /// </summary>
        private void DoSearch()
        {
            // The timer is stopped so its CountCheckedNodes walk does not run over a tree that is
            // being changed.
            Timer1.Enabled = false;
            LbWait.Text = @"Searching, please wait...";
            LbWait.Visible = true;
            ToggleControls(false);
            if (!string.Equals(TBsearchFor.Text, "", StringComparison.CurrentCultureIgnoreCase))
            {
                Cursor = Cursors.WaitCursor;
                LVResults.BeginUpdate();
                TVpak_list.BeginUpdate();
                Find(TBsearchFor.Text);
                TVpak_list.EndUpdate();
                LVResults.EndUpdate();
                LResults.Text = @"Result List: " + LVResults.Items.Count;
                Cursor = Cursors.Default;
            }

            ToggleControls(true);
            LbWait.Visible = false;
            Timer1.Enabled = true;
        }

        private void BtnSearch_Click(object sender, EventArgs e)
        {
            DoSearch();
        }

        private void TBsearchFor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Marks Enter as handled and suppresses the key press, so the text box receives no
                // Enter character.
                e.Handled = true;
                e.SuppressKeyPress = true;
                DoSearch();
            }
        }

        /// <summary>
        /// Runs in stages: append checked files, sort, then remove adjacent duplicates. The
        /// progress maximum of CheckedNodeCount + 2 allows one step per row added plus the two
        /// stage steps.
        /// </summary>
        private void BaddFromPAKList_Click(object sender, EventArgs e)
        {
            // Row count before this add; only when earlier rows existed can the same (pak, file)
            // pair appear twice, since one pass visits each tree node once.
            int CountResults = LVResults.Items.Count;
            Timer1.Enabled = false;
            ToggleControls(false);
            ToolStripProgressBar1.Maximum = checked(CheckedNodeCount + 2);
            ToolStripProgressBar1.Minimum = 0;
            ToolStripProgressBar1.Value = 0;
            ToolStripProgressBar1.Visible = true;
            Cursor = Cursors.WaitCursor;
            TVpak_list.BeginUpdate();
            LVResults.BeginUpdate();
            ToolStripStatusLabel1.Text = @"Adding items to Results list...";
            StatusStrip1.Update();
            // Starts at the master node (Nodes[0]); its pak children are skipped and only their
            // file descendants become rows.
            CheckAllChildNodesCheckedRecursively(TVpak_list.Nodes[0]);
            ToolStripProgressBar1.Value = checked(ToolStripProgressBar1.Value + 1);
            LResults.Text = @"Result List: " + LVResults.Items.Count;
            Application.DoEvents();
            ToolStripStatusLabel1.Text = @"Sorting Results list...";
            StatusStrip1.Update();
            // Assigning the sorter sorts the list at once. Clearing it afterwards stops later
            // additions and removals from re-sorting the rows.
            Sort_LVResults();
            LVResults.ListViewItemSorter = null;
            ToolStripStatusLabel1.Text = @"Removing Duplicates from Results list...";
            StatusStrip1.Update();
            ToolStripProgressBar1.Value = checked(ToolStripProgressBar1.Value + 1);
            if (CountResults > 0)
            {
                // RemoveDuplicatesInLVResults steps once per index from Count-1 down to 1, so
                // Count as the maximum is never exceeded.
                ToolStripProgressBar1.Maximum = Conversions.ToInteger(LVResults.Items.Count);
                ToolStripProgressBar1.Minimum = 0;
                ToolStripProgressBar1.Value = 0;
                RemoveDuplicatesInLVResults();
            }

            ToolStripStatusLabel1.Text = @"Using " + pakFullnamepath;
            StatusStrip1.Update();
            LVResults.EndUpdate();
            TVpak_list.EndUpdate();
            LResults.Text = @"Result List: " + LVResults.Items.Count;
            LResults.Refresh();
            Cursor = Cursors.Default;
            ToolStripProgressBar1.Visible = false;
            ToggleControls(true);
            Timer1.Enabled = true;
        }

        /// <summary>
        /// Adds a row of (Name = pak, Text = file path) for every fully checked node whose text
        /// does not start with "Listing". Partially checked (indeterminate) nodes add nothing.
        /// </summary>
        private void CheckAllChildNodesCheckedRecursively(TreeNode treeNode)
        {
            foreach (TreeNode tn in treeNode.Nodes)
            {
                if(!string.Equals(tn.Text.Substring(0,7), "Listing", StringComparison.OrdinalIgnoreCase))
                {
                    if (TVpak_list.GetTreeNodeState(tn) == CheckBoxState.Checked)
                    {
                        var newItem = new ListViewItem(new[] { tn.Name, tn.Text});
                        newItem.Font = new Font(newItem.Font, FontStyle.Regular);
                        LVResults.Items.Add(newItem);
                        ToolStripProgressBar1.Value = checked(ToolStripProgressBar1.Value + 1);
                    };
                }

                if (tn.Nodes.Count > 0)
                {
                    CheckAllChildNodesCheckedRecursively(tn);
                };
            };
        }

        /// <summary>
        /// Compares each row only with the row directly above it, by file and then pak, ignoring
        /// case, so only adjacent duplicates go; this is why it runs after the sort. It walks
        /// backwards, so removing row i never shifts the rows still to be visited. Example: rows
        /// A/x, A/x, B/y: i=2 keeps B/y, i=1 removes the second A/x.
        /// </summary>
        private void RemoveDuplicatesInLVResults()
        {
            string s2, s22;
            var LVR = LVResults;
            LVR.SuspendLayout();
            LVR.BeginUpdate();
            for (int i = LVR.Items.Count - 1, loopTo = 1; i >= loopTo; i = checked(i + -1))
            {
                ToolStripProgressBar1.Value = checked(ToolStripProgressBar1.Value + 1);
                string s22T = LVR.Items[i].SubItems[1].Text;
                s2 = LVR.Items[checked(i - 1)].SubItems[1].Text;
                if (string.Equals(s22T, s2, StringComparison.OrdinalIgnoreCase))
                {
                    string s1T = LVR.Items[i].SubItems[0].Text;
                    s22 = LVR.Items[checked(i - 1)].SubItems[0].Text;
                    if (string.Equals(s1T, s22, StringComparison.OrdinalIgnoreCase))
                    {
                        LVR.Items.RemoveAt(i);
                    }
                }
            }
            LVR.EndUpdate();
            LVR.ResumeLayout();
            LVR = null;
        }

        private void BremoveFromResults_Click(object sender, EventArgs e)
        {
            LVResults.BeginUpdate();
            foreach (ListViewItem L in LVResults.SelectedItems)
            {
                L.Remove();
            }
            LVResults.EndUpdate();
            // Rewriting LResults fires LResults_TextChanged, which copies the text to the tab
            // caption and disables BUnpack once the list is empty.
            LResults.Text = @"Result List: " + LVResults.Items.Count;
        }

        private void BclearResults_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            ToggleControls(false);
            LVResults.BeginUpdate();
            LVResults.Items.Clear();
            LVResults.EndUpdate();
            // The "Results:" text differs from the "Result List:" text used elsewhere, so the
            // label always changes here and BUnpack is disabled for the now empty list.
            LResults.Text = @"Results: " + LVResults.Items.Count;
            ToggleControls(true);
            Cursor = Cursors.Default;
        }

        private void BclearPAKList_Click(object sender, EventArgs e)
        {
            Timer1.Enabled = false;
            Cursor = Cursors.WaitCursor;
            ToggleControls(false);
            TVpak_list.BeginUpdate();
            // Unchecks everything below the master node, then recomputes the master's own state so
            // it no longer shows checked or indeterminate.
            TVpak_list.SetTreeNodeAndChildrenStateRecursively(MasterNode, CheckBoxState.Unchecked);
            TVpak_list.SetParentTreeNodeStateRecursively(MasterNode);
            TVpak_list.EndUpdate();
            ToggleControls(true);
            Cursor = Cursors.Default;
            Timer1.Enabled = true;
        }

        /// <summary>
        /// LPakList and LResults are hidden labels; their text is mirrored into the tab captions,
        /// which is where the counts are actually shown.
        /// </summary>
        private void LPakList_TextChanged(object sender, EventArgs e)
        {
            TPPAKs.Text = LPakList.Text;
        }

        private void LResults_TextChanged(object sender, EventArgs e)
        {
            TPResults.Text = LResults.Text;
            BUnpack.Enabled = LVResults.Items.Count > 0;
        }

        /// <summary>
        /// Builds the XML job in the working directory, overwriting any earlier one, then runs the
        /// tool and waits for it to exit. Rows are grouped by their Pak column as they come: a new
        /// extract element opens whenever the pak changes from the previous row. Rows A/x, A/y, B/z
        /// give two extract elements, but an unsorted A, B, A order gives three.
        /// </summary>
        private void BUnpack_Click(object sender, EventArgs e)
        {
            string s1 = "";
            bool curEnabledBUnpack = BUnpack.Enabled;
            ToggleControls(false);
            BUnpack.Enabled = false;
            LbWait.Text = @"Unpacking, please wait...";
            LbWait.Visible = true;
            Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            var FileWriter = NMS_PCBANKS_Explorer.My.MyProject.Computer.FileSystem.OpenTextFileWriter(Explorer_psarc_xml, false, System.Text.Encoding.Default);
            FileWriter.WriteLine("<psarc>");
            for (int i = 0, loopTo = LVResults.Items.Count - 1; i <= loopTo; i = checked(i + 1))
            {
                string Listing = LVResults.Items[i].SubItems[0].Text;
                string RemainingPath = LVResults.Items[i].SubItems[1].Text;
                // s1 holds the pak of the open extract element; it starts empty so the first row
                // opens one without closing anything.
                if (!string.Equals(s1, Listing))
                {
                    if (!string.Equals(s1, ""))
                    {
                        FileWriter.WriteLine("  </extract>");
                    }
                    s1 = Listing;
                    FileWriter.WriteLine("  <extract archive=\"" + NMS_PCBANKS_path + "\\" + s1 + "\" to=\"" + unpack_path + "\" overwrite=\"true\" >");
                }
                FileWriter.WriteLine("    <file archivepath=\"" + RemainingPath + "\" skipifmissing=\"true\" />");
            }
            FileWriter.WriteLine("  </extract>");
            FileWriter.WriteLine("</psarc>");
            FileWriter.Close();
            // With the Wait argument set to true, Interaction.Shell blocks until cmd and the tool
            // exit. The tool is expected in MODBUILDER under the folder that holds NMS_FOLDER.txt,
            // and the XML is passed by its relative name.
            Interaction.Shell("cmd /c \"" + pak_listFileName_path + "\\MODBUILDER\\psarc.exe\" --xml=" + Explorer_psarc_xml, AppWinStyle.NormalFocus, true);
            LbWait.Visible = false;
            BUnpack.Enabled = curEnabledBUnpack;
            ToggleControls(true);
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Sorting happens as a side effect of assigning ListViewItemSorter; the caller clears it
        /// straight after.
        /// </summary>
        private void Sort_LVResults()
        {
            var lvwItemComparer = new ListViewItemComparer();
            LVResults.ListViewItemSorter = lvwItemComparer;
        }

        private void TBsearchFor_MouseClick(object sender, MouseEventArgs e)
        {
            TBsearchFor.SelectAll();
        }

        private void BSetColor_Click(object sender, EventArgs e)
        {
            var CD = ColorDialog1;
            CD.Color = MyCheckedColor;
            // Any result other than Cancel applies the colour, saves it to the ini at once and has
            // the tree repaint with it.
            if (CD.ShowDialog() != DialogResult.Cancel)
            {
                MyCheckedColor = CD.Color;
                TVpak_list.CheckedColor = MyCheckedColor;
                ConfigFile.WriteInteger("USER", "CheckedColor", MyCheckedColor.ToArgb());
                TVpak_list.RefreshColor();
            }
            CD = null;
        }

        /// <summary>
        /// Once a second, shows checked nodes against the file total, which is all tree nodes minus
        /// the master and pak nodes. One master, two paks and ten files give 13 - 3 = 10.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            CheckedNodeCount = Conversions.ToInteger(TVpak_list.CountCheckedNodes());
            LPakList.Text = @"PAK List: " + CheckedNodeCount + @" / " + checked(TVpak_list.GetNodeCount(true) - CountMasterPlusPaks).ToString(CultureInfo.CurrentCulture);
        }

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                // TVpak_list is created in Load rather than registered in components, so it is
                // disposed here explicitly.
                if (disposing && components != null)
                {
                    components.Dispose();
                    TVpak_list.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Designer-built layout: creates the controls and dialogs, wires the click, key and timer
        /// events, starts every action button disabled, keeps the count labels hidden and sets
        /// Timer1 to a 1000 ms interval.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(FormNMSPakExplorer));
            OpenFileDialog1 = new OpenFileDialog();
            TBsearchFor = new TextBox();
            BtnSearch = new Button();
            BaddFromPAKList = new Button();
            BremoveFromResults = new Button();
            BclearResults = new Button();
            LPakList = new Label();
            LResults = new Label();
            BclearPAKList = new Button();
            BsetUnpackDestination = new Button();
            FolderBrowserDialog1 = new FolderBrowserDialog();
            LunpackDestinationFolder = new Label();
            BUnpack = new Button();
            StateImageList = new ImageList(components);
            IconsImageList = new ImageList(components);
            PanelResults = new Panel();
            TabControlResults = new TabControl();
            TPResults = new TabPage();
            LVResults = new ListView();
            Pak = new ColumnHeader();
            File = new ColumnHeader();
            PanelPAKs = new Panel();
            TabControlPAKs = new TabControl();
            TPPAKs = new TabPage();
            BSetColor = new Button();
            ColorDialog1 = new ColorDialog();
            LbWait = new Label();
            Timer1 = new Timer(components);
            StatusStrip1 = new StatusStrip();
            ToolStripStatusLabel1 = new ToolStripStatusLabel();
            ToolStripProgressBar1 = new ToolStripProgressBar();

            TBsearchFor.KeyDown += TBsearchFor_KeyDown;
            TBsearchFor.MouseClick += TBsearchFor_MouseClick;
            BtnSearch.Click += BtnSearch_Click;
            BaddFromPAKList.Click += BaddFromPAKList_Click;
            BremoveFromResults.Click += BremoveFromResults_Click;
            BclearResults.Click += BclearResults_Click;
            LPakList.TextChanged += LPakList_TextChanged;
            LResults.TextChanged += LResults_TextChanged;
            BclearPAKList.Click += BclearPAKList_Click;
            BsetUnpackDestination.Click += BsetUnpackDestination_Click;
            BUnpack.Click += BUnpack_Click;
            BSetColor.Click += BSetColor_Click;
            Timer1.Tick += Timer1_Tick;

            PanelResults.SuspendLayout();
            TabControlResults.SuspendLayout();
            TPResults.SuspendLayout();
            PanelPAKs.SuspendLayout();
            TabControlPAKs.SuspendLayout();
            StatusStrip1.SuspendLayout();
            SuspendLayout();
            //
            // OpenFileDialog1
            //
            OpenFileDialog1.FileName = "OpenFileDialog1";
            //
            // TBsearchFor
            //
            TBsearchFor.Enabled = false;
            TBsearchFor.Location = new Point(12, 9);
            TBsearchFor.Name = "TBsearchFor";
            TBsearchFor.Size = new Size(866, 20);
            TBsearchFor.TabIndex = 0;
            TBsearchFor.WordWrap = false;
            //
            // BtnSearch
            //
            BtnSearch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BtnSearch.Enabled = false;
            BtnSearch.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            BtnSearch.Location = new Point(884, 8);
            BtnSearch.Name = "BtnSearch";
            BtnSearch.Size = new Size(121, 23);
            BtnSearch.TabIndex = 3;
            BtnSearch.Text = "Search";
            BtnSearch.UseVisualStyleBackColor = true;
            //
            // BaddFromPAKList
            //
            BaddFromPAKList.Anchor = AnchorStyles.Right;
            BaddFromPAKList.Enabled = false;
            BaddFromPAKList.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            BaddFromPAKList.Location = new Point(884, 104);
            BaddFromPAKList.Name = "BaddFromPAKList";
            BaddFromPAKList.Size = new Size(121, 23);
            BaddFromPAKList.TabIndex = 5;
            BaddFromPAKList.Text = "Add to Results";
            BaddFromPAKList.UseVisualStyleBackColor = true;
            //
            // BremoveFromResults
            //
            BremoveFromResults.Anchor = AnchorStyles.Right;
            BremoveFromResults.Enabled = false;
            BremoveFromResults.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            BremoveFromResults.Location = new Point(884, 350);
            BremoveFromResults.Name = "BremoveFromResults";
            BremoveFromResults.Size = new Size(121, 23);
            BremoveFromResults.TabIndex = 8;
            BremoveFromResults.Text = "Remove Selected";
            BremoveFromResults.UseVisualStyleBackColor = true;
            //
            // BclearResults
            //
            BclearResults.Anchor = AnchorStyles.Right;
            BclearResults.Enabled = false;
            BclearResults.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            BclearResults.Location = new Point(884, 323);
            BclearResults.Name = "BclearResults";
            BclearResults.Size = new Size(121, 21);
            BclearResults.TabIndex = 7;
            BclearResults.Text = "Clear List";
            BclearResults.UseVisualStyleBackColor = true;
            //
            // LPakList
            //
            LPakList.AutoSize = true;
            LPakList.BackColor = SystemColors.Window;
            LPakList.BorderStyle = BorderStyle.Fixed3D;
            LPakList.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            LPakList.Location = new Point(884, 46);
            LPakList.Name = "LPakList";
            LPakList.Padding = new Padding(0, 2, 0, 2);
            LPakList.Size = new Size(72, 19);
            LPakList.TabIndex = 8;
            LPakList.Text = "PAK List: 0";
            LPakList.Visible = false;
            //
            // LResults
            //
            LResults.AutoSize = true;
            LResults.BackColor = SystemColors.Window;
            LResults.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            LResults.Location = new Point(884, 303);
            LResults.Name = "LResults";
            LResults.Padding = new Padding(0, 2, 0, 2);
            LResults.Size = new Size(64, 17);
            LResults.TabIndex = 9;
            LResults.Text = "Results: 0";
            LResults.Visible = false;
            //
            // BclearPAKList
            //
            BclearPAKList.Anchor = AnchorStyles.Right;
            BclearPAKList.Enabled = false;
            BclearPAKList.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            BclearPAKList.Location = new Point(884, 75);
            BclearPAKList.Name = "BclearPAKList";
            BclearPAKList.Size = new Size(121, 23);
            BclearPAKList.TabIndex = 4;
            BclearPAKList.Text = "Clear List";
            BclearPAKList.UseVisualStyleBackColor = true;
            //
            // BsetUnpackDestination
            //
            BsetUnpackDestination.Anchor = AnchorStyles.Right;
            BsetUnpackDestination.Enabled = false;
            BsetUnpackDestination.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            BsetUnpackDestination.Location = new Point(883, 279);
            BsetUnpackDestination.Name = "BsetUnpackDestination";
            BsetUnpackDestination.Size = new Size(151, 21);
            BsetUnpackDestination.TabIndex = 6;
            BsetUnpackDestination.TabStop = false;
            BsetUnpackDestination.Text = "Set Unpack destination";
            BsetUnpackDestination.UseVisualStyleBackColor = true;
            //
            // LunpackDestinationFolder
            //
            LunpackDestinationFolder.AutoEllipsis = true;
            LunpackDestinationFolder.AutoSize = true;
            LunpackDestinationFolder.Location = new Point(12, 276);
            LunpackDestinationFolder.Name = "LunpackDestinationFolder";
            LunpackDestinationFolder.Size = new Size(80, 13);
            LunpackDestinationFolder.TabIndex = 13;
            LunpackDestinationFolder.Text = "Unpack folder: ";
            //
            // BUnpack
            //
            BUnpack.Anchor = AnchorStyles.Right;
            BUnpack.Enabled = false;
            BUnpack.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            BUnpack.Location = new Point(884, 466);
            BUnpack.Name = "BUnpack";
            BUnpack.Size = new Size(150, 22);
            BUnpack.TabIndex = 9;
            BUnpack.Text = "Unpack Results";
            BUnpack.UseVisualStyleBackColor = true;
            //
            // StateImageList
            //
            StateImageList.ImageStream = (ImageListStreamer)resources.GetObject("StateImageList.ImageStream");
            StateImageList.TransparentColor = Color.Transparent;
            StateImageList.Images.SetKeyName(0, "StateNone16.ico");
            StateImageList.Images.SetKeyName(1, "StateUnchecked16.ico");
            StateImageList.Images.SetKeyName(2, "StateChecked16.ico");
            StateImageList.Images.SetKeyName(3, "StateIndeterminate16.ico");
            //
            // IconsImageList
            //
            IconsImageList.ImageStream = (ImageListStreamer)resources.GetObject("IconsImageList.ImageStream");
            IconsImageList.TransparentColor = Color.Transparent;
            IconsImageList.Images.SetKeyName(0, "StateNone16.ico");
            IconsImageList.Images.SetKeyName(1, "ImageComputer16.ico");
            IconsImageList.Images.SetKeyName(2, "ImageFolder16.ico");
            IconsImageList.Images.SetKeyName(3, "ImageFile16.ico");
            //
            // PanelResults
            //
            PanelResults.BorderStyle = BorderStyle.FixedSingle;
            PanelResults.Controls.Add(TabControlResults);
            PanelResults.Location = new Point(12, 292);
            PanelResults.Name = "PanelResults";
            PanelResults.Size = new Size(866, 219);
            PanelResults.TabIndex = 16;
            //
            // TabControlResults
            //
            TabControlResults.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            TabControlResults.Controls.Add(TPResults);
            TabControlResults.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            TabControlResults.Location = new Point(-1, -1);
            TabControlResults.Name = "TabControlResults";
            TabControlResults.SelectedIndex = 0;
            TabControlResults.Size = new Size(866, 219);
            TabControlResults.TabIndex = 17;
            TabControlResults.TabStop = false;
            //
            // TPResults
            //
            TPResults.Controls.Add(LVResults);
            TPResults.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            TPResults.Location = new Point(4, 22);
            TPResults.Name = "TPResults";
            TPResults.Padding = new Padding(3);
            TPResults.Size = new Size(858, 193);
            TPResults.TabIndex = 0;
            TPResults.Text = "Results List: 0";
            TPResults.UseVisualStyleBackColor = true;
            //
            // LVResults
            //
            LVResults.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            LVResults.Columns.AddRange(new ColumnHeader[] { Pak, File });
            LVResults.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            LVResults.FullRowSelect = true;
            LVResults.GridLines = true;
            LVResults.HideSelection = false;
            LVResults.LabelWrap = false;
            LVResults.Location = new Point(-4, -4);
            LVResults.Name = "LVResults";
            LVResults.Size = new Size(866, 200);
            LVResults.TabIndex = 3;
            LVResults.TileSize = new Size(188, 30);
            LVResults.UseCompatibleStateImageBehavior = false;
            LVResults.View = View.Details;
            //
            // Pak
            //
            Pak.Text = "Pak";
            Pak.Width = 135;
            //
            // File
            //
            File.Text = "File";
            File.Width = 1500;
            //
            // PanelPAKs
            //
            PanelPAKs.BorderStyle = BorderStyle.FixedSingle;
            PanelPAKs.Controls.Add(TabControlPAKs);
            PanelPAKs.Location = new Point(12, 36);
            PanelPAKs.Name = "PanelPAKs";
            PanelPAKs.Size = new Size(866, 237);
            PanelPAKs.TabIndex = 17;
            //
            // TabControlPAKs
            //
            TabControlPAKs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            TabControlPAKs.Controls.Add(TPPAKs);
            TabControlPAKs.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            TabControlPAKs.Location = new Point(-1, -1);
            TabControlPAKs.Name = "TabControlPAKs";
            TabControlPAKs.SelectedIndex = 0;
            TabControlPAKs.Size = new Size(866, 237);
            TabControlPAKs.TabIndex = 1;
            TabControlPAKs.TabStop = false;
            //
            // TPPAKs
            //
            TPPAKs.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            TPPAKs.Location = new Point(4, 22);
            TPPAKs.Name = "TPPAKs";
            TPPAKs.Padding = new Padding(3);
            TPPAKs.Size = new Size(858, 211);
            TPPAKs.TabIndex = 1;
            TPPAKs.Text = "PAK List: 0 / 0";
            TPPAKs.UseVisualStyleBackColor = true;
            //
            // BSetColor
            //
            BSetColor.Anchor = AnchorStyles.Right;
            BSetColor.Enabled = false;
            BSetColor.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            BSetColor.Location = new Point(884, 250);
            BSetColor.Name = "BSetColor";
            BSetColor.Size = new Size(150, 23);
            BSetColor.TabIndex = 18;
            BSetColor.Text = "Set Checked Color";
            BSetColor.UseVisualStyleBackColor = true;
            //
            // LbWait
            //
            LbWait.BackColor = SystemColors.ActiveCaption;
            LbWait.BorderStyle = BorderStyle.Fixed3D;
            LbWait.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            LbWait.ForeColor = Color.Yellow;
            LbWait.Location = new Point(220, 219);
            LbWait.Name = "LbWait";
            LbWait.Size = new Size(648, 118);
            LbWait.TabIndex = 19;
            LbWait.Text = "Please wait, unpacking...";
            LbWait.TextAlign = ContentAlignment.MiddleCenter;
            LbWait.Visible = false;
            //
            // Timer1
            //
            Timer1.Interval = 1000;
            //
            // StatusStrip1
            //
            StatusStrip1.Items.AddRange(new ToolStripItem[] { ToolStripStatusLabel1, ToolStripProgressBar1 });
            StatusStrip1.Location = new Point(0, 514);
            StatusStrip1.Name = "StatusStrip1";
            StatusStrip1.Size = new Size(1043, 22);
            StatusStrip1.TabIndex = 21;
            StatusStrip1.Text = "StatusStrip1";
            //
            // ToolStripStatusLabel1
            //
            ToolStripStatusLabel1.Name = "ToolStripStatusLabel1";
            ToolStripStatusLabel1.Size = new Size(1028, 17);
            ToolStripStatusLabel1.Spring = true;
            ToolStripStatusLabel1.TextAlign = ContentAlignment.MiddleLeft;
            //
            // ToolStripProgressBar1
            //
            ToolStripProgressBar1.Name = "ToolStripProgressBar1";
            ToolStripProgressBar1.Size = new Size(300, 16);
            ToolStripProgressBar1.Step = 1;
            ToolStripProgressBar1.Visible = false;
            //
            // FormNMSPakExplorer
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.ControlLight;
            ClientSize = new Size(1043, 536);
            Controls.Add(StatusStrip1);
            Controls.Add(LbWait);
            Controls.Add(BSetColor);
            Controls.Add(PanelPAKs);
            Controls.Add(LunpackDestinationFolder);
            Controls.Add(LPakList);
            Controls.Add(LResults);
            Controls.Add(BUnpack);
            Controls.Add(BsetUnpackDestination);
            Controls.Add(BclearPAKList);
            Controls.Add(BclearResults);
            Controls.Add(BremoveFromResults);
            Controls.Add(BaddFromPAKList);
            Controls.Add(BtnSearch);
            Controls.Add(TBsearchFor);
            Controls.Add(PanelResults);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MinimumSize = new Size(600, 400);
            Name = "FormNMSPakExplorer";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "NMS PAK Explorer-Unpacker";
            PanelResults.ResumeLayout(false);
            TabControlResults.ResumeLayout(false);
            TPResults.ResumeLayout(false);
            PanelPAKs.ResumeLayout(false);
            TabControlPAKs.ResumeLayout(false);
            StatusStrip1.ResumeLayout(false);
            StatusStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
