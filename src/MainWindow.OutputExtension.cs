/*
 * Maps a message string to a result string by testing which lookup-table suffix the lowercased
 * message ends with, using a separate result set for each value of _conversionMode. All lookups go
 * through StringTable.Get with fixed keys, so every suffix and every result lives in that table
 * rather than in this code. The method reads the form's _conversionMode field and does not change
 * any state.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.IO.Compression;
using System.Drawing.Imaging;

namespace OLMConverterWizard
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Keeps the result tied to the current _conversionMode, so the same message can give
        /// different results if the mode changes between calls. A null msg throws at the first
        /// ToLower call, unless _conversionMode is outside 0 to 3, in which case msg is never read.
        /// </summary>
        private string getOutputExtension(string msg)
        {
            // Stays empty, and is returned as empty, when _conversionMode is not 0, 1, 2 or 3 or
            // when no suffix in the chosen branch matches.
            string outputExtension = string.Empty;
            // Modes 0, 2 and 3 test the same suffix keys in the same order and differ only in
            // their result keys, so a new suffix has to be added to each branch where it should
            // apply.
            if (_conversionMode == 0)
            {
                // The msg is lowercased before each test, so a table suffix that contains
                // uppercase letters can never match. The first match in the chain wins, so if one
                // suffix ends with another, the one tested earlier decides the result. For
                // example, in mode 0 a msg ending in entry 12757 or 12778 returns entry 26316.
                if (msg.ToLower().EndsWith(StringTable.Get(12717))) { outputExtension = StringTable.Get(26218); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12687))) { outputExtension = StringTable.Get(26253); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12787))) { outputExtension = StringTable.Get(26274); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12744))) { outputExtension = StringTable.Get(26297); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12757)) || msg.ToLower().EndsWith(StringTable.Get(12778))) { outputExtension = StringTable.Get(26316); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12831)) || msg.ToLower().EndsWith(StringTable.Get(12373))) { outputExtension = StringTable.Get(26347); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12398)) || msg.ToLower().EndsWith(StringTable.Get(12415))) { outputExtension = StringTable.Get(26378); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12659))) { outputExtension = StringTable.Get(26391); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12619))) { outputExtension = StringTable.Get(26402); }
            }
            else if (_conversionMode == 1)
            {
                // Mode 1 also accepts entry 26419 as an alternative to 12717 for its first result,
                // and adds a final test on entry 26630 that no other mode has.
                if (msg.ToLower().EndsWith(StringTable.Get(12717)) || msg.ToLower().EndsWith(StringTable.Get(26419))) { outputExtension = StringTable.Get(26430); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12687))) { outputExtension = StringTable.Get(26467); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12787))) { outputExtension = StringTable.Get(26504); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12744))) { outputExtension = StringTable.Get(26531); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12757)) || msg.ToLower().EndsWith(StringTable.Get(12778))) { outputExtension = StringTable.Get(26552); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12831)) || msg.ToLower().EndsWith(StringTable.Get(12373))) { outputExtension = StringTable.Get(6473); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12398)) || msg.ToLower().EndsWith(StringTable.Get(12415))) { outputExtension = StringTable.Get(26585); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12659))) { outputExtension = StringTable.Get(26606); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12619))) { outputExtension = StringTable.Get(26619); }
                else if (msg.ToLower().EndsWith(StringTable.Get(26630))) { outputExtension = StringTable.Get(26649); }
            }
            else if (_conversionMode == 2)
            {
                // For example, a msg ending in entry 12831 or 12373 gives entry 26815 here, while
                // the same msg gives 26347 in mode 0.
                if (msg.ToLower().EndsWith(StringTable.Get(12717))) { outputExtension = StringTable.Get(26678); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12687))) { outputExtension = StringTable.Get(26715); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12787))) { outputExtension = StringTable.Get(26738); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12744))) { outputExtension = StringTable.Get(26761); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12757)) || msg.ToLower().EndsWith(StringTable.Get(12778))) { outputExtension = StringTable.Get(26778); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12831)) || msg.ToLower().EndsWith(StringTable.Get(12373))) { outputExtension = StringTable.Get(26815); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12398)) || msg.ToLower().EndsWith(StringTable.Get(12415))) { outputExtension = StringTable.Get(26832); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12659))) { outputExtension = StringTable.Get(26849); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12619))) { outputExtension = StringTable.Get(26866); }
            }
            else if (_conversionMode == 3)
            {
                // Mode 3 uses the same suffix keys as modes 0 and 2, each mapped to its own result
                // key.
                if (msg.ToLower().EndsWith(StringTable.Get(12717))) { outputExtension = StringTable.Get(26881); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12687))) { outputExtension = StringTable.Get(26922); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12787))) { outputExtension = StringTable.Get(26959); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12744))) { outputExtension = StringTable.Get(26994); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12757)) || msg.ToLower().EndsWith(StringTable.Get(12778))) { outputExtension = StringTable.Get(27011); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12831)) || msg.ToLower().EndsWith(StringTable.Get(12373))) { outputExtension = StringTable.Get(27048); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12398)) || msg.ToLower().EndsWith(StringTable.Get(12415))) { outputExtension = StringTable.Get(27067); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12659))) { outputExtension = StringTable.Get(27088); }
                else if (msg.ToLower().EndsWith(StringTable.Get(12619))) { outputExtension = StringTable.Get(27101); }
            }
            // Callers get an empty string, never null, when nothing matched, so they have to check
            // for empty to detect an unrecognised message.
            return outputExtension;
        }
    }
}
