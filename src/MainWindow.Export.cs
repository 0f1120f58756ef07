/*
 * Writes the messages of the chosen .olm archives out in the format picked on the Output step.
 * Each RunExportType method fixes a destination and either a file ending, which ExportToFiles
 * hands to WriteMessage, or a writer of its own for a PST store, mbox files or one CSV file.
 * ExportMessages then runs that writer for each message on the worker thread, filters messages by
 * the mail-include choice, reports progress through Invoke, and calls FinishExport on the form's
 * thread to enable the controls again and clear stopRequested. MessagePath lays out files as
 * destination\archive\folder\name plus ending, and CreateFolderOf makes the parent folder before
 * each write.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Aspose.Email;
using iTextSharp.text;
using iTextSharp.text.pdf;
using MimeKit;

namespace OLMConverterWizard
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Used for the Date header in every written format and for the CSV date column.
        /// </summary>
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        private void RunConversion()
        {
            // With neither box checked the mode comes from the format value; for example,
            // temp_CheckOptions 4 gives mode 2.
            _conversionMode = chkConversionMode2.Checked ? 2 : chkConversionMode3.Checked ? 3 : temp_CheckOptions - 2;
            string destination = textBoxSaveas.Text;
            ExportMessages((olmName, message) =>
            {
                // A message whose name has no ending in the table of the mode is skipped.
                string ending = getOutputExtension(message.EntryName);
                if (ending.Length > 0)
                    WriteMessage(message, MessagePath(destination, olmName, message, ending));
            });
        }

        private void RunExportType0()
        {
            // One store per source file, in a folder named like the chosen store, unless the files
            // are merged or there is only one.
            string storePath = textBoxSaveas.Text;
            // In one-store mode the store is created once and every message of every archive goes
            // into it.
            bool oneStore = rdbMerge2Pst.Checked || srcMboxFiles.Count == 1;
            PersonalStorage store = null;
            ExportMessages((olmName, message) =>
            {
                // Example: "C:\out\mail.pst" with archive "work" gives "C:\out\mail\work.pst",
                // because the last four characters are cut before the archive name is added.
                string path = oneStore ? storePath : storePath.Substring(0, storePath.Length - 4) + "\\" + olmName + ".pst";
                // Files are read one after another, so the path changes only when a new archive
                // starts, and only one store is open at a time.
                if (store == null || store.Path != path)
                {
                    if (store != null)
                        store.Dispose();
                    CreateFolderOf(path);
                    store = PersonalStorage.Create(path);
                }
                // The message's folder name and its MIME form go to the store.
                store.AddMessage(message.Folder, message.ToMimeMessage(false));
            }, () =>
            {
                // Runs after the loop, even after a stop, and closes the last open store.
                if (store != null)
                    store.Dispose();
            });
        }

        private void RunExportType1()
        {
            ExportToFiles(textBoxSaveas.Text, ".msg");
        }

        private void RunExportType4()
        {
            ExportToFiles(textBoxSaveas.Text, ".xml");
        }

        private void RunExportType5()
        {
            // One mailbox file per folder of each archive.
            string destination = textBoxSaveas.Text;
            Encoding latin1 = Encoding.GetEncoding(28591);
            ExportMessages((olmName, message) =>
            {
                // AppendAllText creates the file for the first message of a folder and adds each
                // later message to its end.
                string path = destination + "\\" + olmName + "\\" + message.Folder + ".mbox";
                CreateFolderOf(path);
                // A message with no sender mailbox gets MAILER-DAEMON on its separator line.
                MailboxAddress sender = message.From.Mailboxes.FirstOrDefault();
                DateTime date = message.Date;
                // The day is padded with a space to two characters, so day 5 becomes " 5", as the
                // mbox separator line lays it out.
                string fromLine = "From " + (sender == null ? "MAILER-DAEMON" : sender.Address) + " "
                    + date.ToString("ddd MMM ", CultureInfo.InvariantCulture) + date.Day.ToString().PadLeft(2) + date.ToString(" HH:mm:ss yyyy", CultureInfo.InvariantCulture);
                // The MIME text is kept byte for byte (Latin-1 maps each byte to one character).
                string text = Regex.Replace(message.ToMimeMessage(false).ToString(), "^From ", ">From ", RegexOptions.Multiline);
                // Body lines that start with "From " get a leading ">" so they can't be read as
                // the start of a new message; trailing line breaks are trimmed and one blank line
                // closes each message.
                File.AppendAllText(path, fromLine + "\n" + text.TrimEnd('\r', '\n') + "\n\n", latin1);
            });
        }

        private void RunExportType6Or7()
        {
            // Value 6 gives .html; any other value gives .mht.
            ExportToFiles(textBoxSaveas.Text, temp_CheckOptions == 6 ? ".html" : ".mht");
        }

        private void RunExportType8()
        {
            ExportToFiles(textBoxSaveas.Text, ".pdf");
        }

        private void RunExportType9()
        {
            ExportToFiles(textBoxSaveas.Text, ".txt");
        }

        private void RunExportType10()
        {
            ExportToFiles(textBoxSaveas.Text, ".rtf");
        }

        /// <summary>
        /// The DoWork handler of liveMailWorker; the files go under the Windows Live Mail storage
        /// folders of the current user.
        /// </summary>
        private void RunExportType11(object sender, DoWorkEventArgs e)
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Microsoft\Windows Live Mail\Storage Folders\" + txb_NameFolder.Text;
            // The Save-to text is added after a space to the folder name.
            if (chk_AppendDate.Checked)
                folder += " " + textBoxSaveas.Text;
            ExportToFiles(folder, ".eml");
        }

        private void RunExportType12()
        {
            string path = textBoxSaveas.Text;
            CreateFolderOf(path);
            // WriteAllText replaces any existing file with the header row, so each run starts a
            // new table before rows are appended.
            File.WriteAllText(path, "Folder,From,To,Cc,Subject,Date\r\n");
            ExportMessages((olmName, message) =>
            {
                string[] fields = { message.Folder, message.From.ToString(), message.To.ToString(), message.Cc.ToString(), message.Subject, message.Date.ToString(DateFormat) };
                // Every field is quoted and its inner quotes are doubled: He said "hi" becomes "He
                // said ""hi""".
                File.AppendAllText(path, string.Join(",", fields.Select(field => "\"" + field.Replace("\"", "\"\"") + "\"")) + "\r\n");
            });
        }

        private void RunExportType13()
        {
            // Leaves an empty file at thunderbirdFilePath, replacing anything there, before the
            // mbox files are written to the Save-to folder.
            File.Create(thunderbirdFilePath).Close();
            RunExportType5();
        }

        private void RunExportType14()
        {
            ExportToFiles(profileOutputFolder, ".eml");
        }

        private void ExportToFiles(string destination, string ending)
        {
            // Unlike RunConversion, every message is written with the same ending.
            ExportMessages((olmName, message) => WriteMessage(message, MessagePath(destination, olmName, message, ending)));
        }

        /// <summary>
        /// Runs an export on the worker: each message of each file in srcMboxFiles goes to write with
        /// the file's name, unless the mail-include choice leaves it out. The stop flag is read
        /// between messages. At the end the form is given back on its own thread.
        /// </summary>
        private void ExportMessages(Action<string, OlmMessage> write, Action end = null)
        {
            // Progress is reported on the form's thread: under Mono a control that is still hidden
            // has no handle, so its own InvokeRequired is false on the worker.
            UpdateProgressCallback report = new UpdateProgressCallback(UpdateProgressLabel);
            // Called with -1 before any archive is read, then with the count of finished archives
            // after each one.
            this.Invoke(report, -1);
            // The count runs from 1, so i is the number of archives done when progress is
            // reported; the stop flag is also checked here between archives.
            for (int i = 1; i <= srcMboxFiles.Count && !stopRequested; i++)
            {
                string file = srcMboxFiles[i - 1].ToString();
                // Only the text after the last slash or backslash is kept, without its extension:
                // "C:\a\Work.olm" gives "Work".
                string olmName = Path.GetFileNameWithoutExtension(file.Substring(file.LastIndexOfAny(new[] { '\\', '/' }) + 1));
                try
                {
                    foreach (OlmMessage message in OlmMessage.Read(file))
                    {
                        if (stopRequested)
                            break;
                        // Index 1 keeps messages with attachments and index 2 keeps those without.
                        // Example: index 2 and a message with three attachments gives true ==
                        // false, so it is skipped.
                        if (!MailIncludeApplies() || mailIncludeIndex == 0 || (message.Attachments.Count > 0) == (mailIncludeIndex == 1))
                            write(olmName, message);
                    }
                }
                catch (Exception)
                {
                    // A file that can't be read is passed over; the run goes on with the next one.
                }
                // Integer division: with three archives the value goes 33, 66, 100. It is set
                // before the Invoke so the progress handler reads the new value.
                percentSet = i * 100 / srcMboxFiles.Count;
                this.Invoke(report, i);
            }
            if (end != null)
                end();
            // Invoke waits until FinishExport has run on the form's thread.
            this.Invoke(new MethodInvoker(FinishExport));
        }

        private void FinishExport()
        {
            btnNext.Text = "Next";
            // The include list is enabled again only for the formats where it applies.
            cmBoxMailInclude.Enabled = MailIncludeApplies();
            groupBoxOptions.Enabled = true;
            chkConversionMode2.Enabled = true;
            chkConversionMode3.Enabled = true;
            btnOptions.Enabled = true;
            comboBoxSource.Enabled = true;
            txb_NameFolder.Enabled = true;
            chk_AppendDate.Enabled = true;
            // Cleared so the next run doesn't stop at once.
            stopRequested = false;
        }

        /// <summary>
        /// The formats whose step enables the mail-include choice (comboBoxSource_SelectedIndexChanged).
        /// </summary>
        private bool MailIncludeApplies()
        {
            // Values 1 to 4 and 6 to 10 return true; 0, 5 and anything above 10 return false.
            return temp_CheckOptions != 0 && temp_CheckOptions != 5 && temp_CheckOptions <= 10;
        }

        private string MessagePath(string destination, string olmName, OlmMessage message, string ending)
        {
            string name = Path.GetFileNameWithoutExtension(message.EntryName);
            // Characters not allowed in file names, and control characters, become "_": subject
            // "Re: a/b" gives "Re_ a_b - " before the entry name.
            if (ch_NameUsing.Checked)
                name = Regex.Replace(message.Subject, "[\\\\/:*?\"<>|\\x00-\\x1f]", "_") + " - " + name;
            return destination + "\\" + olmName + "\\" + message.Folder + "\\" + name + ending;
        }

        private static void CreateFolderOf(string path)
        {
            // Everything before the last slash or backslash is the parent; CreateDirectory makes
            // each missing level and does nothing if it already exists.
            Directory.CreateDirectory(path.Substring(0, path.LastIndexOfAny(new[] { '\\', '/' })));
        }

        /// <summary>
        /// Writes one message in the format its path ends in.
        /// </summary>
        private void WriteMessage(OlmMessage message, string path)
        {
            CreateFolderOf(path);
            // Built once and shared by the HTML, PDF, text and RTF writers.
            string[] headers = {
                "From: " + message.From, "To: " + message.To, "Cc: " + message.Cc,
                "Subject: " + message.Subject, "Date: " + message.Date.ToString(DateFormat) };
            // The ending after the last dot, in lower case, picks the writer; an ending not listed
            // writes nothing, though the folder has still been made.
            switch (path.Substring(path.LastIndexOf('.')).ToLower())
            {
                case ".msg":
                    WriteMsg(message, path);
                    break;
                case ".eml":
                    message.ToMimeMessage(false).WriteTo(path);
                    break;
                case ".emlx":
                    // The MIME text is first written to memory because its byte count must come
                    // first: a 1234-byte message starts the file with "1234\n", then the MIME
                    // bytes, then the property list.
                    using (MemoryStream mime = new MemoryStream())
                    using (FileStream file = File.Create(path))
                    {
                        message.ToMimeMessage(false).WriteTo(mime);
                        byte[] count = Encoding.ASCII.GetBytes(mime.Length + "\n");
                        byte[] plist = Encoding.ASCII.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<plist version=\"1.0\">\n<dict>\n<key>flags</key>\n<integer>0</integer>\n</dict>\n</plist>\n");
                        file.Write(count, 0, count.Length);
                        mime.WriteTo(file);
                        file.Write(plist, 0, plist.Length);
                    }
                    break;
                case ".mht":
                    message.ToMimeMessage(true).WriteTo(path);
                    break;
                case ".html":
                    // Each header is split at its first colon and the value starts two characters
                    // later, after ": ". "Subject: Hi <x>" gives "Subject:" and "Hi &lt;x&gt;";
                    // the body is inserted as it is, without encoding.
                    StringBuilder html = new StringBuilder("<html><head><meta charset=\"utf-8\"></head><body><table>");
                    foreach (string header in headers)
                    {
                        int colon = header.IndexOf(':');
                        html.Append("<tr><th>" + header.Substring(0, colon + 1) + "</th><td>" + WebUtility.HtmlEncode(header.Substring(colon + 2)) + "</td></tr>");
                    }
                    File.WriteAllText(path, html + "</table><hr>" + message.HtmlOrText() + "</body></html>");
                    break;
                case ".xml":
                    File.WriteAllBytes(path, message.Xml);
                    break;
                case ".pdf":
                    using (FileStream file = File.Create(path))
                    {
                        Document pdf = new Document();
                        PdfWriter.GetInstance(pdf, file);
                        pdf.Open();
                        foreach (string header in headers)
                            pdf.Add(new Paragraph(header));
                        pdf.Add(new Paragraph(" "));
                        pdf.Add(new Paragraph(message.PlainText()));
                        // Closing the document finishes the PDF while the file stream is still
                        // open.
                        pdf.Close();
                    }
                    break;
                case ".txt":
                    File.WriteAllText(path, string.Join("\r\n", headers) + "\r\n\r\n" + message.PlainText());
                    break;
                case ".rtf":
                    StringBuilder rtf = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Arial;}}\\f0\\fs20\r\n");
                    // CRLF pairs are turned into single newlines first so that each line break
                    // becomes one \par.
                    foreach (char c in string.Join("\n", headers) + "\n\n" + message.PlainText().Replace("\r\n", "\n"))
                    {
                        if (c == '\n')
                            rtf.Append("\\par\r\n");
                        else if (c == '\\' || c == '{' || c == '}')
                            rtf.Append('\\').Append(c);
                        else if (c > 127)
                            rtf.Append("\\u" + (short)c + "?");
                        else
                            rtf.Append(c);
                    }
                    // Closes the group opened by {\rtf1.
                    File.WriteAllText(path, rtf + "}");
                    break;
            }
        }

        private static void WriteMsg(OlmMessage message, string path)
        {
            // A message with no sender gets an empty name and address.
            MailboxAddress sender = message.From.Mailboxes.FirstOrDefault() ?? new MailboxAddress(string.Empty, string.Empty);
            using (MsgKit.Email msg = new MsgKit.Email(new MsgKit.Sender(sender.Address, sender.Name), message.Subject))
            {
                foreach (MailboxAddress to in message.To.Mailboxes)
                    msg.Recipients.AddTo(to.Address, to.Name);
                foreach (MailboxAddress cc in message.Cc.Mailboxes)
                    msg.Recipients.AddCc(cc.Address, cc.Name);
                msg.SentOn = message.Date;
                // Both the plain text and the HTML bodies are set, so the .msg carries each form
                // the message has.
                msg.BodyText = message.Text;
                msg.BodyHtml = message.Html;
                foreach (OlmMessage.Attachment attachment in message.Attachments)
                    msg.Attachments.Add(new MemoryStream(attachment.Data), attachment.Name);
                msg.Save(path);
            }
        }
    }
}
