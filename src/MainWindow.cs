/*
 * Runs a step-by-step wizard form: the Next and Back handlers move currentStep and call ShowStep,
 * with checks tied to the step about to be entered. Entering step 3 clears the folder tree and
 * starts a background loader; LoadSourceTree builds the tree nodes and hands them to the UI
 * thread. Entering step 4 turns the checked tree paths into a list of existing source files, and
 * from then on Next calls StartExport instead of advancing. StartExport uses that list, the save
 * target and the chosen option number to pick a thread or worker, and while it runs the Next
 * button acts as a stop control.
 */
using System;
using System.IO;
using System.Threading;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;
using iTextSharp.text;
using OLMConverterWizard;

namespace OLMConverterWizard
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Each check uses currentStep + 1, the step being entered; an early return leaves
        /// currentStep unchanged, so the user stays on the current page.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Step 3 needs a source path in label2; if it is empty, the current tab's caption is
            // changed and a warning is shown.
            if (currentStep + 1 == 3 && label2.Text.Length == 0)
            {
                tabSteps.SelectedTab.Text = StringTable.Get(411);
                MessageBox.Show(StringTable.Get(530), caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (currentStep + 1 == 4)
            {
                // Collected from every level of the tree, so a checked parent and a checked child
                // both give a path.
                List<string> checkedPaths = GetCheckedNodePaths(lstFolders.Nodes);
                if (checkedPaths.Count == 0)
                {
                    MessageBox.Show(StringTable.Get(605), caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The list is rebuilt each time step 4 is entered, so checks changed after going
                // back do not leave old entries.
                srcMboxFiles.Clear();
                strSourceDirectory = label2.Text;
                ListSelectedPath = checkedPaths;

                // Each path loses its last backslash segment until it names an existing file; e.g.
                // A\B\C where A\B is a file ends as A\B, and a path with no existing prefix is
                // dropped.
                for (int index = 0; index < ListSelectedPath.Count; index++)
                {
                    // Walk up the selected path until an existing file is found
                    string path = ListSelectedPath[index];
                    bool fileFound = false;
                    while (true)
                    {
                        if (File.Exists(path))
                        {
                            fileFound = true;
                            break;
                        }
                        int separator = path.LastIndexOf('\\');
                        if (separator == -1)
                            break;
                        path = path.Substring(0, separator);
                    }

                    // Folders inside the same file reduce to one path, so each file is added only
                    // once; the comparison is exact and case-sensitive.
                    if (fileFound)
                    {
                        bool alreadyAdded = false;
                        for (int i = 0; i < srcMboxFiles.Count; i++)
                        {
                            if (path == srcMboxFiles[i].ToString())
                            {
                                alreadyAdded = true;
                                break;
                            }
                        }
                        if (!alreadyAdded)
                            srcMboxFiles.Add(path);
                    }
                }
            }
            else if (currentStep + 1 >= 5)
            {
                // Any exception from starting or controlling the export is shown in a message box,
                // and the return keeps currentStep where it is.
                try
                {
                    StartExport();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
                return;
            }

            // Only steps up to 4 get here, including step 4 after its file list is built.
            currentStep++;
            ShowStep(currentStep);
            if (currentStep == 3)
            {
                // The flag is reset and both node collections are cleared so that returning to
                // step 3 loads the tree again; the loading label and progress bar stay visible
                // while treeLoadWorker runs.
                treeLoaded = false;
                if (rootNode != null)
                    rootNode.Nodes.Clear();
                if (lstFolders != null)
                    lstFolders.Nodes.Clear();
                lblLoading.Visible = true;
                pbLoading.Visible = true;
                treeLoadWorker.RunWorkerAsync();
            }
        }

        private void StartExport()
        {
            // Next takes this text when an export starts, so a second click means an export is in
            // progress; the thread is paused while the question is open, and stopRequested is set
            // to true for Yes and false for No.
            if (btnNext.Text == StringTable.Get(773))
            {
                // An export is running: ask whether to stop it
                if (exportThread != null)
                    exportThread.Suspend();
                DialogResult answer = MessageBox.Show(StringTable.Get(782), caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                stopRequested = answer == DialogResult.Yes;
                if (exportThread != null)
                    exportThread.Resume();
                return;
            }

            exportSourceDirectory = strSourceDirectory;
            // The progress bar gets one unit per source file; it is set before the empty check, so
            // with no files it is 0.
            pbMainProgress.Maximum = srcMboxFiles.Count;
            if (srcMboxFiles.Count == 0)
            {
                MessageBox.Show(StringTable.Get(845), caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Either conversion checkbox takes priority over temp_CheckOptions; the output folder
            // is created if missing, and the options are locked so they cannot change while the
            // thread runs.
            if (chkConversionMode2.Checked || chkConversionMode3.Checked)
            {
                if (textBoxSaveas.Text.Trim() == string.Empty)
                {
                    MessageBox.Show(StringTable.Get(1242), caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (!Directory.Exists(textBoxSaveas.Text))
                    Directory.CreateDirectory(textBoxSaveas.Text);
                exportThread = new Thread(new ThreadStart(RunConversion));
                btnNext.Text = StringTable.Get(773);
                cmBoxMailInclude.Enabled = false;
                groupBoxOptions.Enabled = false;
                chkConversionMode2.Enabled = false;
                chkConversionMode3.Enabled = false;
                btnOptions.Enabled = false;
                comboBoxSource.Enabled = false;
                exportThread.Start();
                return;
            }

            // Option 11 runs on liveMailWorker instead of a thread; textBoxSaveas is filled with a
            // formatted timestamp, so the empty save-path check below does not apply to it.
            if (temp_CheckOptions == 11)
            {
                textBoxSaveas.Text = DateTime.Now.ToString(StringTable.Get(882));
                btnNext.Text = StringTable.Get(773);
                txb_NameFolder.Enabled = false;
                chk_AppendDate.Enabled = false;
                liveMailWorker.RunWorkerAsync();
                return;
            }

            if (textBoxSaveas.Text.Trim() == string.Empty)
            {
                MessageBox.Show(StringTable.Get(1242), caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // nameExtentioneSave selects one of two sets of option numbers, each with its own
            // thread entry method.
            if (nameExtentioneSave == StringTable.Get(915))
            {
                // Option 14 skips this folder because it builds its own output location under
                // getPathOlOlderVs.
                if (!Directory.Exists(textBoxSaveas.Text) && temp_CheckOptions != 14)
                    Directory.CreateDirectory(textBoxSaveas.Text);

                // Option numbers without a case here (0, 11 and 12, for example) leave
                // exportThread as it already was.
                switch (temp_CheckOptions)
                {
                    case 2:
                    case 3:
                        exportThread = new Thread(new ThreadStart(RunConversion));
                        break;
                    case 1:
                        exportThread = new Thread(new ThreadStart(RunExportType1));
                        break;
                    case 4:
                        exportThread = new Thread(new ThreadStart(RunExportType4));
                        break;
                    case 5:
                        exportThread = new Thread(new ThreadStart(RunExportType5));
                        break;
                    case 6:
                    case 7:
                        exportThread = new Thread(new ThreadStart(RunExportType6Or7));
                        break;
                    case 8:
                        exportThread = new Thread(new ThreadStart(RunExportType8));
                        break;
                    case 9:
                        exportThread = new Thread(new ThreadStart(RunExportType9));
                        break;
                    case 10:
                        exportThread = new Thread(new ThreadStart(RunExportType10));
                        break;
                    case 13:
                        {
                            // thunderbirdFilePath is built from the save folder plus a timestamp;
                            // the save folder is then extended with a suffix and created, so the
                            // thread sees the extended path.
                            string timeStamp = DateTime.Now.ToString(StringTable.Get(932));
                            thunderbirdFilePath = textBoxSaveas.Text + StringTable.Get(953) + timeStamp + StringTable.Get(956);
                            textBoxSaveas.Text = textBoxSaveas.Text + StringTable.Get(965);
                            Directory.CreateDirectory(textBoxSaveas.Text);
                            exportThread = new Thread(new ThreadStart(RunExportType13));
                            break;
                        }
                    case 14:
                        {
                            // Type 14 stops here unless the flag checked here is set.
                            if (!checkFolderDataOl)
                            {
                                // Without checkFolderDataOl, option 14 shows a warning and starts
                                // nothing.
                                MessageBox.Show(StringTable.Get(980), caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                            string timeStamp = DateTime.Now.ToString(StringTable.Get(1168));
                            profileOutputFolder = getPathOlOlderVs + StringTable.Get(953) + StringTable.Get(1201) + timeStamp;
                            // An empty file is created at the timestamped path, then a directory
                            // is made at the same path with a suffix, and textBoxSaveas is pointed
                            // at that directory.
                            File.Create(profileOutputFolder).Close();
                            profileOutputFolder = string.Concat(getPathOlOlderVs, StringTable.Get(953), StringTable.Get(1201), timeStamp, StringTable.Get(1220));
                            Directory.CreateDirectory(profileOutputFolder);
                            textBoxSaveas.Text = profileOutputFolder;
                            exportThread = new Thread(new ThreadStart(RunExportType14));
                            break;
                        }
                }

                if (exportThread != null)
                {
                    // The controls are locked and Next becomes the stop control before the thread
                    // starts.
                    btnNext.Text = StringTable.Get(773);
                    cmBoxMailInclude.Enabled = false;
                    btnOptions.Enabled = false;
                    comboBoxSource.Enabled = false;
                }
                exportThread.Start();
            }
            else if (nameExtentioneSave == StringTable.Get(1229))
            {
                // This branch only covers options 0 and 12.
                if (temp_CheckOptions == 0)
                    exportThread = new Thread(new ThreadStart(RunExportType0));
                else if (temp_CheckOptions == 12)
                    exportThread = new Thread(new ThreadStart(RunExportType12));

                if (exportThread != null)
                {
                    btnNext.Text = StringTable.Get(773);
                    btnOptions.Enabled = false;
                    comboBoxSource.Enabled = false;
                }
                exportThread.Start();
            }
        }

        /// <summary>
        /// Once exportThread has been set, even if the thread has finished, Back only shows a
        /// notice and never leaves the page; a live thread is paused while the notice is open.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            if (exportThread != null)
            {
                if (exportThread.IsAlive)
                    exportThread.Suspend();
                MessageBox.Show(StringTable.Get(1295), caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (exportThread.IsAlive)
                    exportThread.Resume();
            }
            else
            {
                // With no export started, going back needs confirmation and then moves back
                // exactly one step.
                DialogResult answer = MessageBox.Show(StringTable.Get(1477), caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (answer == DialogResult.Yes)
                {
                    currentStep--;
                    ShowStep(currentStep);
                }
            }
        }

        private void linkHelp_Click(object sender, EventArgs e)
        {
            // Opens the StringTable entry through the shell, using its default handler.
            Process.Start(new ProcessStartInfo(StringTable.Get(1572)));
        }

        /// <summary>
        /// The root is named after the machine with image 0; the source node uses image 2 and
        /// stores the source path in Tag.
        /// </summary>
        private void LoadSourceTree()
        {
            rootNode = new TreeNode(Environment.MachineName, 0, 0);
            TreeNode sourceNode = new TreeNode(label2.Text, 2, 2);
            sourceNode.Tag = label2.Text;
            sourceNode.Text = label2.Text;
            // A placeholder child makes the source node show an expand marker before its real
            // contents are loaded.
            sourceNode.Nodes.Add(StringTable.Get(1615));
            rootNode.Nodes.Add(sourceNode);
            // Invoke runs ShowSourceTree on the UI thread, so this method can be called from the
            // background loader.
            this.Invoke(new MethodInvoker(ShowSourceTree));
        }

        /// <summary>
        /// A depth-first walk with each parent before its children; a null collection returns an
        /// empty list.
        /// </summary>
        private List<string> GetCheckedNodePaths(TreeNodeCollection nodes)
        {
            List<string> paths = new List<string>();
            if (nodes != null)
            {
                foreach (TreeNode node in nodes)
                {
                    if (node.Checked)
                        paths.Add(node.FullPath);
                    paths.AddRange(GetCheckedNodePaths(node.Nodes));
                }
            }
            return paths;
        }

        /// <summary>
        /// Releases the form's components container when disposing, then disposes the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void IgnoredEvent_Handler(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The options are initialized again on every click and then updated, in that order.
        /// </summary>
        private void btnOptions_Click(object sender, EventArgs e)
        {
            InitializeOptions();
            UpdateOptions();
        }
    }
}
