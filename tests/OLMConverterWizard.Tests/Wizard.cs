/*
 * Gives xUnit tests a shown MainWindow, a throwaway temp folder, and reflection access to the
 * form's private fields, methods and buttons. A test builds .olm zip archives holding three XML
 * messages and one attachment, uses Prepare to load a format and those archives into the form,
 * then drives it with Click or Call. Answer closes any modal box an action opens, and WaitUntil
 * pumps messages until a condition holds. Tests in this assembly run one at a time, so Answer's
 * scan of open forms sees only one test's windows.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using OLMConverterWizard;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OLMConverterWizard.Tests
{
    /// <summary>
    /// A MainWindow as the program makes it, with a temporary folder, and reflection to reach its
    /// private members.
    /// </summary>
    public sealed class Wizard : IDisposable
    {
        public readonly MainWindow Form = new MainWindow();
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so each Wizard gets its own folder.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "olmwizard-" + Guid.NewGuid().ToString("N"));

        public Wizard()
        {
            Directory.CreateDirectory(Dir);
            // Showing the form and pumping events creates its handles before tests touch controls.
            Form.Show();
            Application.DoEvents();
        }

        private static FieldInfo Field(string name)
        {
            // GetField returns null for an unknown name, so Get and Set then throw
            // NullReferenceException.
            return typeof(MainWindow).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
        }

        public T Get<T>(string name)
        {
            return (T)Field(name).GetValue(Form);
        }

        public void Set(string name, object value)
        {
            Field(name).SetValue(Form, value);
        }

        public object Call(string name, params object[] args)
        {
            // Exceptions thrown inside the method arrive wrapped in TargetInvocationException.
            return typeof(MainWindow).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args);
        }

        public void Click(string button)
        {
            // PerformClick raises Click only when the button can be selected, meaning visible and
            // enabled.
            Get<Button>(button).PerformClick();
        }

        /// <summary>
        /// Runs action and answers the message box it opens; returns the box's texts joined, or
        /// null when none opened.
        /// </summary>
        public string Answer(DialogResult answer, Action action)
        {
            string shown = null;
            // A WinForms timer ticks on the UI thread, so it still fires while action sits in a
            // modal ShowDialog loop.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Any open form other than the wizard counts as the box; ToList copies the
                    // list because closing a box changes OpenForms.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != Form).ToList())
                    {
                        // The texts come from the box's private string fields, in reflection
                        // order, joined with "|".
                        shown = string.Join("|", box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                            .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)));
                        // Setting DialogResult closes the modal box and makes its ShowDialog
                        // return answer.
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            // If several boxes open, only the last one's texts are returned.
            return shown;
        }

        public void WaitUntil(Func<bool> done)
        {
            // At most 2000 rounds of 10 ms sleep, so roughly 20 seconds plus pumping time.
            for (int i = 0; i < 2000 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // Checking again here fails the test if the condition never became true.
            Assert.True(done());
        }

        /// <summary>
        /// The three messages of every test archive: two in Inbox, the first with an attachment,
        /// and one in Inbox/Projects.
        /// </summary>
        public static readonly string[] Messages = {
            Email("Hello", "<OPFMessageCopyBody>First body\nFrom the team</OPFMessageCopyBody><OPFMessageCopyAttachmentList>"
                + "<messageAttachment OPFAttachmentName=\"notes.txt\" OPFAttachmentContentType=\"text/plain\" OPFAttachmentURL=\"Local/com.microsoft.__Attachments/notes\"/>"
                + "</OPFMessageCopyAttachmentList>"),
            Email("Second", "<OPFMessageCopyHTMLBody>&lt;p&gt;Second body&lt;/p&gt;</OPFMessageCopyHTMLBody>"),
            Email("Plan \"Q1\"/Q2: review", "<OPFMessageCopyBody>Third body</OPFMessageCopyBody>") };

        private static string Email(string subject, string rest)
        {
            // Only the subject is escaped; for example, the third subject's quotes become &quot;.
            // The rest is inserted raw, so it must already be valid XML.
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><emails><email><OPFMessageCopySubject>" + SecurityElement.Escape(subject)
                + "</OPFMessageCopySubject><OPFMessageCopySentTime>2024-03-05T14:30:00</OPFMessageCopySentTime>"
                + "<OPFMessageCopySenderAddress><emailAddress OPFContactEmailAddressAddress=\"ann@example.com\" OPFContactEmailAddressName=\"Ann\"/></OPFMessageCopySenderAddress>"
                + "<OPFMessageCopyToAddresses><emailAddress OPFContactEmailAddressAddress=\"bob@example.com\" OPFContactEmailAddressName=\"Bob\"/></OPFMessageCopyToAddresses>"
                + "<OPFMessageCopyCCAddresses><emailAddress OPFContactEmailAddressAddress=\"cy@example.com\" OPFContactEmailAddressName=\"Cy\"/></OPFMessageCopyCCAddresses>"
                + rest + "</email></emails>";
        }

        /// <summary>
        /// Writes an .olm archive with the three messages at Dir/name and returns its path.
        /// </summary>
        public string MakeOlm(string name)
        {
            string path = Path.Combine(Dir, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Entries pair with Messages by index; the third sits in the nested Inbox/Projects
            // folder.
            string[] entries = { "Inbox/message_00001.xml", "Inbox/message_00002.xml", "Inbox/Projects/message_00003.xml" };
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                for (int i = 0; i < entries.Length; i++)
                    Write(zip, "Local/com.microsoft.__Messages/" + entries[i], Messages[i]);
                // This path matches the OPFAttachmentURL of the first message.
                Write(zip, "Local/com.microsoft.__Attachments/notes", "attached notes");
            }
            return path;
        }

        private static void Write(ZipArchive zip, string entry, string text)
        {
            // UTF8Encoding(false) writes no byte order mark.
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry(entry).Open(), new UTF8Encoding(false)))
                writer.Write(text);
        }

        /// <summary>
        /// Sets the form up as StartExport leaves it for a format, with the given archives.
        /// </summary>
        public string Prepare(int format, params string[] olmFiles)
        {
            Set("temp_CheckOptions", format);
            foreach (string file in olmFiles)
                Get<System.Collections.ArrayList>("srcMboxFiles").Add(file);
            string destination = Path.Combine(Dir, "out");
            Get<TextBox>("textBoxSaveas").Text = destination;
            return destination;
        }

        public void Dispose()
        {
            Form.Dispose();
            // The recursive delete removes the archives and any export output after the form is
            // gone.
            Directory.Delete(Dir, true);
        }
    }
}
