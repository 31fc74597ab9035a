/*
 * Shows an error on the main application window and then emails a report of it. The exception
 * overload copies an exception's details into an error object, adds a screenshot and hands it to
 * the main overload. That overload stores the error in a field, reveals the error panel and sets
 * the advice label on the window whose title matches, pumps pending window messages, then calls
 * the report sender. The sender reads the stored field, so the field must be set before it runs,
 * and it sends only when the global connection flag is true.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Cyrofen.Backend.Objects;
using Cyrofen.Backend.General;

namespace Cyrofen.Helpers.Help.MessageSystem
{
    class ErrorManager
    {
        private static System.Drawing.Bitmap bmpScreenshot = null;
        private static System.Drawing.Graphics gfxScreenshot = null;
        private string HelpfulMessage = null;
        private bool Critical = false;
        /// <summary>
        /// Holds the error from the latest DisplayError call; AutoSendReport reads it instead of
        /// taking a parameter.
        /// </summary>
        private Cyrofen.Backend.Objects.objError _oError = null;

        public void DisplayError(objError oError, string inHelpfulMessage, bool inCritical, bool inNotifyUser)
        {
            _oError = oError;

            foreach (Form f in Application.OpenForms)
            {
                Form _f = new Form();

                // The title must match exactly, double space included; if no open form matches,
                // nothing is shown but the report is still attempted.
                if (f.Text == "Cyrofen Small  Business Software")
                {
                    _f = (Primary_Screen) f;
                    foreach (Control c in _f.Controls)
                    {
                        if (c.Name == "pnlDisplayError")
                        {
                            if (c.Visible == false)
                            {
                                c.Visible = true;
                            }
                        }
                        // The label is searched one level below each top-level control, not only
                        // inside the error panel and not any deeper.
                        foreach (Control cS in c.Controls)
                        {
                            if (cS.Name == "lblThreatLevel")
                            {
                                // The critical flag changes only the label wording; the panel is
                                // shown the same way in both cases.
                                if (inCritical)
                                {
                                    cS.Text = "Please save your work and restart Cyrofen.";
                                    cS.Visible = true;
                                }
                                else
                                {
                                    cS.Text = "You can probably ignore this error but please save your work.";
                                    cS.Visible = true;
                                }
                            }
                        }
                    }
                }
            }
            // Lets the window repaint the revealed panel before the mail send runs on the same
            // thread.
            Application.DoEvents();
            AutoSendReport();
        }

        /// <summary>
        /// Displays an exception caught in inFunction ("name() - file.cs") as a non-critical error
        /// the user is told of, with a screenshot, as the forms' catch blocks build it.
        /// </summary>
        public void DisplayError(Exception ex, string inFunction, string inHelpfulMessage)
        {
            objError oError = new objError();
            oError.Function = inFunction;
            oError.ExceptionMessage = ex.Message;
            oError.ExceptionSource = ex.Source;
            oError.ExceptionStackTrace = ex.StackTrace;
            oError.GetScreenShot();
            // Always shown as non-critical, with the user marked as notified.
            DisplayError(oError, inHelpfulMessage, false, true);
        }
 

        private void AutoSendReport()
        {
            if (gblSystem.InternetConnectionStatus)
            {
                string Report = "";


                // Null fields join as empty text, and the line breaks are HTML tags for the mailed
                // body.
                Report = "Error Report from " + objCompany.Email  +
                    "<BR><BR>Function: " + _oError.Function +
                    "<BR><BR>Exception Message: " + _oError.ExceptionMessage +
                    "<BR><BR>Exception Inner: " + _oError.ExceptionInnerException +
                    "<BR><BR>Exception StackTrace: " + _oError.ExceptionStackTrace +
                    "<BR><BR>Exception Source: " + _oError.ExceptionSource +
                    "<BR><BR>User Notified: " + _oError.UserNotified;
                General_Functions gF = new General_Functions();
                gF.MailErrorReport(_oError.Screenshot, "error-reports@mail.example", "Error Report from " + objCompany.Email, Report);
            }
        }


    }
}
