using System;
using System.Configuration;
using System.IO;
using System.Net;


namespace Cyrofen.Backend.Services
{
    internal class cFTPDocument
    {

        #region Methods

        /// <summary>
        /// Uploads bData as a PDF over FTP and returns true, or false if any exception occurs while
        /// building the request or writing the bytes.
        /// </summary>
        public bool Send(Byte[] bData, string DocumentName)
        {
            try
            {
                // The remote name is DocumentName plus ".pdf", so callers pass it without an
                // extension.
                FtpWebRequest request = (FtpWebRequest)FtpWebRequest.Create("ftp://docs.example/" + DocumentName + ".pdf");

                // Both values are read from the application's appSettings.
                request.Credentials = new NetworkCredential(ConfigurationManager.AppSettings["DocumentFtpUsername"], ConfigurationManager.AppSettings["DocumentFtpPassword"]);
                request.UsePassive = true;
                request.KeepAlive = true;
                // Binary mode leaves the PDF bytes unaltered in transfer.
                request.UseBinary = true;
                request.Method = WebRequestMethods.Ftp.UploadFile;

                Stream stream = request.GetRequestStream();
                stream.Write(bData, 0, bData.Length);
                stream.Close();
            }
            catch
            {
                return false;
            }

            return true;
        }

        #endregion Methods

    }
}
