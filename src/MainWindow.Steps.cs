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
        private int cddead118d16337d855105d6411e2f45e;
        // The root built by LoadSourceTree, and whether the tree has been shown.
        private TreeNode c9e6999a96c83141df16a803652eeb4ed;
        private bool c08c414926ec4889b83cedc67999d9b34;
        // The export thread, and the stop asked for while it runs.
        private Thread cc114d2c0eff2da4f8d9f1025335b87a2;
        private bool c040111f5e8f11f29176d3aaddfd902a9;
        private string c53f0c0d9a4a2f913368fe7fb45231e10;
        // Type 13's extra path and type 14's output folder, both set by StartExport.
        private string cab426fa6d7e140f2440129c35d5b1105;
        private string cb6a1bc95c98d4ef58aacc9d8b799dd8b;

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
            c18e2949f29f14aafdd6edfc80330752c.SelectedIndex = step;
            btnBack.Enabled = step > 0;
            // The proposed destination depends on the files just chosen on step 3.
            if (step == 4)
                comboBoxSource_SelectedIndexChanged(comboBoxSource, EventArgs.Empty);
        }

        private void c1aa9f1fe9f07669ed97a1d2012415cf4_DoWork(object sender, DoWorkEventArgs e)
        {
            LoadSourceTree();
        }

        private void ShowSourceTree()
        {
            // The source node becomes the top of the tree, so FullPath starts at the source folder.
            TreeNode sourceNode = c9e6999a96c83141df16a803652eeb4ed.Nodes[0];
            sourceNode.Remove();
            lstFolders.Nodes.Add(sourceNode);
            c59cf9f4d1afb01b865b58f34061ad35a.Visible = false;
            cc45440848e5fd328d659290463b9a815.Visible = false;
            c08c414926ec4889b83cedc67999d9b34 = true;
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
            c23e053fbca316bfd9ee24f6ac3ad3a69.Checked = false;
            ca71908aecf1eaa5e32a085856665d436.Checked = false;
        }

        private void UpdateOptions()
        {
            c54ce211a1efb2b77ba3e23146d18307a.Visible = !c54ce211a1efb2b77ba3e23146d18307a.Visible;
        }
    }
}
