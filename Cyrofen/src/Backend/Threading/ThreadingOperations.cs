/*
 * Runs slow work on BackgroundWorker threads, off the calling thread: emailing or faxing a Telerik
 * report, and checking internet reachability again and again. EmailReport and FaxReport store
 * their arguments in instance fields and then start a worker. The worker's DoWork handler reads
 * those fields on a background thread, and its completion handler shows a success or error dialog.
 * The network monitor restarts itself from its completion handler, updating
 * gblSystem.InternetConnectionStatus about every six seconds.
 */
using System;
using Telerik.Reporting;
using Cyrofen.Backend.Objects;
using Cyrofen.Backend.Database;
using System.Windows.Forms;
using Cyrofen.Backend.General;
using Cyrofen.Backend.FaxService;
using System.Net.NetworkInformation;
using System.Threading;

namespace Cyrofen.Backend.Threading
{
    class ThreadingOperations
    {
        private bool ForceSyncronization = false;
        #region EMAIL
        /// <summary>
        /// Shared by the email and fax paths: each entry point overwrites it before starting its
        /// worker, and DoWork reads it later on the worker thread.
        /// </summary>
        Telerik.Reporting.Report rptReport;
        string strTo;
        string strSubject;
        string strBody;
        string strFaxNumber;

        /// <summary>
        /// The fields are set first because bwAsync_DoWork gets its inputs only from them. Each
        /// handler is removed before it is added, so repeated calls leave exactly one subscription
        /// each and a send runs once per call. RunWorkerAsync throws InvalidOperationException if
        /// the previous email is still running.
        /// </summary>
        public void EmailReport(Telerik.Reporting.Report report, string to, string subject, string body)
        {
            rptReport = report;
            strTo = to;
            strSubject = subject;
            strBody = body;
            EmailBGWorker.WorkerReportsProgress = true;
            EmailBGWorker.WorkerSupportsCancellation = true;
            EmailBGWorker.ProgressChanged -= new System.ComponentModel.ProgressChangedEventHandler(bwAsync_ProgressChanged);
            EmailBGWorker.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(bwAsync_RunWorkerCompleted);
            EmailBGWorker.DoWork -= new System.ComponentModel.DoWorkEventHandler(bwAsync_DoWork);
            EmailBGWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(bwAsync_ProgressChanged);
            EmailBGWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bwAsync_RunWorkerCompleted);
            EmailBGWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(bwAsync_DoWork);
            EmailBGWorker.RunWorkerAsync();
        }

        public System.ComponentModel.BackgroundWorker EmailBGWorker = new System.ComponentModel.BackgroundWorker();
        /// <summary>
        /// Runs on a background thread. An exception from MailReport is not caught here; it reaches
        /// bwAsync_RunWorkerCompleted as e.Error.
        /// </summary>
        private void bwAsync_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            General_Functions gf = new General_Functions();

            gf.MailReport(rptReport, strTo, strSubject, strBody);
        }

        private void bwAsync_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Raised once DoWork ends. e.Error is null only when MailReport returned without throwing,
        /// so the success message means no exception occurred.
        /// </summary>
        private void bwAsync_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                System.Windows.Forms.MessageBox.Show("Email sent successfully.");
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("There was an error sending the email.");
            }
        }
        #endregion

        #region FAX
        public System.ComponentModel.BackgroundWorker FaxBGWorker = new System.ComponentModel.BackgroundWorker();
        /// <summary>
        /// Follows the same steps as EmailReport: set the fields, remove and re-add each handler so
        /// it is attached once, then start. Fax has its own worker, so an email and a fax can run
        /// at the same time, and both read rptReport.
        /// </summary>
        public void FaxReport(Telerik.Reporting.Report report, string FaxNumber)
        {
            strFaxNumber = FaxNumber;
            rptReport = report;
            FaxBGWorker.WorkerReportsProgress = true;
            FaxBGWorker.WorkerSupportsCancellation = true;
            FaxBGWorker.ProgressChanged -= new System.ComponentModel.ProgressChangedEventHandler(bwFax_ProgressChanged);
            FaxBGWorker.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(bwFax_RunWorkerCompleted);
            FaxBGWorker.DoWork -= new System.ComponentModel.DoWorkEventHandler(bwFax_DoWork);
            FaxBGWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(bwFax_ProgressChanged);
            FaxBGWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bwFax_RunWorkerCompleted);
            FaxBGWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(bwFax_DoWork);
            FaxBGWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Any exception from EmailFax surfaces as e.Error in bwFax_RunWorkerCompleted.
        /// </summary>
        private void bwFax_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            FaxService.FaxService fs = new FaxService.FaxService();

            fs.EmailFax(rptReport, strFaxNumber);
        }

        private void bwFax_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
        }

        private void bwFax_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                System.Windows.Forms.MessageBox.Show("Fax sent successfully.");
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("There was an error sending the fax.");
            }
        }
        #endregion

        #region DATABASE SYNCHRONIZATION
        /// <summary>
        /// Copied from gblSystem.LastDatabaseChange once, when this instance is constructed; later
        /// changes to the global are not seen here.
        /// </summary>
        DateTime LastChange = gblSystem.LastDatabaseChange;
        public System.ComponentModel.BackgroundWorker DatabaseSyncBGWorker = new System.ComponentModel.BackgroundWorker();
        #endregion

        #region MONITOR NETWORK CONNECTION
        public System.ComponentModel.BackgroundWorker MonitorNetworkConnWorker = new System.ComponentModel.BackgroundWorker();
        /// <summary>
        /// Attaches the three handlers and starts the worker unless it is already running. After
        /// that, bwMonitorNetworkConnWorker_RunWorkerCompleted restarts it after every pass, so the
        /// check keeps repeating.
        /// </summary>
        public void MonitorNetworkConnection()
        {
            MonitorNetworkConnWorker.WorkerReportsProgress = true;
            MonitorNetworkConnWorker.WorkerSupportsCancellation = true;
            MonitorNetworkConnWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(bwMonitorNetworkConnWorker_ProgressChanged);
            MonitorNetworkConnWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bwMonitorNetworkConnWorker_RunWorkerCompleted);
            MonitorNetworkConnWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(bwMonitorNetworkConnWorker_DoWork);
            if (!MonitorNetworkConnWorker.IsBusy)
            {
                MonitorNetworkConnWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Each pass first waits 6000 ms, which sets the interval between checks. Any reply other
        /// than Success, such as TimedOut, sets the global status to false. So does any exception
        /// from Send, such as a failed name lookup.
        /// </summary>
        private void bwMonitorNetworkConnWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.Threading.Thread.Sleep(6000);
            Ping tmpPingSender = new Ping();
            try
            {
                PingReply reply = tmpPingSender.Send("www.google.com");

                if (reply.Status == IPStatus.Success)
                {
                    gblSystem.InternetConnectionStatus = true;
                }
                else
                {
                    gblSystem.InternetConnectionStatus = false;
                }
            }
            catch (Exception)
            {
                gblSystem.InternetConnectionStatus = false;
            }
        }

        private void bwMonitorNetworkConnWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Restarting here closes the loop. The IsBusy check avoids calling RunWorkerAsync on a
        /// worker that is already running, which would throw.
        /// </summary>
        private void bwMonitorNetworkConnWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (!MonitorNetworkConnWorker.IsBusy)
            {
                MonitorNetworkConnWorker.RunWorkerAsync();
            }
        }
        #endregion
    }
}
