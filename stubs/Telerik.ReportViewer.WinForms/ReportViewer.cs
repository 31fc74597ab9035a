// A stand-in for the Telerik WinForms report viewer, written for this project: a control that shows
// the report rendered as plain text in a read-only text box. Not the vendor's code.
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Telerik.Reporting;
using Telerik.Reporting.Processing;

namespace Telerik.ReportViewer.WinForms
{
    public class ReportViewer : Control
    {
        readonly System.Windows.Forms.TextBox txtReport = new System.Windows.Forms.TextBox();

        public ReportViewer()
        {
            txtReport.Multiline = true;
            txtReport.ReadOnly = true;
            txtReport.WordWrap = false;
            txtReport.ScrollBars = ScrollBars.Both;
            txtReport.Dock = DockStyle.Fill;
            txtReport.Font = new Font(FontFamily.GenericMonospace, 9F);
            Controls.Add(txtReport);
        }

        public IReportDocument Report { get; set; }

        /// <summary>Processes and renders the report now held; a failure is shown in place of the report.</summary>
        public void RefreshReport()
        {
            if (Report == null) { txtReport.Text = ""; return; }
            try
            {
                string mime, ext;
                Encoding enc;
                byte[] bytes = ReportProcessor.Render("TXT", Report, null, out mime, out ext, out enc);
                txtReport.Text = enc.GetString(bytes).Replace("\f", "").Replace("\n", Environment.NewLine);
            }
            catch (Exception ex)
            {
                txtReport.Text = "The report could not be shown: " + ex.Message;
            }
        }
    }
}
