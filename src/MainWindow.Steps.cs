using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace OLMConverterWizard
{
    public partial class MainWindow : Form
    {
        // The current step of the wizard, 0 to 4.
        private int currentStep;
        // The root built by LoadSourceTree, and whether the tree has been shown.
        private TreeNode rootNode;
        private bool treeLoaded;
        // The export thread, and the stop asked for while it runs.
        private Thread exportThread;
        private bool stopRequested;
        private string exportSourceDirectory;
        // Type 13's extra path and type 14's output folder, both set by StartExport.
        private string thunderbirdFilePath;
        private string profileOutputFolder;

        private ArrayList srcMboxFiles = new ArrayList();
        private ArrayList sourceFiles = new ArrayList();
        private string strSourceDirectory = string.Empty;
        private List<string> ListSelectedPath = new List<string>();
        private bool isZipSelect;
        private int percentSet;
        private int mailIncludeIndex;
        private int _conversionMode;
        private int temp_CheckOptions;
        private string nameExtentioneSave = string.Empty;
        private string getPathOlOlderVs;
        private bool checkFolderDataOl;
        private string caption = "OLM Converter Wizard";

        delegate void UpdateProgressCallback(int idx);

        public MainWindow()
        {
            InitializeComponent();
            ShowStep(0);
        }

        private void ShowStep(int step)
        {
            tabSteps.SelectedIndex = step;
            btnBack.Enabled = step > 0;
            // The proposed destination depends on the files just chosen on step 3.
            if (step == 4)
                comboBoxSource_SelectedIndexChanged(comboBoxSource, EventArgs.Empty);
        }

        private void treeLoadWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            LoadSourceTree();
        }

        private void ShowSourceTree()
        {
            // The source node becomes the top of the tree, so FullPath starts at the source folder.
            TreeNode sourceNode = rootNode.Nodes[0];
            sourceNode.Remove();
            lstFolders.Nodes.Add(sourceNode);
            lblLoading.Visible = false;
            pbLoading.Visible = false;
            treeLoaded = true;
        }

        private void lstFolders_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // A folder is read when it is first opened: until then its only child is the
            // placeholder, the one node without a path in Tag.
            if (e.Node.Nodes.Count != 1 || e.Node.Nodes[0].Tag != null)
                return;
            e.Node.Nodes.Clear();
            string folder = e.Node.Tag.ToString();
            foreach (string path in Directory.GetDirectories(folder))
            {
                TreeNode node = e.Node.Nodes.Add(Path.GetFileName(path));
                node.Tag = path;
                node.Nodes.Add(StringTable.Get(1615));
            }
            foreach (string path in Directory.GetFiles(folder, "*.olm"))
                e.Node.Nodes.Add(Path.GetFileName(path)).Tag = path;
        }

        private void InitializeOptions()
        {
            chkConversionMode2.Checked = false;
            chkConversionMode3.Checked = false;
        }

        private void UpdateOptions()
        {
            groupBoxOptions.Visible = !groupBoxOptions.Visible;
        }
    }
}
