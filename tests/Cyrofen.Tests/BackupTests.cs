using System;
using System.IO;
using System.Text;
using Cyrofen.Backend.General;
using Cyrofen.Backend.Objects;
using Cyrofen.Backend.Services;
using Xunit;

namespace Cyrofen.Tests
{
    /// <summary>
    /// Backup over FTPS and document upload over FTP, against the FTP stand-in that stubs/hosts.sh
    /// starts; its users' homes are folders on this machine's disk.
    /// </summary>
    public class BackupTests
    {
        const string Hosts = "/tmp/cyrofen-hosts";

        static string Backup_File()
        {
            // The backup folder is named by the Base64 text of the e-mail's UTF-8 bytes, so this
            // must be called after the test has set objCompany.Email.
            string folder = Convert.ToBase64String(Encoding.UTF8.GetBytes(objCompany.Email));
            return Path.Combine(Hosts, "ftproot", "files", "cyrofenbackups", folder, "backup.bak");
        }

        [Fact]
        public void Backup_Uploads_The_Company_Database()
        {
            using (new TestDatabase())
            {
                objCompany.Email = Guid.NewGuid().ToString("N") + "@company.example";
                new BackupCyrofen().StartBackup();
                Assert.Equal(File.ReadAllBytes(gblSystem.ApplicationDatabasePath), File.ReadAllBytes(Backup_File()));
            }
        }

        [Fact]
        public void Backup_Replaces_The_Last_One_When_The_Folder_Exists()
        {
            using (new TestDatabase())
            {
                objCompany.Email = Guid.NewGuid().ToString("N") + "@company.example";
                // The folder and an older backup.bak are made first, so the test only passes if
                // StartBackup copes with an existing folder and overwrites the file rather than
                // adding another.
                Directory.CreateDirectory(Path.GetDirectoryName(Backup_File()));
                File.WriteAllText(Backup_File(), "an older backup");
                new BackupCyrofen().StartBackup();
                Assert.Equal(File.ReadAllBytes(gblSystem.ApplicationDatabasePath), File.ReadAllBytes(Backup_File()));
            }
        }

        [Fact]
        public void Send_Leaves_The_Document_On_The_Server()
        {
            string name = Guid.NewGuid().ToString("N");
            byte[] document = Encoding.ASCII.GetBytes("%PDF-1.4 " + name);
            Assert.True(new cFTPDocument().Send(document, name));
            Assert.Equal(document, File.ReadAllBytes(Path.Combine(Hosts, "ftproot", "docs", name + ".pdf")));
        }

        [Fact]
        public void Send_Returns_False_When_The_Server_Refuses_The_Login()
        {
            // The stand-in refuses a user while a file refuse-<user> exists in its folder.
            string refuse = Path.Combine(Hosts, "refuse-docftp.docs.example");
            string name = Guid.NewGuid().ToString("N");
            // The refuse file is created before Send and deleted in finally, so a failing
            // assertion cannot leave the docs user refused for the tests that run after this one.
            File.WriteAllText(refuse, "");
            try
            {
                Assert.False(new cFTPDocument().Send(new byte[] { 1, 2, 3 }, name));
                // A refused login must not leave even a partial upload under docs.
                Assert.False(File.Exists(Path.Combine(Hosts, "ftproot", "docs", name + ".pdf")));
            }
            finally
            {
                File.Delete(refuse);
            }
        }
    }
}
