/*
 * Handles the main form's user events: picking a source folder, spreading check marks down the
 * folder tree, opening web links, reconfiguring the output controls when the output format
 * changes, and reporting progress. The folder picker sets strSourceDirectory, which the format
 * handler reads when it builds a save path beside the source. The format handler sets
 * nameExtentioneSave, saveFileDialog1 and textBoxSaveas according to comboBoxSource's index, and
 * clears the save path at the start of every change. UpdateProgressLabel may be called from any
 * thread and moves itself onto the UI thread before it touches the progress bar or its label.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Security.AccessControl;
using System.Diagnostics;
using System.Xml.Schema;
using Aspose.Email;

namespace OLMConverterWizard
{
    public partial class MainWindow : Form
    {
        #region --Event Handler--

        private void linkLabel1_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void linkLabel2_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void linkLabel3_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void btnSelectSource_Click(Object sender, EventArgs e)
        {
            try
            {
                // The old list is cleared before the dialog opens, so cancelling still leaves
                // sourceFiles empty while label2 and strSourceDirectory keep their previous
                // values.
                sourceFiles.Clear();
                FolderSelect.FolderSelectDialog fdlg = new FolderSelect.FolderSelectDialog();
                if (fdlg.ShowDialog())
                {
                    // Only a confirmed choice updates the displayed path and strSourceDirectory,
                    // and clears isZipSelect.
                    label2.Text = fdlg.FileName;
                    isZipSelect = false;
                    strSourceDirectory = fdlg.FileName;
                }
            }
            catch
            {
                // Any exception from the dialog is swallowed and only hides label1; the source
                // fields stay as they were.
                label1.Visible = false;
            }
        }

        private void comboBoxResult_SelectedIndexChanged(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Expands the node whose check changed, then copies its state to its direct children.
        /// Setting a child's Checked raises AfterCheck again for that child, so the change cascades
        /// through the whole subtree one level per event.
        /// </summary>
        private void lstFolders_AfterCheck(Object sender, TreeViewEventArgs e)
        {
            e.Node.ExpandAll();
            // A leaf node has no children to update.
            if (e.Node.Nodes.Count != 0)
            {
                if (e.Node.Checked == true)
                {
                    checkAllChild(e.Node);
                }
                else
                {
                    uncheckAllChild(e.Node);
                }
            }
        }

        /*Code start Method uncheckAllChild and checkAllChild*/
        private void checkAllChild(TreeNode n)
        {
            // Gives each direct child the parent's current Checked value; it is called only when
            // the parent is checked, so the children become checked.
            foreach (TreeNode node in n.Nodes)
            {
                node.Checked = n.Checked;
            }
        }

        private void uncheckAllChild(TreeNode n)
        {
            // Same copy as checkAllChild; it is called only when the parent is unchecked, so the
            // children become unchecked.
            foreach (TreeNode node in n.Nodes)
            {
                node.Checked = n.Checked;
            }
        }
        /*Code finish */

        private void ch_NameUsing_CheckedChanged(Object sender, EventArgs e)
        {
        }

        private void btn_Browse_Click(Object sender, EventArgs e)
        {
        }

        private void rdbProduceFile_CheckedChanged(Object sender, EventArgs e)
        {
        }

        private void txb_NameFolder_TextChanged(Object sender, EventArgs e)
        {
           
        }

        private void btn_SavePath_Click(Object sender, EventArgs e)
        {
        }

        private void btn_Convert_Click(Object sender, EventArgs e)
        {
        }
        #endregion

        #region Othel Event
        private void panelBrowse_Paint(Object sender, PaintEventArgs e)
        {
        }

        private void panelBrowse_MouseHover(Object sender, EventArgs e)
        {
        }

        private void panelBrowse_MouseLeave(Object sender, EventArgs e)
        {
        }

        private void panelSave_Paint(Object sender, PaintEventArgs e)
        {
        }

        private void parentCombo_Enter(Object sender, EventArgs e)
        {
        }

        private void panelStart_Paint(Object sender, PaintEventArgs e)
        {
        }

        private void panelBrowse_Paint_1(Object sender, PaintEventArgs e)
        {
        }

        private void panelSave_Paint_1(Object sender, PaintEventArgs e)
        {
        }

        private void parentCombo_Leave(Object sender, EventArgs e)
        {
        }

        private void panelStart_Paint_1(Object sender, PaintEventArgs e)
        {
        }

        private void comboBoxSource_Validating(Object sender, CancelEventArgs e)
        {

        }

        private void panelSave_MouseHover(Object sender, EventArgs e)
        {
        }

        private void panelSave_MouseLeave(Object sender, EventArgs e)
        {
        }

        private void panelStart_MouseHover(Object sender, EventArgs e)
        {
        }

        private void panelStart_MouseLeave(Object sender, EventArgs e)
        {
        }

        private void rdbMerge2Pst_CheckedChanged(Object sender, EventArgs e)
        {
        }

        private void panelCheckList_Paint(Object sender, PaintEventArgs e)
        {
        }

        private void chk_AppendDate_CheckedChanged(Object sender, EventArgs e)
        {
        }

        private void btnCancel_Click(Object sender, EventArgs e)
        {
        }

        private void MainWindow_Load(Object sender, EventArgs e)
        {
        }

        private void txb_Destination_TextChanged(Object sender, EventArgs e)
        {
        }

        private void textBoxSaveas_TextChanged(Object sender, EventArgs e)
        {
        }

        private void checkBoxEmlSingle_CheckedChanged(Object sender, EventArgs e)
        {
        }

        private void chkbox_iphone_CheckedChanged(Object sender, EventArgs e)
        {
        }

        private void lnkEula_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(new ProcessStartInfo("http://www.vendor.example/#EULA13"));
        }

        private void lnkHomePage_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(new ProcessStartInfo("http://www.vendor.example"));
        }

        private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(new ProcessStartInfo("http://www.vendor.example/olm-converter-help/"));
        }

        private void txtBox_SpecificAccount_TextChanged(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds the output options for the selected format index: 0 produces PST, 11 a named
        /// EML folder, 12 CSV, 14 reads an Outlook profile folder, and every other index gives an
        /// export folder on the Desktop.
        /// </summary>
        private void comboBoxSource_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // Clearing first means any branch that returns early, or finds no path, leaves the
            // save box empty rather than showing the previous format's path.
            textBoxSaveas.Text = "";
            ch_NameUsing.Enabled = true;
            checkBoxEmlSingle.Checked = false;

            // The index is kept in temp_CheckOptions as well as driving the branches below.
            temp_CheckOptions = comboBoxSource.SelectedIndex;
            if (temp_CheckOptions == 0)
            {
                label8.Visible = true;
                textBoxSaveas.Visible = true;
                ch_NameUsing.Visible = true;
                label7.Visible = false;
                txb_NameFolder.Visible = false;
                chk_AppendDate.Visible = false;
                Label_Note.Visible = false;
                rdbProduceFile.Visible = true;
                groupBox2.Visible = true;
                checkBoxEmlSingle.Visible = false;
                cmBoxMailInclude.Enabled = false;

                // PST output starts from the Desktop, and the save dialog opens in the same
                // folder.
                textBoxSaveas.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                saveFileDialog1.InitialDirectory = textBoxSaveas.Text;
                nameExtentioneSave = ".pst";
                saveFileDialog1.Filter = "Outlook Data Files (*.pst)|*.pst";

                // Underscores replace colons in the time because colons are not allowed in Windows
                // file names.
                string daytime = DateTime.Now.ToString("yyyy-MM-dd HH_mm_ss");

                if (srcMboxFiles.Count == 1)
                {

                    string fileName = string.Empty;
                    // With no backslash in the path, nothing is appended, and the box keeps just
                    // the Desktop folder.
                    int pos = srcMboxFiles[0].ToString().LastIndexOf("\\");
                    if (pos != -1)
                    {
                        fileName = srcMboxFiles[0].ToString().Substring(pos + 1);

                        //remove extention like .eml
                        fileName = fileName.Substring(0, fileName.Length - 4);

                        // For example, a source of C:\data\inbox.olm gives inbox.olm, then inbox
                        // after the last four characters are cut, and then the name
                        // <timestamp>_pst_inbox.
                        string newFilename = daytime + "_pst_" + fileName;

                        saveFileDialog1.FileName = newFilename;
                        textBoxSaveas.Text += @"\" + newFilename + ".pst";
                    }
                }
                else
                {
                    // Any count other than one, zero included, uses a generic name:
                    // SeperatedPSTs_<timestamp> when merging is off, or the bare timestamp when
                    // merging into one PST.
                    if (!rdbMerge2Pst.Checked)
                    {

                        string newFilename = "SeperatedPSTs_" + daytime;
                        saveFileDialog1.FileName = newFilename;
                        textBoxSaveas.Text = saveFileDialog1.InitialDirectory + @"\" + newFilename + ".pst";
                    }
                    else
                    {
                        string newFilename = daytime;
                        saveFileDialog1.FileName = newFilename;
                        textBoxSaveas.Text = saveFileDialog1.InitialDirectory + @"\" + newFilename + ".pst";
                    }
                }
                // The merge option is shown only for PST output and is hidden again in every other
                // branch.
                rdbMerge2Pst.Visible = true;
            }
            else
            {
                rdbProduceFile.Visible = false;
                groupBox2.Visible = false;
                rdbMerge2Pst.Visible = false;

                // For index 11 the save box is hidden but still holds the timestamp, which can
                // serve as a default folder name next to txb_NameFolder.
                if (temp_CheckOptions == 11)
                {
                    nameExtentioneSave = ".eml";
                    checkBoxEmlSingle.Visible = false;
                    cmBoxMailInclude.Enabled = false;
                    label8.Visible = false;
                    textBoxSaveas.Visible = false;
                    ch_NameUsing.Visible = false;
                    label7.Visible = true;
                    txb_NameFolder.Visible = true;
                    chk_AppendDate.Visible = true;
                    Label_Note.Visible = true;

                    string daytime = DateTime.Now.ToString("yyyy-MM-dd HH_mm_ss");
                    textBoxSaveas.Text = daytime;
                }
                else if (temp_CheckOptions == 12)
                {
                    label8.Visible = true;
                    textBoxSaveas.Visible = true;
                    ch_NameUsing.Visible = true;
                    label7.Visible = false;
                    txb_NameFolder.Visible = false;
                    chk_AppendDate.Visible = false;
                    Label_Note.Visible = false;
                    checkBoxEmlSingle.Visible = false;
                    cmBoxMailInclude.Enabled = false;

                    textBoxSaveas.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    saveFileDialog1.InitialDirectory = textBoxSaveas.Text;

                    // The extension stays .pst here, while the dialog filter and the path text use
                    // .csv.
                    nameExtentioneSave = ".pst";
                    string daytime = DateTime.Now.ToString("yyyy-MM-dd HH_mm_ss");
                    string newFilename = "SeperatedPSTs_" + daytime;
                    saveFileDialog1.FileName = newFilename;
                    saveFileDialog1.Filter = "Comma-Separated Value File (*.csv)|*.csv";

                    textBoxSaveas.Text += @"\" + newFilename + ".csv";
                }
                else
                {
                    cmBoxMailInclude.Enabled = true;
                    label8.Visible = true;
                    textBoxSaveas.Visible = true;
                    ch_NameUsing.Visible = true;
                    label7.Visible = false;
                    txb_NameFolder.Visible = false;
                    chk_AppendDate.Visible = false;
                    Label_Note.Visible = false;

                    // Index 14 points the save box at an existing Outlook profile folder instead
                    // of an output path.
                    if (temp_CheckOptions == 14)
                    {
                        checkBoxEmlSingle.Visible = false;
                        checkFolderDataOl = false;
                        ch_NameUsing.Visible = false;
                        cmBoxMailInclude.Enabled = false;
                        // Looks for Outlook's folder under the user's roaming application data.
                        string pathAppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                        pathAppData += @"\Microsoft\Outlook";


                        // If the folder is missing, the method returns after the message, leaving
                        // the save box empty and nameExtentioneSave unchanged from the previous
                        // selection.
                        if (!System.IO.Directory.Exists(pathAppData))
                        {
                            string mesg = "To use this converter, download and install the Outlook Connector for Windows Live or@Outlook Social Connector. @After installing Social Connector, run Outlook.@Send-Receive Account again, exit the Outlook and run the software.";
                            MessageBox.Show(mesg, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }

                        nameExtentioneSave = ".eml";

                        DirectoryInfo dinfo = new DirectoryInfo(pathAppData);
                        string folder = string.Empty;
                        // Takes the first subdirectory whose name ends in .default; with several
                        // matches, which one is used depends on the order the file system returns
                        // them.
                        foreach (var subNode in dinfo.EnumerateDirectories())
                        {
                            if (subNode.Name.EndsWith(@".default"))
                            {
                                folder = subNode.FullName;
                                break;
                            }
                        }
                        // Only a found profile sets checkFolderDataOl true; otherwise it stays
                        // false from above, a message is shown, and the save box stays empty.
                        if (folder.Length > 0)
                        {
                            checkFolderDataOl = true;
                            // A fixed mail subfolder is appended to the profile path, and the
                            // result is kept in getPathOlOlderVs as well as shown.
                            folder += @"\mail\9E857CF1";
                            getPathOlOlderVs = folder;
                            textBoxSaveas.Text = getPathOlOlderVs;
                        }
                        else
                        {
                            string mesg = "PST Path error. IMail Converter can only convert IMAP and POP accounts into PST. Reach Support for assistance.";
                            MessageBox.Show(mesg, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                    else
                    {
                        // Indexes 5 and 13 turn off both the mail-include choice and the
                        // single-EML option; other indexes turn both on.
                        if (temp_CheckOptions == 5 || temp_CheckOptions == 13)
                        {
                            cmBoxMailInclude.Enabled = false;
                            checkBoxEmlSingle.Visible = false;
                        }
                        else
                        {
                            cmBoxMailInclude.Enabled = true;
                            checkBoxEmlSingle.Visible = true;
                        }

                        if (checkBoxEmlSingle.Checked)
                        {
                            // Uses the source directory's parent folder, or the source path itself
                            // when it has no backslash, as the output location.
                            int pos = strSourceDirectory.LastIndexOf('\\');
                            if (pos != -1)
                            {
                                textBoxSaveas.Text = strSourceDirectory.Substring(0, pos);
                            }
                            else
                                textBoxSaveas.Text = strSourceDirectory;
                            nameExtentioneSave = ".eml";
                            ch_NameUsing.Enabled = false;
                        }
                        else
                        {
                            // The default output is a new folder name,
                            // Desktop\Exported_Result_<timestamp>, so each run gets a separate
                            // folder.
                            string currentDay = DateTime.Now.ToString("yyyy-MM-dd HH_mm_ss");
                            string nameFolder = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                            nameFolder += @"\Exported_Result_" + currentDay;
                            textBoxSaveas.Text = nameFolder;
                            nameExtentioneSave = ".eml";
                        }
                    }
                }
            }
        }

        private void cmBoxMailInclude_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // Keeps the chosen option in mailIncludeIndex; it is -1 when nothing is selected.
            mailIncludeIndex = cmBoxMailInclude.SelectedIndex;
        }

        #endregion
        /// <summary>
        /// idx selects the message: -1 and 0 show fixed status texts, 1 shows percentSet as a
        /// percentage, -2 leaves the label text unchanged, and any other value is shown as a
        /// completed file count. Only values above zero move the progress bar.
        /// </summary>
        void UpdateProgressLabel(int idx)
        {

            try
            {
                if (pbMainProgress.InvokeRequired)
                {
                    // Invoke blocks the worker until the UI thread has run this method with the
                    // same idx.
                    this.Invoke(new UpdateProgressCallback(UpdateProgressLabel), new object[] { idx });
                }
                else
                {
                    pbMainProgress.Visible = true;
                    lbl_ProgressBar.Visible = true;
                    // A negative or zero idx only makes the controls visible, so the bar keeps its
                    // previous position.
                    if (idx > 0)
                    {
                        pbMainProgress.Value = idx;
                    }
                }
            }
            catch { }

            // The label is updated in a separate try, so a failure in the bar update does not
            // prevent the text change.
            try
            {
                if (lbl_ProgressBar.InvokeRequired)
                    this.Invoke(new UpdateProgressCallback(UpdateProgressLabel), new object[] { idx });
                else if (idx == -1)
                {
                    lbl_ProgressBar.Visible = true;
                    lbl_ProgressBar.Text = "Prepare to convert";
                }
                else if (idx == 0)
                {
                    lbl_ProgressBar.Visible = true;
                    lbl_ProgressBar.Text = "Initial convert process";
                }
                else if (idx == 1)
                {
                    lbl_ProgressBar.Visible = true;
                    lbl_ProgressBar.Text = percentSet + "% Convert";
                }
                else if (idx != -2)
                {
                    lbl_ProgressBar.Visible = true;
                    // For example, with percentSet 100 and idx 25 the label reads "100%25 files:
                    // Completed".
                    lbl_ProgressBar.Text = percentSet + "%" + idx + " files: Completed";
                }
            }
            catch { }

        }

    }
}
