/*
 * The main window, hosting every screen as an MDI child. The constructor builds the controls,
 * stores itself in gblSystem.frmPrimaryScreen, loads the signed-in user, fills the menu and then
 * starts network monitoring. Load_Menu adds each entry through Add_Menu, which groups entries
 * under top-level menus by their text and ties each one to a factory delegate. Clicking an entry
 * runs its factory and shows the returned form inside this window. Report entries go through
 * Open_Report, which sets the CompanyID parameter before wrapping the report in a ReportViewer,
 * while Back_Up does its work inline and returns null so no form is shown.
 */
namespace Cyrofen
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Cyrofen.Backend.General;
    using Cyrofen.Backend.Objects;
    using Cyrofen.Backend.Threading;
    using Cyrofen.Bank.Payments;
    using Cyrofen.Bank.Register;
    using Cyrofen.Customers;
    using Cyrofen.Customers.Credits;
    using Cyrofen.Customers.Jobs.Estimates;
    using Cyrofen.Customers.Jobs.Invoices;
    using Cyrofen.Jobs;
    using Cyrofen.SalesTax;
    using Cyrofen.Vendors.Credits;
    using Cyrofen.Helpers.Help.MessageSystem;

    /// <summary>
    /// The main window: the MDI parent of every screen, with the menu that opens them. ErrorManager
    /// finds it by its title and shows pnlDisplayError on an error.
    /// </summary>
    public class Primary_Screen : Form
    {
        private MenuStrip mnuPrimary;
        private Panel pnlDisplayError;
        private Label lblThreatLevel;
        /// <summary>
        /// Created with the form but idle until the last step of the constructor starts it.
        /// </summary>
        private ThreadingOperations NetworkMonitor = new ThreadingOperations();

        public Primary_Screen()
        {
            this.InitializeComponent();
            gblSystem.frmPrimaryScreen = this;
            // Current_User.Username must already be set; Program only constructs this window after
            // the sign-in dialog returns OK.
            gblSystem.oCurrentUser = new objUser().Load_User(Current_User.Username);
            this.Load_Menu();
            // Monitoring starts last, after the menu and the current user are in place.
            this.NetworkMonitor.MonitorNetworkConnection();
        }

        private void InitializeComponent()
        {
            this.mnuPrimary = new MenuStrip();
            this.pnlDisplayError = new Panel();
            this.lblThreatLevel = new Label();
            this.pnlDisplayError.SuspendLayout();
            this.SuspendLayout();
            this.mnuPrimary.Name = "mnuPrimary";
            this.lblThreatLevel.Name = "lblThreatLevel";
            this.lblThreatLevel.Dock = DockStyle.Fill;
            this.lblThreatLevel.ForeColor = Color.White;
            this.lblThreatLevel.TextAlign = ContentAlignment.MiddleCenter;
            this.pnlDisplayError.Name = "pnlDisplayError";
            this.pnlDisplayError.BackColor = Color.DarkRed;
            this.pnlDisplayError.Dock = DockStyle.Bottom;
            this.pnlDisplayError.Height = 30;
            this.pnlDisplayError.Visible = false;
            this.pnlDisplayError.Controls.Add(this.lblThreatLevel);
            this.ClientSize = new Size(1024, 700);
            this.Controls.Add(this.pnlDisplayError);
            this.Controls.Add(this.mnuPrimary);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.mnuPrimary;
            this.Name = "Primary_Screen";
            this.Text = "Cyrofen Small  Business Software";
            this.WindowState = FormWindowState.Maximized;
            this.pnlDisplayError.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Menu

        /// <summary>
        /// Top-level menus appear in the order of their first use: File, Banking, Customers,
        /// Credits, Estimates, Suppliers, Sales Tax, Invoices, Reports. "Receive Payment" is added
        /// later, but it still lands under Banking, after "Account Register".
        /// </summary>
        private void Load_Menu()
        {
            this.Add_Menu("File", "Back Up", this.Back_Up);
            // A null factory is the signal Add_Menu uses to make the entry close the window.
            this.Add_Menu("File", "Exit", null);
            this.Add_Menu("Banking", "Account Register", () => new Account_Register());
            this.Add_Menu("Customers", "Manage Customers", () => new Manage_Customer());
            this.Add_Menu("Customers", "Create a Job", () => new Jobs_Customer());
            this.Add_Menu("Credits", "Create Credit", () => new Credit("Create", Guid.Empty));
            this.Add_Menu("Credits", "View Credit", () => new Credit("View", Guid.Empty));
            this.Add_Menu("Estimates", "Create Estimate", () => new Estimate("Create", Guid.Empty));
            this.Add_Menu("Estimates", "Edit Estimate", () => new Estimate("Edit", Guid.Empty));
            this.Add_Menu("Suppliers", "Supplier Credits", () => new Manage_Supplier_Credits());
            this.Add_Menu("Sales Tax", "Sales Tax Agencies", () => new Sales_Tax());
            this.Add_Menu("Invoices", "Create Invoice", () => new Invoice("Create", Guid.Empty));
            this.Add_Menu("Invoices", "View Invoice", () => new Invoice("View", Guid.Empty));
            this.Add_Menu("Banking", "Receive Payment", () => new Invoice_Payment("Create", 0));
            this.Add_Menu("Reports", "Paid Invoices by Customer", () => this.Open_Report(new PelsaZa.Reports.Paid_Invoices_By_Customer()));
            this.Add_Menu("Reports", "List Checks", () => this.Open_Report(new PelsaZa.Reports.Bank.List_Checks()));
        }

        /// <summary>
        /// The report window showing the report for the signed-in company.
        /// </summary>
        private Form Open_Report(Telerik.Reporting.Report Company_Report)
        {
            // The report must define a parameter named CompanyID; the indexer looks it up by that
            // name and receives the current company id as a string.
            Company_Report.ReportParameters["CompanyID"].Value = objCompany.Company_Id_Number.ToString();
            return new ReportViewer(Company_Report);
        }

        /// <summary>
        /// Uploads the company database to the backup host; opens no form.
        /// </summary>
        private Form Back_Up()
        {
            try
            {
                // StartBackup runs on the UI thread here, so the success message only appears
                // after it returns without throwing. Any exception goes to ErrorManager instead.
                new BackupCyrofen().StartBackup();
                MessageBox.Show("The company database is backed up.", "Back Up", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                new ErrorManager().DisplayError(ex, "Back_Up() - Primary_Screen.cs", "There was an error backing up the company database.");
            }
            // Returning null tells Add_Menu's handler to stop without showing anything.
            return null;
        }

        /// <summary>
        /// Adds an entry under the named menu. The entry shows the form that Open_Form makes as a
        /// child of this window; an entry with no form closes the program, and one whose Open_Form
        /// gives no form only runs it.
        /// </summary>
        private void Add_Menu(string Menu, string Entry, Func<Form> Open_Form)
        {
            ToolStripMenuItem mnuTop = null;
            // Top items are matched by exact, case-sensitive text, so "Banking" and "banking"
            // would become two menus; the lookup runs on every call.
            foreach (ToolStripMenuItem item in this.mnuPrimary.Items)
            {
                if (item.Text == Menu)
                    mnuTop = item;
            }
            if (mnuTop == null)
            {
                mnuTop = new ToolStripMenuItem(Menu);
                this.mnuPrimary.Items.Add(mnuTop);
            }
            // The anonymous handler captures this call's Open_Form, so each entry keeps its own
            // factory.
            mnuTop.DropDownItems.Add(Entry, null, delegate
            {
                if (Open_Form == null)
                {
                    // This is the form passed to Application.Run, so closing it ends the program.
                    this.Close();
                    return;
                }
                // The factory runs on every click, so clicking the same entry twice opens two
                // separate windows.
                Form frm = Open_Form();
                if (frm == null)
                    return;
                // MdiParent is set before Show so the form opens inside this window rather than as
                // a separate top-level window.
                frm.MdiParent = this;
                frm.Show();
            });
        }

        #endregion
    }
}
