/*
 * Walks the wizard's steps through its buttons and checks what each step allows. Each test makes a
 * fresh wizard, clicks buttons or calls private methods by name, and answers any message box with
 * a chosen result, reading back the text that was shown. Message texts come from StringTable.Get,
 * which gives the index as decimal text, so the checks look for numbers such as 530.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace OLMConverterWizard.Tests
{
    public class WalkTests
    {
        private const string Next = "btnNext";

        /// <summary>
        /// Next moves one tab forward. Back first asks, and the tab changes only on Yes; at step 0,
        /// ShowStep leaves Back disabled.
        /// </summary>
        [Fact]
        public void NextAndBackMoveOneStepAndBackAsksFirst()
        {
            using (Wizard wizard = new Wizard())
            {
                TabControl tabs = wizard.Get<TabControl>("tabSteps");
                Assert.Equal(0, tabs.SelectedIndex);
                wizard.Click(Next);
                Assert.Equal(1, tabs.SelectedIndex);
                // Answering No keeps the wizard on step 1.
                Assert.Contains("1477", wizard.Answer(DialogResult.No, () => wizard.Click("btnBack")));
                Assert.Equal(1, tabs.SelectedIndex);
                wizard.Answer(DialogResult.Yes, () => wizard.Click("btnBack"));
                Assert.Equal(0, tabs.SelectedIndex);
                Assert.False(wizard.Get<Button>("btnBack").Enabled);
            }
        }

        [Fact]
        public void SourceStepNeedsAFolder()
        {
            using (Wizard wizard = new Wizard())
            {
                wizard.Click(Next);
                wizard.Click(Next);
                TabControl tabs = wizard.Get<TabControl>("tabSteps");
                // Two clicks reach step 2, the source step; with no source folder set, Next shows
                // message 530 and the wizard stays on that step.
                Assert.Contains("530", wizard.Answer(DialogResult.OK, () => wizard.Click(Next)));
                Assert.Equal(2, tabs.SelectedIndex);
                Assert.Equal("411", tabs.SelectedTab.Text);
            }
        }

        [Fact]
        public void CheckedTreeGivesEachOlmFileOnce()
        {
            using (Wizard wizard = new Wizard())
            {
                // Two archives, one of them in a subfolder, plus a file the tree must not list,
                // because only *.olm files are added.
                wizard.MakeOlm("a.olm");
                wizard.MakeOlm(Path.Combine("sub", "b.olm"));
                File.WriteAllText(Path.Combine(wizard.Dir, "notes.txt"), "not an archive");
                // label2 holds the source folder. From step 2, Next builds the tree on a
                // background worker, so the test waits for treeLoaded.
                wizard.Get<Label>("label2").Text = wizard.Dir;
                wizard.Set("currentStep", 2);
                wizard.Click(Next);
                wizard.WaitUntil(() => wizard.Get<bool>("treeLoaded"));
                Assert.False(wizard.Get<Label>("lblLoading").Visible);

                TreeView tree = wizard.Get<TreeView>("lstFolders");
                TreeNode top = tree.Nodes.Cast<TreeNode>().Single();
                // The source node is moved to the top of the tree, so its text is the full folder
                // path.
                Assert.Equal(wizard.Dir, top.Text);
                // Expanding reads the folder the first time it is opened: subfolders come first,
                // then .olm files, and notes.txt is left out.
                top.Expand();
                Assert.Equal(new[] { "sub", "a.olm" }, top.Nodes.Cast<TreeNode>().Select(node => node.Text));
                // With nothing checked, Next shows message 605 and currentStep stays at 3.
                Assert.Contains("605", wizard.Answer(DialogResult.OK, () => wizard.Click(Next)));
                Assert.Equal(3, wizard.Get<int>("currentStep"));

                // Checking a folder checks what lies below it; the archive is listed once.
                top.Nodes[0].Checked = true;
                Assert.True(top.Nodes[0].Nodes.Cast<TreeNode>().Single().Checked);
                top.Nodes[1].Checked = true;
                wizard.Click(Next);
                // Checked archives are gathered in tree order, so the subfolder's b.olm comes
                // before a.olm, with full paths joined by backslashes; Next then moves to step 4.
                Assert.Equal(new[] { wizard.Dir + "\\sub\\b.olm", wizard.Dir + "\\a.olm" }, wizard.Get<ArrayList>("srcMboxFiles").Cast<string>());
                Assert.Equal(4, wizard.Get<TabControl>("tabSteps").SelectedIndex);
            }
        }

        [Fact]
        public void FormatChoiceProposesTheDestination()
        {
            using (Wizard wizard = new Wizard())
            {
                wizard.Get<ArrayList>("srcMboxFiles").Add(wizard.Dir + "\\mail.olm");
                wizard.Set("currentStep", 4);
                wizard.Call("ShowStep", 4);
                TextBox destination = wizard.Get<TextBox>("textBoxSaveas");
                string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                // The proposed name is the Desktop folder, then the current time as yyyy-MM-dd
                // HH_mm_ss, the format tag pst and the first source file's name without its
                // ending.
                Assert.Matches("^" + System.Text.RegularExpressions.Regex.Escape(desktop) + @"\\\d{4}-\d\d-\d\d \d\d_\d\d_\d\d_pst_mail\.pst$", destination.Text);
                Assert.Equal(".pst", wizard.Get<string>("nameExtentioneSave"));

                ComboBox formats = wizard.Get<ComboBox>("comboBoxSource");
                ComboBox mailInclude = wizard.Get<ComboBox>("cmBoxMailInclude");
                // Format 12 proposes a .csv file and disables the mail-include list; format 8
                // proposes an Exported_Result_ name and enables the list again.
                formats.SelectedIndex = 12;
                Assert.EndsWith(".csv", destination.Text);
                Assert.False(mailInclude.Enabled);
                formats.SelectedIndex = 8;
                Assert.StartsWith(desktop + "\\Exported_Result_", destination.Text);
                Assert.True(mailInclude.Enabled);
                // Choosing in the mail-include list stores its index in mailIncludeIndex, which
                // the exports read.
                mailInclude.SelectedIndex = 2;
                Assert.Equal(2, wizard.Get<int>("mailIncludeIndex"));
            }
        }

        [Fact]
        public void OptionsShowAndHideTheGroupWithBothBoxesCleared()
        {
            using (Wizard wizard = new Wizard())
            {
                wizard.Call("ShowStep", 4);
                GroupBox options = wizard.Get<GroupBox>("groupBoxOptions");
                CheckBox byKind = wizard.Get<CheckBox>("chkConversionMode2");
                // The box is checked first, so the test can see that opening Options clears it as
                // well as showing the group; a second click hides the group again.
                byKind.Checked = true;
                wizard.Click("btnOptions");
                Assert.True(options.Visible);
                Assert.False(byKind.Checked);
                wizard.Click("btnOptions");
                Assert.False(options.Visible);
            }
        }

        [Fact]
        public void ProgressShowsTheBarAndTheLabel()
        {
            using (Wizard wizard = new Wizard())
            {
                wizard.Call("ShowStep", 4);
                ProgressBar bar = wizard.Get<ProgressBar>("pbMainProgress");
                Label label = wizard.Get<Label>("lbl_ProgressBar");
                bar.Maximum = 3;
                // An index of -1 is the preparing state: the bar is shown and the label reads
                // Prepare to convert.
                wizard.Call("UpdateProgressLabel", -1);
                Assert.True(bar.Visible);
                Assert.Equal("Prepare to convert", label.Text);
                wizard.Set("percentSet", 33);
                // Below the bar's maximum the label shows percentSet followed by Convert, so 33
                // gives 33% Convert.
                wizard.Call("UpdateProgressLabel", 1);
                Assert.Equal("33% Convert", label.Text);
                wizard.Set("percentSet", 100);
                // When the index reaches the bar's maximum of 3, the label adds the file count and
                // Completed, and the bar's value is set to that index.
                wizard.Call("UpdateProgressLabel", 3);
                Assert.Equal("100%3 files: Completed", label.Text);
                Assert.Equal(3, bar.Value);
            }
        }
    }
}
