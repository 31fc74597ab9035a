/*
 * Shows the transactions of one bank account, picked from a drop-down, in a read-only grid with a
 * reconcile icon, the counterparty name and a running balance per row. Load fills the account
 * list, starts a one-second timer that watches a global last-change timestamp, and records each
 * column's width as a percentage of the grid. The grid's Resize handler scales the columns from
 * those percentages. The user's chosen account is kept in AccountId, which both the grid binding
 * and the timer-driven refresh read. Buttons open a transactions report and overlay a
 * new-transaction control, and closing the form records how long it was open.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Collections.Generic;

using Cyrofen.Backend;
using Cyrofen.Backend.Database;
using Cyrofen.Backend.Objects;
using Cyrofen.Backend.General;
using PelsaZa.Reports.Bank;
using Telerik.Reporting;

namespace Cyrofen.Bank.Register
{
    public class Account_Register : System.Windows.Forms.Form
    {
        /// <summary>
        /// Captured when the form is constructed and sent with the closing time when the form
        /// closes.
        /// </summary>
        private string Usage_Start = DateTime.Now.ToString();
        /// <summary>
        /// Stays Guid.Empty until the user commits a choice, and BinddgvAccount does nothing while
        /// it is empty.
        /// </summary>
        private Guid AccountId;
        private General_Functions GF = new General_Functions();
        /// <summary>
        /// Snapshot of the global change timestamp, which DatabaseChangeEvent compares against on
        /// every tick.
        /// </summary>
        private DateTime DBMonitor = gblSystem.LastDatabaseChange;
        /// <summary>
        /// Maps each column index, as a string, to that column's width percentage, also as a
        /// string. It is filled once in LoadColumnWidth, and a second fill would throw on the
        /// duplicate keys.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> dgvColumnWidth = new System.Collections.Generic.Dictionary<string, string>();

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgvAccount;
        private System.Windows.Forms.Panel pnlSelectCustomer;
        private System.Windows.Forms.ComboBox cbxBankAccount;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtAccountBalance;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Bank_Transaction_Id_Number;
        private System.Windows.Forms.DataGridViewTextBoxColumn Bank_Account_Id;
        private System.Windows.Forms.DataGridViewImageColumn Reconcile_Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn Transaction_Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn Company;
        private System.Windows.Forms.DataGridViewTextBoxColumn Memo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Method;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ref_Number;
        private System.Windows.Forms.DataGridViewTextBoxColumn Deposit;
        private System.Windows.Forms.DataGridViewTextBoxColumn Payment;
        private System.Windows.Forms.DataGridViewTextBoxColumn Balance;
        private System.Windows.Forms.DataGridViewTextBoxColumn Referral_Id;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnPrint_Transactions;
        private System.Windows.Forms.Button btnNewTransaction;

        public Account_Register()
        {
            InitializeComponent();
        }

        /// <summary>
        /// LoadColumnWidth runs last, so the stored percentages come from the designer widths at
        /// the Load-time grid width. Until it runs the dictionary is empty, and ResizeGrid leaves
        /// the columns alone.
        /// </summary>
        private void Account_Register_Load(object sender, EventArgs e)
        {
            BindAccount();
            MonitorDatabaseChanges();
            LoadColumnWidth(dgvAccount);
        }

        /// <summary>
        /// Leaves the list with nothing selected (index -1). Any failure is swallowed, and the
        /// combo keeps whatever it held before.
        /// </summary>
        private void BindAccount()
        {
            try
            {
                objAccount GetAccount = new objAccount();
                cbxBankAccount.DataSource = GetAccount.GetAllAccounts();
                cbxBankAccount.DisplayMember = "Account_Name";
                cbxBankAccount.ValueMember = "Account_Id_Number";
                cbxBankAccount.SelectedIndex = -1;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Wired to SelectionChangeCommitted, so it runs only on a user's choice, not when
        /// BindAccount or DatabaseChangeEvent change the selection in code. SelectedValue holds
        /// Account_Id_Number and is parsed as a Guid through its string form.
        /// </summary>
        private void cbxBankAccount_SelectedValueChanged(object sender, EventArgs e)
        {
            AccountId = new Guid(cbxBankAccount.SelectedValue.ToString());
            BinddgvAccount();
        }

        /// <summary>
        /// Rebuilds the grid from scratch in table order. Deposits add to the running total,
        /// payments subtract from it, and voided rows (status 2) show their amount without changing
        /// it. Example: deposit 100, voided payment 30, payment 20 gives balances $100.00, $100.00,
        /// $80.00, and the box shows $80.00. Any exception stops the loop silently, leaving the
        /// rows added so far.
        /// </summary>
        private void BinddgvAccount()
        {
            try
            {
                if (AccountId != Guid.Empty)
                {
                    General_Functions g = new General_Functions();
                    objAccountTransaction getTransactions = new objAccountTransaction();
                    DataTable dt = getTransactions.getAccountTransactions(AccountId);
                    decimal TotalBalance = 0;

                    dgvAccount.Rows.Clear();

                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            decimal Amount = g.Cdecimal(dt.Rows[i]["Amount"]);
                            bool Void = false;

                            // The grid was cleared and AllowUserToAddRows is false, so the new
                            // row's index equals i.
                            dgvAccount.Rows.Add(1);
                            DataGridViewCell cell = dgvAccount.Rows[i].Cells["Reconcile_Status"];

                            // A status outside 0, 1 and 2 leaves the icon cell empty.
                            if (Convert.ToInt16(dt.Rows[i]["Reconcile_Status"]) == 0)
                                dgvAccount.Rows[i].Cells["Reconcile_Status"].Value = Cyrofen.Properties.Resources.BlankImage;

                            if (Convert.ToInt16(dt.Rows[i]["Reconcile_Status"]) == 1)
                            {
                                dgvAccount.Rows[i].Cells["Reconcile_Status"].Value = Cyrofen.Properties.Resources.Reconciled;
                                cell.ToolTipText = "Reconciled Transaction";
                            }

                            if (Convert.ToInt16(dt.Rows[i]["Reconcile_Status"]) == 2)
                            {
                                dgvAccount.Rows[i].Cells["Reconcile_Status"].Value = Cyrofen.Properties.Resources.Void;
                                cell.ToolTipText = "Voided Transaction";
                                Void = true;
                            }

                            dgvAccount.Rows[i].Cells["Date"].Value = Convert.ToDateTime(dt.Rows[i]["CreationDate"]).ToShortDateString();
                            dgvAccount.Rows[i].Cells["Memo"].Value = dt.Rows[i]["Memo"];
                            dgvAccount.Rows[i].Cells["Ref_Number"].Value = dt.Rows[i]["Ref_Number"];
                            // If Referral_Id is not a valid Guid or the lookup throws, that row
                            // shows a blank company instead of ending the whole bind.
                            try
                            {
                                dgvAccount.Rows[i].Cells["Company"].Value = GetCompanyName(new Guid(dt.Rows[i]["Referral_Id"].ToString()), dt.Rows[i]["Referral_Type"].ToString());
                            }
                            catch (Exception)
                            {
                                dgvAccount.Rows[i].Cells["Company"].Value = "";
                            }

                            // Cash deposit to the bank
                            if (dt.Rows[i]["Transaction_Type"].ToString() == "0")
                            {
                                if (Void == false)
                                    TotalBalance = TotalBalance + Amount;

                                dgvAccount.Rows[i].Cells["Balance"].Value = TotalBalance.ToString("C");
                                dgvAccount.Rows[i].Cells["Deposit"].Value = Amount.ToString("C");
                                dgvAccount.Rows[i].Cells["Transaction_Type"].Value = "Deposit";
                            }

                            // Cash payment from the bank
                            if (dt.Rows[i]["Transaction_Type"].ToString() == "1")
                            {
                                if (Void == false)
                                    TotalBalance = TotalBalance - Amount;

                                dgvAccount.Rows[i].Cells["Balance"].Value = TotalBalance.ToString("C");
                                dgvAccount.Rows[i].Cells["Payment"].Value = Amount.ToString("C");
                                dgvAccount.Rows[i].Cells["Transaction_Type"].Value = "Payment";
                            }

                            dgvAccount.Rows[i].Cells["Method"].Value = g.getMethod(Convert.ToInt16(dt.Rows[i]["Method"]));
                            dgvAccount.Rows[i].Cells["Referral_Id"].Value = dt.Rows[i]["Referral_Id"];
                            dgvAccount.Rows[i].Cells["Bank_Transaction_Id_Number"].Value = dt.Rows[i]["Account_Transaction_Id_Number"];
                        }
                    }

                    // Shows zero when the account has no transactions.
                    txtAccountBalance.Text = TotalBalance.ToString("C");
                }
            }
            catch { }
        }

        /// <summary>
        /// Each reference type is tested in its own if, and an unmatched type returns "". Types 5
        /// and 8 load a customer, 3 and 4 read the first invoice row, 7 reads a tax agency, 9 loads
        /// a supplier, and JournalType.AP_Payment asks the AP payment for its supplier name. An
        /// empty table in the 3, 4 or 7 branches throws, which BinddgvAccount catches.
        /// </summary>
        private string GetCompanyName(Guid Reference_Id, string Reference_Type)
        {
            string Result = "";

            objSupplier GetSupplier = new objSupplier();
            if (Convert.ToInt16(Reference_Type) == 5) // AR_Payment
            {
                objCustomer GetCustomer = new objCustomer();
                GetCustomer = GetCustomer.Load_Customer(Reference_Id);
                Result = GetCustomer.Company_Name;
            }

            if (Convert.ToInt16(Reference_Type) == JournalType.AP_Payment) // AP_Payment
            {
                objAPPayment getpayment = new objAPPayment();
                Result = getpayment.getSupplierNamefromAPPaymentID(Reference_Id);
            }

            if (Convert.ToInt16(Reference_Type) == 3 || Convert.ToInt16(Reference_Type) == 4) // AR_Payment on the paid invoice, or Invoice
            {
                objInvoice getinvoice = new objInvoice();
                DataTable dt = getinvoice.getInvoiceInformation(Reference_Id);
                Result = dt.Rows[0]["Company_Name"].ToString();
            }

            if (Convert.ToInt16(Reference_Type) == 7) // SalesTaxPayment
            {
                objSalesTaxAgency getagency = new objSalesTaxAgency();
                DataTable dt = getagency.getAgencyById(Reference_Id);
                Result = dt.Rows[0]["Agency_Name"].ToString();
            }

            if (Convert.ToInt16(Reference_Type) == 8) // Customer_Deposit
            {
                objCustomer GetCustomer = new objCustomer();
                GetCustomer = GetCustomer.Load_Customer(Reference_Id);
                Result = GetCustomer.Company_Name;
            }

            if (Convert.ToInt16(Reference_Type) == 9) // Supplier_Deposit
            {
                objSupplier GetSupplier2 = new objSupplier();
                GetSupplier2 = GetSupplier2.Load_Supplier(Reference_Id);
                Result = GetSupplier2.Name;
            }

            return Result;
        }

        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so the handler can touch controls
        /// directly. It is stopped and disposed when the form closes.
        /// </summary>
        private void MonitorDatabaseChanges()
        {
            System.Windows.Forms.Timer oTimer = new System.Windows.Forms.Timer();
            oTimer.Tick += new EventHandler(DatabaseChangeEvent);
            oTimer.Interval = 1000;
            this.FormClosed += delegate { oTimer.Stop(); oTimer.Dispose(); };
            oTimer.Start();
        }

        /// <summary>
        /// On a new timestamp the account list is rebuilt, which clears the selection, so the
        /// stored AccountId is put back. AccountId itself is unchanged here, so the grid rebinds
        /// the same account even if no list item matches. DBMonitor is advanced only after the
        /// rebind.
        /// </summary>
        public void DatabaseChangeEvent(Object source, System.EventArgs e)
        {
            DateTime LastChange = gblSystem.LastDatabaseChange;

            if (DBMonitor != LastChange)
            {
                BindAccount();
                cbxBankAccount.SelectedValue = AccountId;
                BinddgvAccount();

                DBMonitor = LastChange;
            }
        }

        /// <summary>
        /// Percent = column width / (grid width + scrollbar width + 2) * 100, with hidden columns
        /// included. Example: a grid 826 wide and a 17-pixel scrollbar give 845, so the 85-pixel
        /// Date column stores about 10.06.
        /// </summary>
        private void LoadColumnWidth(DataGridView dataGrid)
        {
            int TotalWidth = SystemInformation.VerticalScrollBarWidth + dataGrid.Width + 2;

            for (int index = 0; index < dataGrid.ColumnCount; index++)
            {
                decimal Percent = GF.Cdecimal(dataGrid.Columns[index].Width) / GF.Cdecimal(TotalWidth) * 100;
                dgvColumnWidth.Add(Convert.ToString(index), Convert.ToString(Percent));
            }
        }

        /// <summary>
        /// Reverses LoadColumnWidth against the current width. Example: 10.06 percent of a new
        /// total of 1045 is about 105.1, which Convert.ToInt16 rounds to 105.
        /// </summary>
        private void ResizeGrid(DataGridView dataGrid)
        {
            int TotalWidth = SystemInformation.VerticalScrollBarWidth + dataGrid.Width + 2;

            // A zero width, such as a minimized form, is skipped so the columns keep their last
            // widths, and so is the autoscaling resize in InitializeComponent, before Load stores them.
            if (dataGrid.Width != 0 && dgvColumnWidth.Count != 0)
            {
                for (int index = 0; index < dataGrid.ColumnCount; index++)
                {
                    dataGrid.Columns[index].Width = Convert.ToInt16((GF.Cdecimal(dgvColumnWidth[index.ToString()]) / 100) * TotalWidth);
                }
            }
        }

        private void dgvAccount_Resize(object sender, EventArgs e)
        {
            ResizeGrid(dgvAccount);
        }

        /// <summary>
        /// The control is added hidden, moved, then shown, so it is not drawn at its default
        /// location first. It is centred horizontally, and its bottom edge sits at the form's outer
        /// height. Example: a form 842 wide and a control 400 wide give X = 221.
        /// </summary>
        private void btnNewTransaction_Click(object sender, EventArgs e)
        {
            Helpers.New_Bank_Trans newTrans = new Helpers.New_Bank_Trans(this);

            newTrans.Visible = false;
            this.Controls.Add(newTrans);
            newTrans.BringToFront();

            int ParentWidth = this.Width;
            int ParentHeight = this.Height;

            int XLoc = (ParentWidth / 2) - (newTrans.Width / 2);
            int YLoc = ParentHeight - newTrans.Height;

            newTrans.Location = new Point(XLoc, YLoc);
            newTrans.Visible = true;
        }

        /// <summary>
        /// The report gets the current company id as a string. The viewer joins the same MDI parent
        /// as this form, or opens top-level if that parent is null.
        /// </summary>
        private void btnPrint_Transactions_Click(object sender, EventArgs e)
        {
            Bank_Transactions rpt = new Bank_Transactions();
            rpt.ReportParameters["CompanyID"].Value = Convert.ToString(objCompany.Company_Id_Number);

            ReportViewer viewer = new ReportViewer(rpt);
            viewer.MdiParent = this.MdiParent;
            viewer.Show();
        }

        /// <summary>
        /// Sends the start and end times as strings, tagged with this form's name.
        /// </summary>
        private void Account_Register_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Report how long form is open
            ReportingDatabase GetReportData = new ReportingDatabase();
            GetReportData.StartRecordUsage(Usage_Start, DateTime.Now.ToString(), "Account_Register");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the Load, FormClosed, Resize, SelectionChangeCommitted and button handlers.
        /// BinddgvAccount finds cells by these column names, including the hidden id columns. The
        /// grid's Resize can fire here, before Load, which is why ResizeGrid checks that the width
        /// dictionary is filled.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle alternatingRowStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle columnHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dateStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle depositStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle paymentStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle balanceStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvAccount = new System.Windows.Forms.DataGridView();
            this.Bank_Transaction_Id_Number = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Bank_Account_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Reconcile_Status = new System.Windows.Forms.DataGridViewImageColumn();
            this.Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Transaction_Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Company = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Method = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ref_Number = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Deposit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Payment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Balance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Referral_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlSelectCustomer = new System.Windows.Forms.Panel();
            this.cbxBankAccount = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtAccountBalance = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnPrint_Transactions = new System.Windows.Forms.Button();
            this.btnNewTransaction = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAccount)).BeginInit();
            this.pnlSelectCustomer.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvAccount
            // 
            this.dgvAccount.AllowUserToAddRows = false;
            alternatingRowStyle.BackColor = System.Drawing.Color.FromArgb(235, 240, 244);
            this.dgvAccount.AlternatingRowsDefaultCellStyle = alternatingRowStyle;
            this.dgvAccount.BackgroundColor = System.Drawing.Color.White;
            this.dgvAccount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            columnHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            columnHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            columnHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAccount.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.dgvAccount.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAccount.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Bank_Transaction_Id_Number,
            this.Bank_Account_Id,
            this.Reconcile_Status,
            this.Date,
            this.Transaction_Type,
            this.Company,
            this.Memo,
            this.Method,
            this.Ref_Number,
            this.Deposit,
            this.Payment,
            this.Balance,
            this.Referral_Id});
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(253, 253, 212);
            defaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAccount.DefaultCellStyle = defaultCellStyle;
            this.dgvAccount.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgvAccount.Location = new System.Drawing.Point(0, 70);
            this.dgvAccount.Name = "dgvAccount";
            this.dgvAccount.ReadOnly = true;
            rowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            rowHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAccount.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.dgvAccount.RowHeadersVisible = false;
            this.dgvAccount.RowHeadersWidth = 20;
            this.dgvAccount.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvAccount.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAccount.Size = new System.Drawing.Size(826, 410);
            this.dgvAccount.TabIndex = 0;
            this.dgvAccount.Resize += new System.EventHandler(this.dgvAccount_Resize);
            // 
            // Bank_Transaction_Id_Number
            // 
            this.Bank_Transaction_Id_Number.HeaderText = "Bank_Transaction_Id_Number";
            this.Bank_Transaction_Id_Number.Name = "Bank_Transaction_Id_Number";
            this.Bank_Transaction_Id_Number.ReadOnly = true;
            this.Bank_Transaction_Id_Number.Visible = false;
            // 
            // Bank_Account_Id
            // 
            this.Bank_Account_Id.HeaderText = "Bank_Account_Id";
            this.Bank_Account_Id.Name = "Bank_Account_Id";
            this.Bank_Account_Id.ReadOnly = true;
            this.Bank_Account_Id.Visible = false;
            // 
            // Reconcile_Status
            // 
            this.Reconcile_Status.HeaderText = "";
            this.Reconcile_Status.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.Reconcile_Status.Name = "Reconcile_Status";
            this.Reconcile_Status.ReadOnly = true;
            this.Reconcile_Status.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Reconcile_Status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Reconcile_Status.Width = 25;
            // 
            // Date
            // 
            dateStyle.Format = "d";
            dateStyle.NullValue = null;
            this.Date.DefaultCellStyle = dateStyle;
            this.Date.HeaderText = "Date";
            this.Date.Name = "Date";
            this.Date.ReadOnly = true;
            this.Date.Width = 85;
            // 
            // Transaction_Type
            // 
            this.Transaction_Type.HeaderText = "Type";
            this.Transaction_Type.Name = "Transaction_Type";
            this.Transaction_Type.ReadOnly = true;
            this.Transaction_Type.Width = 75;
            // 
            // Company
            // 
            this.Company.HeaderText = "Paid To";
            this.Company.Name = "Company";
            this.Company.ReadOnly = true;
            this.Company.Width = 120;
            // 
            // Memo
            // 
            this.Memo.HeaderText = "Memo";
            this.Memo.Name = "Memo";
            this.Memo.ReadOnly = true;
            // 
            // Method
            // 
            this.Method.HeaderText = "Method";
            this.Method.Name = "Method";
            this.Method.ReadOnly = true;
            this.Method.Width = 75;
            // 
            // Ref_Number
            // 
            this.Ref_Number.HeaderText = "Reference";
            this.Ref_Number.Name = "Ref_Number";
            this.Ref_Number.ReadOnly = true;
            this.Ref_Number.Width = 85;
            // 
            // Deposit
            // 
            depositStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Deposit.DefaultCellStyle = depositStyle;
            this.Deposit.HeaderText = "Deposit";
            this.Deposit.Name = "Deposit";
            this.Deposit.ReadOnly = true;
            this.Deposit.Width = 85;
            // 
            // Payment
            // 
            paymentStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Payment.DefaultCellStyle = paymentStyle;
            this.Payment.HeaderText = "Payment";
            this.Payment.Name = "Payment";
            this.Payment.ReadOnly = true;
            this.Payment.Width = 85;
            // 
            // Balance
            // 
            balanceStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Balance.DefaultCellStyle = balanceStyle;
            this.Balance.HeaderText = "Balance";
            this.Balance.Name = "Balance";
            this.Balance.ReadOnly = true;
            this.Balance.Width = 85;
            // 
            // Referral_Id
            // 
            this.Referral_Id.HeaderText = "Column1";
            this.Referral_Id.Name = "Referral_Id";
            this.Referral_Id.ReadOnly = true;
            this.Referral_Id.Visible = false;
            // 
            // pnlSelectCustomer
            // 
            this.pnlSelectCustomer.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.pnlSelectCustomer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSelectCustomer.Controls.Add(this.cbxBankAccount);
            this.pnlSelectCustomer.Controls.Add(this.label8);
            this.pnlSelectCustomer.Location = new System.Drawing.Point(3, 36);
            this.pnlSelectCustomer.Name = "pnlSelectCustomer";
            this.pnlSelectCustomer.Size = new System.Drawing.Size(418, 28);
            this.pnlSelectCustomer.TabIndex = 71;
            // 
            // cbxBankAccount
            // 
            this.cbxBankAccount.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbxBankAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxBankAccount.FormattingEnabled = true;
            this.cbxBankAccount.Location = new System.Drawing.Point(140, 3);
            this.cbxBankAccount.Name = "cbxBankAccount";
            this.cbxBankAccount.Size = new System.Drawing.Size(273, 21);
            this.cbxBankAccount.TabIndex = 71;
            this.cbxBankAccount.SelectionChangeCommitted += new System.EventHandler(this.cbxBankAccount_SelectedValueChanged);
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(36, 6);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(98, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "Select Account:";
            // 
            // txtAccountBalance
            // 
            this.txtAccountBalance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAccountBalance.Location = new System.Drawing.Point(700, 486);
            this.txtAccountBalance.Name = "txtAccountBalance";
            this.txtAccountBalance.ReadOnly = true;
            this.txtAccountBalance.Size = new System.Drawing.Size(126, 20);
            this.txtAccountBalance.TabIndex = 72;
            this.txtAccountBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(586, 489);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(108, 13);
            this.label1.TabIndex = 73;
            this.label1.Text = "Account Balance:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnlSelectCustomer);
            this.panel1.Controls.Add(this.dgvAccount);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(826, 480);
            this.panel1.TabIndex = 76;
            // 
            // btnPrint_Transactions
            // 
            this.btnPrint_Transactions.Location = new System.Drawing.Point(12, 486);
            this.btnPrint_Transactions.Name = "btnPrint_Transactions";
            this.btnPrint_Transactions.Size = new System.Drawing.Size(126, 23);
            this.btnPrint_Transactions.TabIndex = 77;
            this.btnPrint_Transactions.Text = "Print Transactions";
            this.btnPrint_Transactions.UseVisualStyleBackColor = true;
            this.btnPrint_Transactions.Click += new System.EventHandler(this.btnPrint_Transactions_Click);
            // 
            // btnNewTransaction
            // 
            this.btnNewTransaction.Location = new System.Drawing.Point(144, 486);
            this.btnNewTransaction.Name = "btnNewTransaction";
            this.btnNewTransaction.Size = new System.Drawing.Size(127, 23);
            this.btnNewTransaction.TabIndex = 78;
            this.btnNewTransaction.Text = "New Transaction";
            this.btnNewTransaction.UseVisualStyleBackColor = true;
            this.btnNewTransaction.Click += new System.EventHandler(this.btnNewTransaction_Click);
            // 
            // Account_Register
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(826, 630);
            this.Controls.Add(this.btnNewTransaction);
            this.Controls.Add(this.btnPrint_Transactions);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.txtAccountBalance);
            this.Controls.Add(this.label1);
            this.Name = "Account_Register";
            this.Text = "Account Register";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Account_Register_FormClosed);
            this.Load += new System.EventHandler(this.Account_Register_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAccount)).EndInit();
            this.pnlSelectCustomer.ResumeLayout(false);
            this.pnlSelectCustomer.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
