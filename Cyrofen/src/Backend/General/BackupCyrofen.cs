/*
 * Uploads the application's database file over FTP with SSL as backup.bak, inside a folder on the
 * server named from the company email. StartBackup first registers a certificate callback for the
 * whole process, then tries to create the folder and ignores any failure, and finally sends the
 * whole file in one upload request. Both requests read their credentials from the
 * BackupFtpUsername and BackupFtpPassword app settings.
 */
using System;
using System.Configuration;
using System.Net.Security;
using Cyrofen.Backend.Objects;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using Cyrofen.Backend.General;

namespace Cyrofen.Backend.General
{
    class BackupCyrofen
    {
        public void StartBackup()
        {
            // The callback is set on ServicePointManager, so it governs certificate checks for
            // every later HTTPS or FTPS connection in the process, not only these two requests.
            System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(AcceptAllCertificatePolicy);


            General_Functions GF = new General_Functions();
            //check if a directory for the company email address exists and create one if it does not exist
            string FolderName = GF.Base64Encode(objCompany.Email);

            FtpWebRequest reqFTP;
            reqFTP = (FtpWebRequest)WebRequest.Create(new Uri("ftp://files.example/cyrofenbackups/" + FolderName));
            reqFTP.Method = WebRequestMethods.Ftp.MakeDirectory;
            reqFTP.Credentials = new NetworkCredential(ConfigurationManager.AppSettings["BackupFtpUsername"], ConfigurationManager.AppSettings["BackupFtpPassword"]);
            reqFTP.EnableSsl = true;
            // Any WebException from MakeDirectory is swallowed, so a folder that already exists
            // does not stop the upload.
            try
            {
                ((FtpWebResponse)reqFTP.GetResponse()).Close();
            }
            catch (WebException)
            {
            }

            //after the folder is created or if exists, continue to upload the file

            reqFTP = (FtpWebRequest)WebRequest.Create(new Uri("ftp://files.example/cyrofenbackups/" + FolderName + "/backup.bak"));
            reqFTP.Method = WebRequestMethods.Ftp.UploadFile;

            //specify the login credentials
            reqFTP.Credentials = new NetworkCredential(ConfigurationManager.AppSettings["BackupFtpUsername"], ConfigurationManager.AppSettings["BackupFtpPassword"]);
            reqFTP.EnableSsl = true;

            // open file to upload... 
            byte[] fileContents = File.ReadAllBytes(gblSystem.ApplicationDatabasePath);
            reqFTP.ContentLength = fileContents.Length;

            //upload file
            Stream requestStream = reqFTP.GetRequestStream();
            requestStream.Write(fileContents, 0, fileContents.Length);
            requestStream.Close();

            // The upload is only confirmed when the response arrives; a rejected transfer throws
            // here to the caller.
            FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse();
            response.Close();
        }

        /// <summary>
        /// The certificate is accepted only when SslPolicyErrors is None; any chain or name error
        /// rejects it.
        /// </summary>
        public bool AcceptAllCertificatePolicy(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }
    }
}
