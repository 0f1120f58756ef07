using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml;
using MimeKit;

namespace OLMConverterWizard
{
    /// <summary>
    /// One message of an Outlook for Mac archive (.olm). The archive is a ZIP; each message is an
    /// entry message_NNNNN.xml below ".../com.microsoft.__Messages/", and the path between that
    /// folder and the entry is the message's folder, such as "Inbox/Projects".
    /// </summary>
    public class OlmMessage
    {
        private const string MessagesFolder = "com.microsoft.__Messages/";

        public class Attachment
        {
            public string Name;
            public string ContentType;
            public byte[] Data;
        }

        public string EntryName;
        public string Folder;
        public string Subject;
        public DateTime Date;
        public InternetAddressList From = new InternetAddressList();
        public InternetAddressList To = new InternetAddressList();
        public InternetAddressList Cc = new InternetAddressList();
        public string Text;
        public string Html;
        public List<Attachment> Attachments = new List<Attachment>();
        // The entry's own bytes.
        public byte[] Xml;

        /// <summary>
        /// Reads the messages of an archive one at a time, in the order of its entries.
        /// </summary>
        public static IEnumerable<OlmMessage> Read(string olmPath)
        {
            using (ZipArchive zip = new ZipArchive(File.OpenRead(olmPath)))
            {
                foreach (ZipArchiveEntry entry in zip.Entries)
                {
                    int start = entry.FullName.IndexOf(MessagesFolder);
                    if (start == -1 || !entry.Name.StartsWith("message_") || !entry.Name.EndsWith(".xml"))
                        continue;
                    start += MessagesFolder.Length;

                    OlmMessage message = new OlmMessage();
                    message.EntryName = entry.Name;
                    message.Folder = entry.FullName.Substring(start, entry.FullName.Length - entry.Name.Length - 1 - start);
                    message.Xml = ReadAll(entry);
                    XmlDocument xml = new XmlDocument();
                    xml.Load(new MemoryStream(message.Xml));
                    XmlNode email = xml.SelectSingleNode("/emails/email");

                    message.Subject = Value(email, "OPFMessageCopySubject") ?? string.Empty;
                    DateTime.TryParseExact(Value(email, "OPFMessageCopySentTime"), "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture,
                        DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out message.Date);
                    ReadAddresses(email, "OPFMessageCopySenderAddress", message.From);
                    ReadAddresses(email, "OPFMessageCopyToAddresses", message.To);
                    ReadAddresses(email, "OPFMessageCopyCCAddresses", message.Cc);
                    message.Text = Value(email, "OPFMessageCopyBody");
                    message.Html = Value(email, "OPFMessageCopyHTMLBody");
                    foreach (XmlElement item in email.SelectNodes("OPFMessageCopyAttachmentList/messageAttachment"))
                    {
                        ZipArchiveEntry data = zip.GetEntry(item.GetAttribute("OPFAttachmentURL"));
                        if (data == null)
                            continue;
                        Attachment attachment = new Attachment();
                        attachment.Name = item.GetAttribute("OPFAttachmentName");
                        attachment.ContentType = item.GetAttribute("OPFAttachmentContentType");
                        attachment.Data = ReadAll(data);
                        message.Attachments.Add(attachment);
                    }
                    yield return message;
                }
            }
        }

        private static byte[] ReadAll(ZipArchiveEntry entry)
        {
            using (Stream stream = entry.Open())
            using (MemoryStream bytes = new MemoryStream())
            {
                stream.CopyTo(bytes);
                return bytes.ToArray();
            }
        }

        private static string Value(XmlNode email, string name)
        {
            XmlNode node = email.SelectSingleNode(name);
            return node == null ? null : node.InnerText;
        }

        private static void ReadAddresses(XmlNode email, string name, InternetAddressList list)
        {
            foreach (XmlElement address in email.SelectNodes(name + "/emailAddress"))
                list.Add(new MailboxAddress(address.GetAttribute("OPFContactEmailAddressName"), address.GetAttribute("OPFContactEmailAddressAddress")));
        }

        /// <summary>
        /// The HTML body, or the text body in a pre block when there is no HTML.
        /// </summary>
        public string HtmlOrText()
        {
            return Html ?? "<pre>" + WebUtility.HtmlEncode(Text) + "</pre>";
        }

        /// <summary>
        /// The text body, or the HTML body without its tags when there is no text.
        /// </summary>
        public string PlainText()
        {
            return Text ?? WebUtility.HtmlDecode(Regex.Replace(Html ?? string.Empty, "<[^>]*>", string.Empty));
        }

        /// <summary>
        /// The message as MIME. With htmlRoot the HTML part is the root and the attachments are
        /// its related parts, as a web archive (.mht) has them.
        /// </summary>
        public MimeMessage ToMimeMessage(bool htmlRoot)
        {
            MimeMessage mime = new MimeMessage();
            mime.From.AddRange(From);
            mime.To.AddRange(To);
            mime.Cc.AddRange(Cc);
            mime.Subject = Subject;
            mime.Date = new DateTimeOffset(Date.Ticks, TimeSpan.Zero);
            BodyBuilder body = new BodyBuilder();
            if (htmlRoot)
                body.HtmlBody = HtmlOrText();
            else
            {
                body.TextBody = Text;
                body.HtmlBody = Html;
            }
            foreach (Attachment attachment in Attachments)
                (htmlRoot ? body.LinkedResources : body.Attachments).Add(attachment.Name, attachment.Data, ContentType.Parse(attachment.ContentType));
            mime.Body = body.ToMessageBody();
            return mime;
        }
    }
}
