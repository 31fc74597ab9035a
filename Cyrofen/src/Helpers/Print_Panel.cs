/*
 * Keeps the report option, parameter name, parameter value and report factory that a subclass
 * passes in. The second constructor adds a company report and shows the check box that selects it.
 * View hands the option and the parameter to ReportViewer. E-mail and fax build a fresh report
 * through Selected_Report and pass it to ThreadingOperations. The Company Copy tick decides which
 * option or factory View, e-mail and fax use.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Report = Telerik.Reporting.Report;
using Cyrofen.Backend.Objects;
using Cyrofen.Backend.Threading;
using Cyrofen.Helpers.Help.MessageSystem;

namespace Cyrofen.Helpers
{
    /// <summary>
    /// The panel a screen opens to deliver its record's report: shows it in the ReportViewer,
    /// e-mails it to an address, faxes it to a number (mail to the fax service), and closes.
    /// Print_Invoice, Print_Estimate and the rest give it the report and the record.
    /// </summary>
    public class Print_Panel : UserControl
    {
        /// <summary>
        /// Used in the title, the messages and the mail subject, and lower-cased inside sentences.
        /// </summary>
        private String Document;
        private Int32 Report_Option;
        /// <summary>
        /// The record id as text. It goes to ReportViewer and is also set on the report's
        /// parameter.
        /// </summary>
        private String Report_Param;
        private String Param_Name;
        /// <summary>
        /// A factory rather than an instance, so each send gets a new report.
        /// </summary>
        private Func<Report> Make_Report;
        // The company's own copy, for the estimate: shown when Company Copy is ticked.
        private Int32 Company_Report_Option;
        /// <summary>
        /// Null when the first constructor is used. The check box then stays hidden and unchecked,
        /// so Selected_Report never calls it.
        /// </summary>
        private Func<Report> Make_Company_Report;

        private Label lblTitle;
        private Button btnView;
        private CheckBox chkCompanyCopy;
        private Label lblEmail;
        private TextBox txtEmail;
        private Button btnEmail;
        private Label lblFax;
        private TextBox txtFax;
        private Button btnFax;
        private Button btnClose;

        /// <summary>
        /// inReport_Option is the ReportViewer option for the report; Make_Report makes the same
        /// report, whose parameter inParam_Name is set to inReport_Param before it is sent.
        /// </summary>
        protected Print_Panel(String inDocument, Int32 inReport_Option, String inParam_Name, String inReport_Param, Func<Report> inMake_Report)
        {
            InitializeComponent();
            Document = inDocument;
            Report_Option = inReport_Option;
            Param_Name = inParam_Name;
            Report_Param = inReport_Param;
            Make_Report = inMake_Report;
            // For example, "Deliver Invoice".
            lblTitle.Text = "Deliver " + Document;
        }

        protected Print_Panel(String inDocument, Int32 inReport_Option, String inParam_Name, String inReport_Param, Func<Report> inMake_Report, Int32 inCompany_Report_Option, Func<Report> inMake_Company_Report)
            : this(inDocument, inReport_Option, inParam_Name, inReport_Param, inMake_Report)
        {
            Company_Report_Option = inCompany_Report_Option;
            Make_Company_Report = inMake_Company_Report;
            // Only this constructor shows the box, so it can be ticked only on panels that have a
            // company report.
            chkCompanyCopy.Visible = true;
        }

        #region Deliver

        /// <summary>The report chosen, for this record.</summary>
        private Report Selected_Report()
        {
            Report l_Report = chkCompanyCopy.Checked ? Make_Company_Report() : Make_Report();
            // The parameter is looked up by the name the subclass gave.
            l_Report.ReportParameters[Param_Name].Value = Report_Param;
            return l_Report;
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                // The viewer receives the option number and the id, not a report object.
                ReportViewer Viewer = new ReportViewer(chkCompanyCopy.Checked ? Company_Report_Option : Report_Option, Report_Param);
                // With no parent form the viewer opens as a top-level form; otherwise it becomes a
                // child of the same MDI parent.
                Viewer.MdiParent = this.ParentForm == null ? null : this.ParentForm.MdiParent;
                Viewer.Show();
            }
            catch (Exception ex)
            {
                new ErrorManager().DisplayError(ex, "btnView_Click() - Print_Panel.cs", "There was an error showing the " + Document.ToLower() + ".");
            }
        }

        private void btnEmail_Click(object sender, EventArgs e)
        {
            // An address of only spaces counts as empty, and the trimmed address is the one sent.
            if (txtEmail.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the e-mail address to send the " + Document.ToLower() + " to.");
                return;
            }
            try
            {
                // The mail is sent on a background worker, which says when it is done.
                ThreadingOperations Mailer = new ThreadingOperations();
                // For the credit panel the body reads "Please find your credit memo from" followed
                // by the company name.
                Mailer.EmailReport(Selected_Report(), txtEmail.Text.Trim(), Document + " from " + objCompany.Company_Name,
                    "Please find your " + Document.ToLower() + " from " + objCompany.Company_Name + " attached.");
            }
            catch (Exception ex)
            {
                new ErrorManager().DisplayError(ex, "btnEmail_Click() - Print_Panel.cs", "There was an error e-mailing the " + Document.ToLower() + ".");
            }
        }

        private void btnFax_Click(object sender, EventArgs e)
        {
            if (txtFax.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the fax number to send the " + Document.ToLower() + " to.");
                return;
            }
            try
            {
                // The fax goes as mail to the fax service, on a background worker.
                ThreadingOperations Faxer = new ThreadingOperations();
                Faxer.FaxReport(Selected_Report(), txtFax.Text);
            }
            catch (Exception ex)
            {
                new ErrorManager().DisplayError(ex, "btnFax_Click() - Print_Panel.cs", "There was an error faxing the " + Document.ToLower() + ".");
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Detaches the panel from its container, if any, then disposes it, so a new panel is
            // needed to deliver again.
            if (this.Parent != null)
                this.Parent.Controls.Remove(this);
            this.Dispose();
        }

        #endregion

        #region Layout

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.btnView = new Button();
            this.chkCompanyCopy = new CheckBox();
            this.lblEmail = new Label();
            this.txtEmail = new TextBox();
            this.btnEmail = new Button();
            this.lblFax = new Label();
            this.txtFax = new TextBox();
            this.btnFax = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Font = new Font(this.Font, FontStyle.Bold);
            this.lblTitle.SetBounds(10, 10, 280, 20);
            this.btnView.Name = "btnView";
            this.btnView.Text = "View / Print";
            this.btnView.SetBounds(10, 36, 120, 25);
            this.btnView.Click += new EventHandler(this.btnView_Click);
            this.chkCompanyCopy.Name = "chkCompanyCopy";
            this.chkCompanyCopy.Text = "Company Copy";
            this.chkCompanyCopy.SetBounds(145, 38, 145, 20);
            this.chkCompanyCopy.Visible = false;
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Text = "E-mail to:";
            this.lblEmail.SetBounds(10, 78, 65, 20);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.SetBounds(75, 75, 145, 20);
            this.btnEmail.Name = "btnEmail";
            this.btnEmail.Text = "Send";
            this.btnEmail.SetBounds(225, 73, 65, 25);
            this.btnEmail.Click += new EventHandler(this.btnEmail_Click);
            this.lblFax.Name = "lblFax";
            this.lblFax.Text = "Fax to:";
            this.lblFax.SetBounds(10, 113, 65, 20);
            this.txtFax.Name = "txtFax";
            this.txtFax.SetBounds(75, 110, 145, 20);
            this.btnFax.Name = "btnFax";
            this.btnFax.Text = "Send";
            this.btnFax.SetBounds(225, 108, 65, 25);
            this.btnFax.Click += new EventHandler(this.btnFax_Click);
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "Close";
            this.btnClose.SetBounds(225, 150, 65, 25);
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.Controls.AddRange(new Control[] { this.lblTitle, this.btnView, this.chkCompanyCopy, this.lblEmail, this.txtEmail,
                this.btnEmail, this.lblFax, this.txtFax, this.btnFax, this.btnClose });
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Name = "Print_Panel";
            this.Size = new Size(300, 185);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
