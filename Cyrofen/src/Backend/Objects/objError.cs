/*
 * Holds the details of a caught exception as plain string properties, along with a PNG image of
 * the primary screen. GetScreenShot captures the screen into a bitmap, encodes it as PNG into a
 * new memory stream and stores that stream in Screenshot. The bitmap and graphics objects are
 * static fields. Every instance therefore shares them, and each capture replaces the previous
 * ones.
 */
#region Using

using System;
using System.Data.SqlServerCe;
using System.Web.Services;
using System.Web;
using System.Windows.Forms;
using System.Deployment.Application;
using System.Drawing;//To Capture Screenshot of Crash
using System.Drawing.Imaging;//To Capture Screenshot of Crash

using System.IO;
#endregion using

using System.Security.Cryptography;

namespace Cyrofen.Backend.Objects
{
    public class objError
    {
        private String _Function;
        private String _ExceptionMessage;
        private String _ExceptionInnerException;
        private String _ExceptionStackTrace;
        private String _ExceptionSource;
        private String _UserNotified;

        private MemoryStream _Screenshot;
        /// <summary>
        /// Static, so all objError instances share this bitmap, and a later GetScreenShot call on
        /// any instance overwrites the reference.
        /// </summary>
        private static Bitmap bmpScreenshot;
        private static Graphics gfxScreenshot;

        public String Function
        {
            get { return _Function; }
            set { _Function = value; }
        }

        public String ExceptionMessage 
        {
            get { return _ExceptionMessage; }
            set { _ExceptionMessage = value; }
        }

        public String ExceptionInnerException
        {
            get { return _ExceptionInnerException; }
            set { _ExceptionInnerException = value; }
        }

        public String ExceptionStackTrace
        {
            get { return _ExceptionStackTrace; }
            set { _ExceptionStackTrace = value; }
        }

        public String ExceptionSource
        {
            get { return _ExceptionSource; }
            set { _ExceptionSource = value; }
        }

        public String UserNotified
        {
            get { return _UserNotified; }
            set { _UserNotified = value; }
        }

        /// <summary>
        /// Set by GetScreenShot right after the PNG is written. The stream's Position is left at
        /// its end, so a reader must rewind it before reading the image bytes.
        /// </summary>
        public MemoryStream Screenshot
        {
            get { return _Screenshot; }
            set { _Screenshot = value; }
        }

        /// <summary>
        /// Gets the screen shot.
        /// </summary>
        public void GetScreenShot()
        {
            MemoryStream _memoryStreamscreenshot = new MemoryStream();

            #region Primary Screen Capture
            
            Rectangle bounds = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            // The bitmap matches the primary screen's size at 32 bits per pixel with alpha. For
            // example, a 1920x1080 primary screen gives a 1920x1080 bitmap. Other monitors are not
            // captured.
            bmpScreenshot = new Bitmap(bounds.Width, System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height, PixelFormat.Format32bppArgb);
            gfxScreenshot = Graphics.FromImage(bmpScreenshot);
            // Copies a block the size of the primary screen, starting at that screen's origin,
            // into the bitmap's top-left corner.
            gfxScreenshot.CopyFromScreen(System.Windows.Forms.Screen.PrimaryScreen.Bounds.X, System.Windows.Forms.Screen.PrimaryScreen.Bounds.Y,
                                        0, 0, System.Windows.Forms.Screen.PrimaryScreen.Bounds.Size, CopyPixelOperation.SourceCopy);
            // The PNG is written into a fresh stream on every call, so an earlier Screenshot
            // stream is not reused.
            bmpScreenshot.Save(_memoryStreamscreenshot, ImageFormat.Png);
            this.Screenshot = _memoryStreamscreenshot;
            #endregion
        }
    }
}
