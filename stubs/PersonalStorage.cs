// Stand-in for a PST writer. This is NOT Outlook's binary PST format and not any vendor's API: the
// "store" is a ZIP archive holding one .eml file per message under the message's folder path.
// It has only what the wizard calls.
using System;
using System.IO;
using System.IO.Compression;
using MimeKit;

namespace Aspose.Email
{
    public class PersonalStorage : IDisposable
    {
        private readonly ZipArchive archive;
        private int count;

        private PersonalStorage(string path)
        {
            Path = path;
            archive = new ZipArchive(File.Create(path), ZipArchiveMode.Create);
        }

        public string Path { get; }

        public static PersonalStorage Create(string path)
        {
            return new PersonalStorage(path);
        }

        public void AddMessage(string folder, MimeMessage message)
        {
            count++;
            using (Stream stream = archive.CreateEntry(folder + "/" + count.ToString("D5") + ".eml").Open())
                message.WriteTo(stream);
        }

        public void Dispose()
        {
            archive.Dispose();
        }
    }
}
