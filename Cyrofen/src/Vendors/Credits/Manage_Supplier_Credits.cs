/*
 * A Windows Forms screen that lists supplier credits with the amount, the amount used and the
 * remaining balance, and lets the user create, view, void or refund one. On Load the grid is
 * filled from the credit-invoice query. A one-second timer then refills it whenever the global
 * last-database-change stamp moves. The starting column widths are stored as percentages so that
 * later grid resizes scale the columns. Cell positions are shared state: filling writes cells 0 to
 * 7 by index, and the handlers read the credit id from cell 0 and the invoice id from cell 7.
 */
namespace Cyrofen.Vendors.Credits
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using Cyrofen.Backend.Database;
    using Cyrofen.Backend.General;
    using Cyrofen.Backend.Objects;
    using Cyrofen.Helpers;
    using Cyrofen.Helpers.CyrofenSystem;

    public class Manage_Supplier_Credits : System.Windows.Forms.Form
    {
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.ComponentModel.IContainer components;
        private General_Functions GF = new General_Functions();
        private objSupplierCredit oSupplierCredit = new objSupplierCredit();
        private objInvoice oInvoice = new objInvoice();
        private objAccountTransaction oAccountTransaction = new objAccountTransaction();
        /// <summary>
        /// Taken when the form is constructed and sent with the close time to usage recording.
        /// </summary>
        private string Usage_Start = System.DateTime.Now.ToString();
        /// <summary>
        /// The change stamp last acted on, so a rebuild happens only when the global stamp differs
        /// from it.
        /// </summary>
        private DateTime DBMonitor = gblSystem.LastDatabaseChange;
        /// <summary>
        /// Maps each column index, as a string, to that column's share of the total width in
        /// percent, also as a string. It is filled once by LoadColumnWidth, and Add throws if an
        /// index is stored twice.
        /// </summary>
        private Dictionary<string, string> dgvColumnWidth = new Dictionary<string, string>();

        private DataGridView dgvCredits;

        public Manage_Supplier_Credits()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Manage_Supplier_Credits_Load(object sender, EventArgs e)
        {
            // The grid is filled before the timer starts, and the widths are captured last. Until
            // then ResizeGrid does nothing, because the dictionary is empty.
            BinddgvCredits();
            MonitorDatabaseChanges();
            LoadColumnWidth(dgvCredits);
        }

        /// <summary>
        /// Clears the grid and rebuilds one row per credit invoice. Any exception ends the rebuild
        /// with no message and keeps the rows added so far.
        /// </summary>
        private void BinddgvCredits()
        {
            try
            {
                DataTable dtSupplierCreditInvoice = oSupplierCredit.GetCreditInvoiceBySupplier();
                objSupplierCreditUse oSupplierCreditUse = new objSupplierCreditUse();
                dgvCredits.Rows.Clear();
                Info_Subsystem info = new Info_Subsystem();

                if (dtSupplierCreditInvoice.Rows.Count > 0)
                {
                    // Drops the empty-grid notice before rows are added, so it does not cover
                    // them.
                    info.Remove_Empty_Datagrid_Info(this);
                    for (int i = 0; i < dtSupplierCreditInvoice.Rows.Count; i++)
                    {
                        Guid gInvoiceID = new Guid(dtSupplierCreditInvoice.Rows[i]["Invoice_Id_Number"].ToString());
                        Guid Supplier_Credit_Id = new Guid(dtSupplierCreditInvoice.Rows[i]["Supplier_Credit_Id_Number"].ToString());
                        // The amount used is summed per credit id, one query for each row.
                        decimal dAmountUsed = oSupplierCreditUse.GetCreditUsesSUMBySupplierCreditID(Supplier_Credit_Id);
                        decimal dAmount = GF.Cdecimal(dtSupplierCreditInvoice.Rows[i]["Amount"]);
                        // For example, a credit of 500.00 with 120.50 used shows a balance of
                        // 379.50.
                        decimal dBalance = dAmount - dAmountUsed;

                        // The grid was just cleared and users cannot add rows, so the new row's
                        // index is always i.
                        dgvCredits.Rows.Add(1);
                        dgvCredits.Rows[i].Cells[0].Value = dtSupplierCreditInvoice.Rows[i]["Supplier_Credit_Id_Number"];
                        dgvCredits.Rows[i].Cells[1].Value = Convert.ToDateTime(dtSupplierCreditInvoice.Rows[i]["Creation_Date"]).ToShortDateString();
                        dgvCredits.Rows[i].Cells[2].Value = dtSupplierCreditInvoice.Rows[i]["Name"];
                        dgvCredits.Rows[i].Cells[3].Value = dtSupplierCreditInvoice.Rows[i]["Invoice_Number"];
                        // The "C" format uses the current culture's currency symbol and decimals.
                        dgvCredits.Rows[i].Cells[4].Value = dAmount.ToString("C");
                        dgvCredits.Rows[i].Cells[5].Value = dAmountUsed.ToString("C");
                        dgvCredits.Rows[i].Cells[6].Value = dBalance.ToString("C");
                        dgvCredits.Rows[i].Cells[7].Value = dtSupplierCreditInvoice.Rows[i]["Invoice_Id_Number"];
                    }
                }
                if (dtSupplierCreditInvoice.Rows.Count == 0)
                {
                    // With no credits, the prompt offers the Supplier_Credit form in place of the
                    // grid.
                    info.Launch_Empty_Datagrid_Info("Please Create a Supplier Credit", dgvCredits, this, typeof(Supplier_Credit), true);
                }
            }
            catch (Exception)
            {
            }
        }

        private void btnVoid_Click(object sender, EventArgs e)
        {
            if (dgvCredits.CurrentRow == null) return;
            // Cell 0 is the hidden column that holds the supplier credit id.
            Guid CreditID = new Guid(dgvCredits.Rows[dgvCredits.CurrentRow.Index].Cells[0].Value.ToString());
            DialogResult PromptForVoid = MessageBox.Show("Are you sure you want to void this invoice?", "Void Invoice?!", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (PromptForVoid == DialogResult.Yes)
            {
                objSupplierCreditUse oSupplierCreditUse = new objSupplierCreditUse();
                DataTable dtSupplierCreditUse = oSupplierCreditUse.GetSupplierCreditUses(CreditID);
                // A single recorded use of the credit is enough to block the void.
                if (dtSupplierCreditUse.Rows.Count > 0)
                {
                    MessageBox.Show("This credit has been used. You cannot void this credit.");
                    return;
                }
                else
                {
                    // Void Supplier Credit
                    oSupplierCredit.VoidSupplierCredit(CreditID);
                    MessageBox.Show("Credit voided successfully!");
                }
            }
            else return;
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            // Guid.Empty is passed because a new credit has no invoice yet.
            Supplier_Credit frmSupplierCredit = new Supplier_Credit("Create", Guid.Empty);
            // Sharing this form's MDI parent opens the new form as a sibling window.
            frmSupplierCredit.MdiParent = MdiParent;
            frmSupplierCredit.Show();
        }

        private void dgvCredits_DoubleClick(object sender, EventArgs e)
        {
            if (dgvCredits.CurrentRow == null) return;
            // Cell 7 is the hidden column that holds the credit's invoice id.
            Guid Invoice_Id = new Guid(dgvCredits.Rows[dgvCredits.CurrentRow.Index].Cells[7].Value.ToString());
            Supplier_Credit frmSupplierCredit = new Supplier_Credit("View", Invoice_Id);
            // Opens it as a seperate form instead of being a control on the
            // Manage Supplier Credits form
            frmSupplierCredit.MdiParent = MdiParent;
            frmSupplierCredit.Show();
        }

        private void btnRefundSupplier_Click(object sender, EventArgs e)
        {
            if (dgvCredits.CurrentRow == null) return;
            Guid Invoice_Id = new Guid(dgvCredits.Rows[dgvCredits.CurrentRow.Index].Cells[7].Value.ToString());
            // The panel is placed inside this form rather than opened as a window of its own.
            Credit_Supplier RefundPanel = new Credit_Supplier(Invoice_Id, true);

            // Aligns the panel to the bottom-right corner. With a form 833 wide and a panel 300
            // wide, x is 533.
            int xLocation = this.Width - RefundPanel.Width;
            int yLocation = this.Height - RefundPanel.Height;
            RefundPanel.Location = new Point(xLocation, yLocation);

            this.Controls.Add(RefundPanel);
            RefundPanel.BringToFront();
            RefundPanel.Visible = true;
        }
        // ---------------------------------------------------------------------------- Monitor Database Changes ///
        //
        // This will monitor the database to see when the database was changed.
        // 
        // ---------------------------------------------------------------------------------------------------- ///
        private void MonitorDatabaseChanges()
        {
            // create a Timer instance
            System.Windows.Forms.Timer RecallSQLtimer = new System.Windows.Forms.Timer();
            // A Windows Forms timer ticks on the UI thread, so the handler can touch the grid
            // directly.
            RecallSQLtimer.Tick += new EventHandler(DatabaseChangeEvent);
            RecallSQLtimer.Interval = 1000;	// 1 second
            RecallSQLtimer.Start();
            // Disposing on close stops the ticks, so nothing refills a grid whose form is gone.
            this.FormClosed += delegate { RecallSQLtimer.Dispose(); };
        } // MonitorDatabaseChanges
        /// <summary>
        /// If it sees that the database has been changed, it will get new data.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        public void DatabaseChangeEvent(Object source, EventArgs e)
        {
            DateTime LastChange = gblSystem.LastDatabaseChange; // Grabs the last recorded database change.
            // The stamp is stored only after the rebuild, so one change leads to exactly one
            // refresh.
            if (DBMonitor != LastChange)
            {
                BinddgvCredits(); // Call function to recollect datagrid
                DBMonitor = LastChange;
            }
        }
        // ---------------------------------------------------------------------------- Load Column Width ///
        //
        // This collects column widths and puts them into a dictionary to be used later.
        // Used with resizing the form currently.
        // 
        // ---------------------------------------------------------------------------------------------------- ///
        private void LoadColumnWidth(DataGridView dataGrid)
        {
            // The total counts the vertical scroll bar width plus 2. A grid 817 wide with a
            // 17-pixel scroll bar gives 836, so the 95-pixel Date column is stored as about 11.36
            // percent.
            int TotalWidth = SystemInformation.VerticalScrollBarWidth + dataGrid.Width + 2;
            for (int i = 0; i < dataGrid.ColumnCount; i++)
            {
                decimal Percent = GF.Cdecimal(dataGrid.Columns[i].Width) / GF.Cdecimal(TotalWidth) * 100;
                dgvColumnWidth.Add(Convert.ToString(i), Convert.ToString(Percent));
            }
        }
        // ---------------------------------------------------------------------------- Resize Grid ///
        //
        // This is called from the form resize event.
        // It adjust the column widths based on the new width of the form.
        // 
        // ---------------------------------------------------------------------------------------------------- ///
        private void ResizeGrid(DataGridView dataGrid)
        {
            // This total must match the one in LoadColumnWidth, or the stored percentages scale
            // wrongly.
            int TotalWidth = SystemInformation.VerticalScrollBarWidth + dataGrid.Width + 2;
            // A zero width, as when minimized, would collapse every column, so resizing is
            // skipped. Nothing is stored yet when the form's scaling resizes the grid before Load.
            if (dataGrid.Width != 0 && dgvColumnWidth.Count != 0)
            {
                for (int i = 0; i < dataGrid.ColumnCount; i++)
                {
                    // The percentage is scaled back to pixels and rounded. With a total of 1019,
                    // 11.36 percent gives about 115.8, which becomes 116. Widths above 32767 would
                    // overflow Int16.
                    dataGrid.Columns[i].Width = Convert.ToInt16(GF.Cdecimal(dgvColumnWidth[Convert.ToString(i)]) / 100 * TotalWidth);
                }
            }
        }
        #region "Resize Form"

        /// <summary>
        /// The grid is docked to the top, so its width follows the form and this event fires on
        /// every form resize.
        /// </summary>
        private void dgvCredits_Resize(object sender, EventArgs e)
        {
            ResizeGrid(dgvCredits);
        }
        #endregion

        #region "Form Closing"

        private void Manage_Supplier_Credits_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Used to record opens to check usage stats
            ReportingDatabase oData = new ReportingDatabase();
            // Records the open time and the close time under this form's name.
            oData.StartRecordUsage(Usage_Start, System.DateTime.Now.ToString(), "Manage_Supplier_Credits");
        }

        #endregion

        /// <summary>
        /// Designer layout. The order of AddRange fixes the cell indexes the code depends on, and
        /// the credit id and invoice id columns are hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.dgvCredits = new System.Windows.Forms.DataGridView();
            this.Customer_Credit_Id_Number = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Supplier = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Invoice_Id_Number = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CreditUse = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CreditBalance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InvoiceID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnVoid = new System.Windows.Forms.Button();
            this.btnCreate = new System.Windows.Forms.Button();
            this.btnRefundSupplier = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCredits)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 301);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(186, 13);
            this.labelControl2.TabIndex = 34;
            this.labelControl2.Text = "Double click credit for more information";
            // 
            // dgvCredits
            // 
            this.dgvCredits.AllowUserToAddRows = false;
            this.dgvCredits.AllowUserToDeleteRows = false;
            this.dgvCredits.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(240)))), ((int)(((byte)(244)))));
            this.dgvCredits.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCredits.BackgroundColor = System.Drawing.Color.White;
            this.dgvCredits.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvCredits.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCredits.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Customer_Credit_Id_Number,
            this.Date,
            this.Supplier,
            this.Invoice_Id_Number,
            this.Amount,
            this.CreditUse,
            this.CreditBalance,
            this.InvoiceID});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(212)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCredits.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvCredits.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgvCredits.Location = new System.Drawing.Point(0, 0);
            this.dgvCredits.Name = "dgvCredits";
            this.dgvCredits.ReadOnly = true;
            this.dgvCredits.RowHeadersWidth = 20;
            this.dgvCredits.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvCredits.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCredits.Size = new System.Drawing.Size(817, 295);
            this.dgvCredits.TabIndex = 42;
            this.dgvCredits.DoubleClick += new System.EventHandler(this.dgvCredits_DoubleClick);
            this.dgvCredits.Resize += new System.EventHandler(this.dgvCredits_Resize);
            // 
            // Customer_Credit_Id_Number
            // 
            this.Customer_Credit_Id_Number.DataPropertyName = "Customer_Credit_Id_Number";
            this.Customer_Credit_Id_Number.HeaderText = "";
            this.Customer_Credit_Id_Number.Name = "Customer_Credit_Id_Number";
            this.Customer_Credit_Id_Number.ReadOnly = true;
            this.Customer_Credit_Id_Number.Visible = false;
            // 
            // Date
            // 
            this.Date.HeaderText = "Date";
            this.Date.Name = "Date";
            this.Date.ReadOnly = true;
            this.Date.Width = 95;
            // 
            // Supplier
            // 
            this.Supplier.HeaderText = "Supplier";
            this.Supplier.Name = "Supplier";
            this.Supplier.ReadOnly = true;
            this.Supplier.Width = 300;
            // 
            // Invoice_Id_Number
            // 
            this.Invoice_Id_Number.HeaderText = "Credit Invoice";
            this.Invoice_Id_Number.Name = "Invoice_Id_Number";
            this.Invoice_Id_Number.ReadOnly = true;
            // 
            // Amount
            // 
            this.Amount.HeaderText = "Credit";
            this.Amount.Name = "Amount";
            this.Amount.ReadOnly = true;
            // 
            // CreditUse
            // 
            this.CreditUse.HeaderText = "Credit Used";
            this.CreditUse.Name = "CreditUse";
            this.CreditUse.ReadOnly = true;
            // 
            // CreditBalance
            // 
            this.CreditBalance.HeaderText = "Balance";
            this.CreditBalance.Name = "CreditBalance";
            this.CreditBalance.ReadOnly = true;
            // 
            // InvoiceID
            // 
            this.InvoiceID.HeaderText = "InvoiceID";
            this.InvoiceID.Name = "InvoiceID";
            this.InvoiceID.ReadOnly = true;
            this.InvoiceID.Visible = false;
            // 
            // btnVoid
            // 
            this.btnVoid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVoid.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnVoid.Location = new System.Drawing.Point(686, 301);
            this.btnVoid.Name = "btnVoid";
            this.btnVoid.Size = new System.Drawing.Size(119, 37);
            this.btnVoid.TabIndex = 43;
            this.btnVoid.Text = "Void Credit";
            this.btnVoid.UseVisualStyleBackColor = true;
            this.btnVoid.Click += new System.EventHandler(this.btnVoid_Click);
            // 
            // btnCreate
            // 
            this.btnCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreate.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCreate.Location = new System.Drawing.Point(543, 301);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(137, 37);
            this.btnCreate.TabIndex = 44;
            this.btnCreate.Text = "Create Credit";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // btnRefundSupplier
            // 
            this.btnRefundSupplier.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefundSupplier.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefundSupplier.Location = new System.Drawing.Point(400, 301);
            this.btnRefundSupplier.Name = "btnRefundSupplier";
            this.btnRefundSupplier.Size = new System.Drawing.Size(137, 37);
            this.btnRefundSupplier.TabIndex = 45;
            this.btnRefundSupplier.Text = "Refund Supplier";
            this.btnRefundSupplier.UseVisualStyleBackColor = true;
            this.btnRefundSupplier.Click += new System.EventHandler(this.btnRefundSupplier_Click);
            // 
            // Manage_Supplier_Credits
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(817, 355);
            this.Controls.Add(this.btnRefundSupplier);
            this.Controls.Add(this.btnCreate);
            this.Controls.Add(this.btnVoid);
            this.Controls.Add(this.dgvCredits);
            this.Controls.Add(this.labelControl2);
            this.Name = "Manage_Supplier_Credits";
            this.Text = "Manage Supplier Credits";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Manage_Supplier_Credits_FormClosed);
            this.Load += new System.EventHandler(this.Manage_Supplier_Credits_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCredits)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// These fields follow the grid's column order, 0 to 7.
        /// </summary>
        private DataGridViewTextBoxColumn Customer_Credit_Id_Number;
        private DataGridViewTextBoxColumn Date;
        private DataGridViewTextBoxColumn Supplier;
        private DataGridViewTextBoxColumn Invoice_Id_Number;
        private DataGridViewTextBoxColumn Amount;
        private DataGridViewTextBoxColumn CreditUse;
        private DataGridViewTextBoxColumn CreditBalance;
        private DataGridViewTextBoxColumn InvoiceID;
        private Button btnVoid;
        private Button btnCreate;
        private Button btnRefundSupplier;
    }
}
