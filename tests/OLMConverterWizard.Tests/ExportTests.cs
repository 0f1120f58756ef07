/*
 * Runs each export of the wizard against small archives made by MakeOlm and reads the written
 * files back. Most tests prepare a run, set private fields by name, call one RunExportType method
 * directly and then check the files under the destination that Prepare returns. Two tests instead
 * click the Next button and wait until it reads Next again. Each archive holds three messages, two
 * in Inbox and one in Inbox/Projects, so the counts and paths below follow from that layout.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MimeKit;
using Xunit;

namespace OLMConverterWizard.Tests
{
    public class ExportTests
    {
        /// <summary>
        /// Name of the wizard's Next button, used both to click it and to read its text.
        /// </summary>
        private const string Next = "btnNext";

        /// <summary>
        /// The subject and body of the first message, as a reader of each ending finds them.
        /// </summary>
        private static string ReadBack(string path)
        {
            // Picks a reader by file ending so one theory can check eight formats; any ending not
            // listed here, such as .html, .txt or .rtf, is read as plain text.
            switch (Path.GetExtension(path))
            {
                case ".msg":
                    byte[] bytes = File.ReadAllBytes(path);
                    // A .msg file must begin with these four signature bytes; the whole file is
                    // then decoded as UTF-16 so that strings stored as Unicode can be searched.
                    Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, bytes.Take(4));
                    return Encoding.Unicode.GetString(bytes);
                case ".eml":
                case ".mht":
                    // Both MIME endings load as one message; the text part is preferred, and the
                    // HTML part is used when there is no text part.
                    MimeMessage message = MimeMessage.Load(path);
                    return message.Subject + " " + (message.TextBody ?? message.HtmlBody);
                case ".pdf":
                    // The raw content stream of page one holds the page's text-drawing operators,
                    // so decoding it as ASCII lets the test search it for the subject and body.
                    return Encoding.ASCII.GetString(new iTextSharp.text.pdf.PdfReader(path).GetPageContent(1));
                default:
                    return File.ReadAllText(path);
            }
        }

        /// <summary>
        /// Each row gives a format number, the export method that handles it and the file ending it
        /// writes; formats 6 and 7 share one method and differ only in the ending.
        /// </summary>
        [Theory]
        [InlineData(1, "RunExportType1", ".msg")]
        [InlineData(4, "RunExportType4", ".xml")]
        [InlineData(6, "RunExportType6Or7", ".html")]
        [InlineData(7, "RunExportType6Or7", ".mht")]
        [InlineData(8, "RunExportType8", ".pdf")]
        [InlineData(9, "RunExportType9", ".txt")]
        [InlineData(10, "RunExportType10", ".rtf")]
        [InlineData(14, "RunExportType14", ".eml")]
        public void EachMessageGetsAFileUnderItsFolder(int format, string method, string ending)
        {
            using (Wizard wizard = new Wizard())
            {
                // profileOutputFolder is set to the same destination because format 14 writes into
                // that folder.
                string destination = wizard.Prepare(format, wizard.MakeOlm("a.olm"));
                wizard.Set("profileOutputFolder", destination);
                wizard.Call(method);
                // Output is laid out as destination, archive name without .olm, the message's
                // folder path, then the entry name with the new ending, so the Inbox/Projects
                // message of a.olm becomes a/Inbox/Projects/message_00003 plus the ending.
                string first = Path.Combine(destination, "a", "Inbox", "message_00001" + ending);
                Assert.True(File.Exists(Path.Combine(destination, "a", "Inbox", "Projects", "message_00003" + ending)));
                // The XML export keeps the entry's bytes unchanged, so the file must equal the
                // first message's source text.
                if (ending == ".xml")
                    Assert.Equal(Wizard.Messages[0], File.ReadAllText(first));
                else
                {
                    // Every other format must carry the first message's subject, Hello, and its
                    // body text.
                    string text = ReadBack(first);
                    Assert.Contains("Hello", text);
                    Assert.Contains("First body", text);
                }
            }
        }

        /// <summary>
        /// Runs format 11 through the Next button while the export runs on its own thread, then
        /// checks one written message field by field: its addresses, UTC date, text body and its
        /// single attachment.
        /// </summary>
        [Fact]
        public void WindowsLiveMailRunsFromTheWizard()
        {
            using (Wizard wizard = new Wizard())
            {
                // The expected store path below begins at this data directory, so the run's output
                // lands inside the test folder.
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(wizard.Dir, "data"));
                wizard.Prepare(11, wizard.MakeOlm("a.olm"));
                wizard.Set("currentStep", 4);
                // ShowStep(4) selects the last tab and re-runs the format handler, so the proposed
                // destination matches the prepared file.
                wizard.Call("ShowStep", 4);
                wizard.Get<ComboBox>("comboBoxSource").SelectedIndex = 11;
                // The name box supplies Mine, which becomes the folder under Storage Folders.
                wizard.Get<TextBox>("txb_NameFolder").Text = "Mine";
                wizard.Click(Next);
                // The export runs on its own thread; the button reads Next again once that thread
                // has finished.
                wizard.WaitUntil(() => wizard.Get<Button>(Next).Text == "Next");

                string folder = Path.Combine(wizard.Dir, "data", "Microsoft", "Windows Live Mail", "Storage Folders", "Mine", "a", "Inbox");
                MimeMessage message = MimeMessage.Load(Path.Combine(folder, "message_00001.eml"));
                Assert.Equal("Hello", message.Subject);
                Assert.Equal("\"Ann\" <ann@example.com>", message.From.ToString());
                Assert.Equal("\"Bob\" <bob@example.com>", message.To.ToString());
                // The sent time is parsed as UTC, so the offset must be zero.
                Assert.Equal(new DateTimeOffset(2024, 3, 5, 14, 30, 0, TimeSpan.Zero), message.Date);
                // Line endings are normalized and trailing ones trimmed before comparing, because
                // the stored body may use CRLF.
                Assert.Equal("First body\nFrom the team", message.TextBody.Replace("\r\n", "\n").TrimEnd());
                // Exactly one attachment is expected, named notes.txt, and its decoded content is
                // compared as text.
                MimePart attachment = message.Attachments.OfType<MimePart>().Single();
                Assert.Equal("notes.txt", attachment.FileName);
                using (StreamReader reader = new StreamReader(attachment.Content.Open()))
                    Assert.Equal("attached notes", reader.ReadToEnd());
                Assert.True(File.Exists(Path.Combine(folder, "Projects", "message_00003.eml")));
                // After the run the name box is enabled again, and the progress bar can be used
                // from the test's thread without Invoke.
                Assert.True(wizard.Get<TextBox>("txb_NameFolder").Enabled);
                Assert.False(wizard.Get<ProgressBar>("pbMainProgress").InvokeRequired);
            }
        }

        /// <summary>
        /// Format 2 with the second conversion mode checked finishes at 100% but writes nothing,
        /// and it re-enables both the format list and the Options button.
        /// </summary>
        [Fact]
        public void OptionRunEndsReportsAndWritesNothing()
        {
            using (Wizard wizard = new Wizard())
            {
                string destination = wizard.Prepare(2, wizard.MakeOlm("a.olm"));
                wizard.Set("currentStep", 4);
                wizard.Call("ShowStep", 4);
                wizard.Get<TextBox>("textBoxSaveas").Text = destination;
                wizard.Get<CheckBox>("chkConversionMode2").Checked = true;
                wizard.Click(Next);
                wizard.WaitUntil(() => wizard.Get<Button>(Next).Text == "Next");
                Assert.Equal("100% Convert", wizard.Get<Label>("lbl_ProgressBar").Text);
                // GetFileSystemEntries throws on a missing folder, so this also requires the
                // destination folder to exist while holding nothing.
                Assert.Empty(Directory.GetFileSystemEntries(destination));
                Assert.True(wizard.Get<ComboBox>("comboBoxSource").Enabled);
                Assert.True(wizard.Get<Button>("btnOptions").Enabled);
            }
        }

        /// <summary>
        /// Formats 5 and 13 both write one mbox file per folder. A folder's messages go into
        /// name.mbox, and its subfolders go into a folder of the same name beside that file, so
        /// Inbox/Projects becomes a/Inbox/Projects.mbox.
        /// </summary>
        [Theory]
        [InlineData("RunExportType5")]
        [InlineData("RunExportType13")]
        public void MailboxFilePerFolder(string method)
        {
            using (Wizard wizard = new Wizard())
            {
                string destination = wizard.Prepare(5, wizard.MakeOlm("a.olm"));
                string extra = Path.Combine(wizard.Dir, "extra");
                // Only type 13 must leave an empty file at this path.
                wizard.Set("thunderbirdFilePath", extra);
                wizard.Call(method);
                string inbox = Path.Combine(destination, "a", "Inbox.mbox");
                // A body line that begins with From is written as >From, so an mbox reader does
                // not take it for the start of a new message.
                Assert.Contains("\n>From the team", File.ReadAllText(inbox));
                using (FileStream stream = File.OpenRead(inbox))
                {
                    // Parsing in mbox format checks that the file splits into messages in order:
                    // Hello first, then Second.
                    MimeParser parser = new MimeParser(stream, MimeFormat.Mbox);
                    Assert.Equal("Hello", parser.ParseMessage().Subject);
                    // The separator line holds the sender address and the sent date in fixed-width
                    // form, with the day padded by a space to two characters.
                    Assert.StartsWith("From ann@example.com Tue Mar  5 14:30:00 2024", parser.MboxMarker);
                    Assert.Equal("Second", parser.ParseMessage().Subject);
                }
                Assert.True(File.Exists(Path.Combine(destination, "a", "Inbox", "Projects.mbox")));
                // For type 13 the extra file must exist and be empty; for type 5 it must either be
                // absent or not be empty.
                Assert.Equal(method == "RunExportType13", File.Exists(extra) && new FileInfo(extra).Length == 0);
            }
        }

        /// <summary>
        /// Exports two archives to the store format. Unmerged, the chosen path stores.pst becomes a
        /// stores folder beside it with one store per archive, a.pst and b.pst; merged, everything
        /// goes into stores.pst itself.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void PstStoreHoldsEachMessageUnderItsFolder(bool merge)
        {
            using (Wizard wizard = new Wizard())
            {
                wizard.Prepare(0, wizard.MakeOlm("a.olm"), wizard.MakeOlm("b.olm"));
                string store = Path.Combine(wizard.Dir, "out", "stores.pst");
                wizard.Get<TextBox>("textBoxSaveas").Text = store;
                wizard.Get<RadioButton>("rdbMerge2Pst").Checked = merge;
                wizard.Call("RunExportType0");
                string[] stores = merge ? new[] { store } : new[] { Path.Combine(wizard.Dir, "out", "stores", "a.pst"), Path.Combine(wizard.Dir, "out", "stores", "b.pst") };
                foreach (string path in stores)
                    using (ZipArchive zip = ZipFile.OpenRead(path))
                    {
                        // Each store is read as a ZIP with one entry per message named by folder
                        // path. Each archive has three messages, one of them under Inbox/Projects,
                        // so a merged store holds 6 entries with 2 there, and a single store holds
                        // 3 with 1.
                        Assert.Equal(merge ? 6 : 3, zip.Entries.Count);
                        Assert.Equal(merge ? 2 : 1, zip.Entries.Count(entry => entry.FullName.StartsWith("Inbox/Projects/")));
                        // The first entry is the first message of a.olm, so its subject is Hello
                        // in both cases.
                        using (Stream stream = zip.Entries[0].Open())
                            Assert.Equal("Hello", MimeMessage.Load(stream).Subject);
                    }
            }
        }

        [Fact]
        public void CsvHasAQuotedRowPerMessage()
        {
            using (Wizard wizard = new Wizard())
            {
                string csv = wizard.Prepare(12, wizard.MakeOlm("a.olm")) + "\\list.csv";
                wizard.Get<TextBox>("textBoxSaveas").Text = csv;
                // Index 1 keeps all three messages here, which gives a header line and three rows.
                wizard.Set("mailIncludeIndex", 1);
                wizard.Call("RunExportType12");
                string[] lines = File.ReadAllLines(csv);
                Assert.Equal("Folder,From,To,Cc,Subject,Date", lines[0]);
                Assert.Equal(4, lines.Length);
                // The last row is the Inbox/Projects message. Every field is quoted and each quote
                // inside a field is doubled, the subject keeps its slash and colon, and the date
                // is written as yyyy-MM-dd HH:mm:ss.
                Assert.Equal("\"Inbox/Projects\",\"\"\"Ann\"\" <ann@example.com>\",\"\"\"Bob\"\" <bob@example.com>\",\"\"\"Cy\"\" <cy@example.com>\",\"Plan \"\"Q1\"\"/Q2: review\",\"2024-03-05 14:30:00\"", lines[3]);
            }
        }

        /// <summary>
        /// With mailIncludeIndex 2, message_00001 is left out while message_00002 and the Projects
        /// message are written. Naming by subject puts the subject and a hyphen before the entry
        /// name; the quotes, the slash and the colon each become an underscore, so the Projects
        /// subject becomes Plan _Q1__Q2_ review.
        /// </summary>
        [Fact]
        public void MailIncludeChoiceFiltersAndSubjectNamesFiles()
        {
            using (Wizard wizard = new Wizard())
            {
                string destination = wizard.Prepare(9, wizard.MakeOlm("a.olm"));
                wizard.Set("mailIncludeIndex", 2);
                wizard.Get<CheckBox>("ch_NameUsing").Checked = true;
                wizard.Call("RunExportType9");
                Assert.Equal(new[] { "Second - message_00002.txt" }, Directory.GetFiles(Path.Combine(destination, "a", "Inbox")).Select(Path.GetFileName));
                Assert.True(File.Exists(Path.Combine(destination, "a", "Inbox", "Projects", "Plan _Q1__Q2_ review - message_00003.txt")));
            }
        }

        /// <summary>
        /// An archive that is not a ZIP is passed over without ending the run. a.olm still yields
        /// its three text files, and the label counts both source files, giving 100%2 files:
        /// Completed.
        /// </summary>
        [Fact]
        public void UnreadableArchiveIsPassedOver()
        {
            using (Wizard wizard = new Wizard())
            {
                string bad = Path.Combine(wizard.Dir, "bad.olm");
                File.WriteAllText(bad, "not a zip");
                string destination = wizard.Prepare(9, bad, wizard.MakeOlm("a.olm"));
                wizard.Call("RunExportType9");
                Assert.Equal(3, Directory.GetFiles(Path.Combine(destination, "a"), "*.txt", SearchOption.AllDirectories).Length);
                Assert.Equal("100%2 files: Completed", wizard.Get<Label>("lbl_ProgressBar").Text);
            }
        }

        /// <summary>
        /// A stop requested before the run makes it end before any output folder is made. The run
        /// then clears the flag and sets the button back to Next, so the following run is not
        /// stopped at once.
        /// </summary>
        [Fact]
        public void StopFlagEndsTheRunAndIsCleared()
        {
            using (Wizard wizard = new Wizard())
            {
                string destination = wizard.Prepare(9, wizard.MakeOlm("a.olm"));
                wizard.Set("stopRequested", true);
                wizard.Call("RunExportType9");
                Assert.False(Directory.Exists(destination));
                Assert.False(wizard.Get<bool>("stopRequested"));
                Assert.Equal("Next", wizard.Get<Button>(Next).Text);
            }
        }

        /// <summary>
        /// Format 14 with the saved ending set to 915 makes StartExport show a message containing
        /// 980; it returns with the Options button still enabled.
        /// </summary>
        [Fact]
        public void RefusedProfileLeavesOptionsEnabled()
        {
            using (Wizard wizard = new Wizard())
            {
                wizard.Prepare(14, wizard.MakeOlm("a.olm"));
                wizard.Set("nameExtentioneSave", "915");
                Assert.Contains("980", wizard.Answer(DialogResult.OK, () => wizard.Call("StartExport")));
                Assert.True(wizard.Get<Button>("btnOptions").Enabled);
            }
        }
    }
}
