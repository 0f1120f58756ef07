using System.Windows.Forms;

namespace FolderSelect
{
    /// <summary>
    /// Lets the user pick a folder, through the FolderBrowserDialog.
    /// </summary>
    public class FolderSelectDialog
    {
        /// <summary>
        /// The chosen folder, once ShowDialog has returned true.
        /// </summary>
        public string FileName { get; private set; }

        public bool ShowDialog()
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                FileName = dialog.SelectedPath;
                return true;
            }
        }
    }
}
