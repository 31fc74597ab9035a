/*
 * Stores the arguments of an insert or usage request in fields, then starts the matching
 * background worker so its DoWork handler runs off the calling thread; each worker runs at most
 * one job at a time.
 */
using System.ComponentModel;

namespace Cyrofen.Backend.Database
{
    class ReportingDatabase
    {
        BackgroundWorker bgwkRecordInsert = new BackgroundWorker();
        BackgroundWorker bgwkRecordUsage = new BackgroundWorker();
        string RecordInsertSQL;
        string RecordUsageStartTime;
        string RecordUsageEndtime;
        string RecordUsageScreen;
        public void StartRecordInsert(string SQL)
        {
            RecordInsertSQL = SQL;
            // Removing the handler before adding it keeps exactly one handler attached, however
            // often this method is called.
            bgwkRecordInsert.DoWork -= new DoWorkEventHandler(this.bgwkRecordInsert_DoWork);
            bgwkRecordInsert.DoWork += new DoWorkEventHandler(this.bgwkRecordInsert_DoWork);
            // If a run is still going, no new run starts, but the field above has already been
            // overwritten.
            if (!bgwkRecordInsert.IsBusy)
            {
                bgwkRecordInsert.RunWorkerAsync();
            }
        }
        public void StartRecordUsage(string StartTime, string EndTime, string Screen)
        {
            RecordUsageScreen = Screen;
            RecordUsageStartTime = StartTime;
            RecordUsageEndtime = EndTime;
            bgwkRecordUsage.DoWork -= new DoWorkEventHandler(this.bgwkRecordUsage_DoWork);
            bgwkRecordUsage.DoWork += new DoWorkEventHandler(this.bgwkRecordUsage_DoWork);
            // As with inserts, a call made while busy only replaces the three stored values.
            if (!bgwkRecordUsage.IsBusy)
            {
                bgwkRecordUsage.RunWorkerAsync();
            }
        }




        private void bgwkRecordUsage_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        private void bgwkRecordInsert_DoWork(object sender, DoWorkEventArgs e)
        {
        }

    }
}
