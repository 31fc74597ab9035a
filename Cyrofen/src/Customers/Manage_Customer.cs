/*
 * Shows every customer in a read-only grid, opens the create form from a button and the edit form
 * on a double click, and reloads the grid when the global database change time moves. On Load, the
 * grid is filled, a one second UI timer is started, and each column's width is recorded as a share
 * of the grid width. Later resizes scale the columns from those shares. On close, the timer is
 * stopped and the open and close times are recorded under the form's name.
 */
namespace Cyrofen.Customers
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;
    using Cyrofen.Backend.Database;
    using Cyrofen.Backend.General;
    using Cyrofen.Backend.Objects;
    using Cyrofen.Helpers.CyrofenSystem;

    public class Manage_Customer : Form
    {
        private DataGridViewTextBoxColumn Address;
        private Button btnCreate;
        private DataGridViewTextBoxColumn Balance;
        private IContainer components;
        /// <summary>
        /// Captured at construction and recorded with the close time when the form closes.
        /// </summary>
        private string Usage_Start = System.DateTime.Now.ToString();

        private DataGridViewTextBoxColumn Company_Name;
        /// <summary>
        /// Seeded at construction, so a timer tick reloads only when data changed after the form
        /// was created.
        /// </summary>
        private DateTime DBMonitor = gblSystem.LastDatabaseChange;
        private DataGridView dgvCustomers;
        /// <summary>
        /// Keys are column indexes as strings and values are percentages as strings. It stays empty
        /// until Load, and ResizeGrid uses that emptiness to tell whether widths have been
        /// captured.
        /// </summary>
        private Dictionary<string, string> dgvColumnWidth = new Dictionary<string, string>();
        /// <summary>
        /// Replaced on every bind, so it always holds the most recent load and not an accumulated
        /// list.
        /// </summary>
        private DataTable dtCustomers;
        private General_Functions GF = new General_Functions();



        private DataGridViewTextBoxColumn Customer_Id_Number;
        private Label label1;
        /// <summary>
        /// One instance serves both the full customer load and the balance lookup for each row.
        /// </summary>
        private objCustomer oCustomer = new objCustomer();
        private DataGridViewTextBoxColumn Office_Fax;
        private DataGridViewTextBoxColumn Office_Phone;

        public Manage_Customer()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the grid by hand from a fresh load rather than binding a DataSource. Any
        /// exception, such as a failed query or an ID that is not a Guid, is swallowed. The grid
        /// then keeps the rows added before the failure, and no placeholder is shown.
        /// </summary>
        private void BinddgvCustomers()
        {
            try
            {
                this.dgvCustomers.Rows.Clear();
                this.dtCustomers = this.oCustomer.Load_All_Customers();
                objState _state = new objState();
                this.dgvCustomers.Rows.Clear();
                Info_Subsystem info = new Info_Subsystem();
                // Any earlier placeholder is removed first, so a reload after the first customer
                // is created shows the grid again.
                if (this.dtCustomers.Rows.Count > 0)
                {
                    info.Remove_Empty_Datagrid_Info(this);
                    for (int i = 0; i < this.dtCustomers.Rows.Count; i++)
                    {
                        // Adds exactly one row, so grid row i matches table row i after the clear
                        // above.
                        this.dgvCustomers.Rows.Add(1);
                        this.dgvCustomers.Rows[i].Cells["Customer_Id_Number"].Value =
                            this.dtCustomers.Rows[i]["Customer_Id_Number"];
                        this.dgvCustomers.Rows[i].Cells["Company_Name"].Value =
                            this.dtCustomers.Rows[i]["Company_Name"];
                        // A blank city shows the address alone. Otherwise it reads "Address City,
                        // State Zip".
                        if (this.dtCustomers.Rows[i]["City"].ToString().Trim() == "")
                        {
                            this.dgvCustomers.Rows[i].Cells["Address"].Value = this.dtCustomers.Rows[i]["Address"];
                        }
                        else
                        {
                            this.dgvCustomers.Rows[i].Cells["Address"].Value = string.Concat(this.dtCustomers.Rows[i]["Address"], " ", this.dtCustomers.Rows[i]["City"], ", ", this.dtCustomers.Rows[i]["State"], " ", this.dtCustomers.Rows[i]["Zip"]);
                        }
                        this.dgvCustomers.Rows[i].Cells["Office_Phone"].Value =
                            this.dtCustomers.Rows[i]["Office_Phone"];
                        this.dgvCustomers.Rows[i].Cells["Office_Fax"].Value = this.dtCustomers.Rows[i]["Office_Fax"];
                        // Queries each customer's balance separately and formats it as currency
                        // for the current culture.
                        this.dgvCustomers.Rows[i].Cells["Balance"].Value =
                            this.oCustomer.GetCustomerBalance(
                                new Guid(this.dtCustomers.Rows[i]["Customer_Id_Number"].ToString())).ToString("C");
                    }
                }
                // With no customers, a placeholder offering Create_Customer replaces the grid. It
                // is removed above once rows exist.
                if (this.dtCustomers.Rows.Count == 0)
                {
                    info.Launch_Empty_Datagrid_Info("Please Create a Customer", this.dgvCustomers, this,
                                                   typeof(Create_Customer), false);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The new form becomes a sibling MDI child under the same parent. A customer saved there
        /// appears here only through the timer poll, not through anything this handler does.
        /// </summary>
        private void btnCreate_Click(object sender, EventArgs e)
        {
            Create_Customer _Create_Customer = new Create_Customer();
            _Create_Customer.MdiParent = this.MdiParent;
            _Create_Customer.Show();
        }

        /// <summary>
        /// Public with an EventHandler signature so it can serve as the timer's Tick handler.
        /// DBMonitor is updated after the rebind whatever its outcome, so one change time triggers
        /// at most one reload.
        /// </summary>
        public void DatabaseChangeEvent(object source, EventArgs e)
        {
            DateTime _LastDatabaseChange = gblSystem.LastDatabaseChange;
            if (this.DBMonitor != _LastDatabaseChange)
            {
                this.BinddgvCustomers();
                this.DBMonitor = _LastDatabaseChange;
            }
        }

        /// <summary>
        /// With no current row, such as an empty grid, CurrentRow is null. The resulting exception
        /// is caught and nothing opens.
        /// </summary>
        private void dgvCustomers_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The hidden Customer_Id_Number column carries the Guid that identifies the
                // customer.
                Guid Customer_Id_Number =
                    new Guid(
                        this.dgvCustomers.Rows[this.dgvCustomers.CurrentRow.Index].Cells["Customer_Id_Number"].Value.
                            ToString());
                Edit_Customer _Edit_Customer = new Edit_Customer(Customer_Id_Number);
                _Edit_Customer.MdiParent = this.MdiParent;
                _Edit_Customer.Show();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Also fires during layout and scaling before Load. ResizeGrid ignores those calls until
        /// widths are captured.
        /// </summary>
        private void dgvCustomers_Resize(object sender, EventArgs e)
        {
            ResizeGrid(dgvCustomers);
        }

        /// <summary>
        /// Releases designer components. The polling timer is released separately by its FormClosed
        /// handler.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Column index follows the AddRange order, so the hidden ID column is index 0. When users
        /// reorder columns, only DisplayIndex changes, so the width shares keyed by Index still
        /// match the same columns.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            this.dgvCustomers = new DataGridView();
            this.label1 = new Label();
            this.btnCreate = new Button();
            this.Customer_Id_Number = new DataGridViewTextBoxColumn();
            this.Company_Name = new DataGridViewTextBoxColumn();
            this.Address = new DataGridViewTextBoxColumn();
            this.Office_Phone = new DataGridViewTextBoxColumn();
            this.Office_Fax = new DataGridViewTextBoxColumn();
            this.Balance = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)this.dgvCustomers).BeginInit();
            base.SuspendLayout();
            this.dgvCustomers.AllowUserToAddRows = false;
            this.dgvCustomers.AllowUserToDeleteRows = false;
            this.dgvCustomers.AllowUserToOrderColumns = true;
            style.BackColor = System.Drawing.Color.FromArgb(235, 240, 244);
            this.dgvCustomers.AlternatingRowsDefaultCellStyle = style;
            this.dgvCustomers.BackgroundColor = System.Drawing.Color.White;
            this.dgvCustomers.BorderStyle = BorderStyle.None;
            this.dgvCustomers.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCustomers.Columns.AddRange(new DataGridViewColumn[] { this.Customer_Id_Number, this.Company_Name, this.Address, this.Office_Phone, this.Office_Fax, this.Balance });
            style2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style2.BackColor = System.Drawing.SystemColors.Window;
            style2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            style2.ForeColor = System.Drawing.SystemColors.ControlText;
            style2.SelectionBackColor = System.Drawing.Color.FromArgb(253, 253, 212);
            style2.SelectionForeColor = System.Drawing.Color.Black;
            style2.WrapMode = DataGridViewTriState.False;
            this.dgvCustomers.DefaultCellStyle = style2;
            this.dgvCustomers.Dock = DockStyle.Top;
            this.dgvCustomers.Location = new System.Drawing.Point(0, 0);
            this.dgvCustomers.Name = "dgvCustomers";
            this.dgvCustomers.ReadOnly = true;
            this.dgvCustomers.RowHeadersWidth = 20;
            this.dgvCustomers.ScrollBars = ScrollBars.Vertical;
            this.dgvCustomers.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvCustomers.Size = new System.Drawing.Size(814, 295);
            this.dgvCustomers.TabIndex = 17;
            this.dgvCustomers.DoubleClick += new EventHandler(this.dgvCustomers_DoubleClick);
            this.dgvCustomers.Resize += new EventHandler(this.dgvCustomers_Resize);
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 301);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(207, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "Double click customer for more information";
            this.btnCreate.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
            this.btnCreate.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnCreate.Location = new System.Drawing.Point(635, 301);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(167, 37);
            this.btnCreate.TabIndex = 20;
            this.btnCreate.Text = "Create Customer";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new EventHandler(this.btnCreate_Click);
            this.Customer_Id_Number.DataPropertyName = "Customer_Id_Number";
            this.Customer_Id_Number.HeaderText = "";
            this.Customer_Id_Number.Name = "Customer_Id_Number";
            this.Customer_Id_Number.ReadOnly = true;
            this.Customer_Id_Number.Visible = false;
            this.Company_Name.DataPropertyName = "Company_Name";
            this.Company_Name.HeaderText = "Customer";
            this.Company_Name.Name = "Company_Name";
            this.Company_Name.ReadOnly = true;
            this.Company_Name.Width = 145;
            this.Address.DataPropertyName = "Address";
            this.Address.HeaderText = "Address";
            this.Address.Name = "Address";
            this.Address.ReadOnly = true;
            this.Address.Width = 345;
            this.Office_Phone.DataPropertyName = "Office_Phone";
            this.Office_Phone.HeaderText = "Office Phone";
            this.Office_Phone.Name = "Office_Phone";
            this.Office_Phone.ReadOnly = true;
            this.Office_Fax.DataPropertyName = "Office_Fax";
            this.Office_Fax.HeaderText = "Office Fax";
            this.Office_Fax.Name = "Office_Fax";
            this.Office_Fax.ReadOnly = true;
            this.Balance.DataPropertyName = "Balance";
            this.Balance.HeaderText = "Balance";
            this.Balance.Name = "Balance";
            this.Balance.ReadOnly = true;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.AutoScroll = true;
            base.ClientSize = new System.Drawing.Size(814, 350);
            base.Controls.Add(this.btnCreate);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.dgvCustomers);
            base.Name = "Manage_Customer";
            this.Text = "Manage Customer";
            base.FormClosed += new FormClosedEventHandler(this.Manage_Customer_FormClosed);
            base.Load += new EventHandler(this.Manage_Customer_Load);
            ((ISupportInitialize)this.dgvCustomers).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Stores each column's width as a percentage of the grid width plus the scroll bar plus 2.
        /// For example, a 145 pixel column on an 814 pixel grid with a 17 pixel scroll bar is 145 /
        /// 833 * 100, about 17.41. Dictionary.Add throws on a repeated key, so this must run only
        /// once.
        /// </summary>
        private void LoadColumnWidth(DataGridView dataGrid)
        {
            // ResizeGrid uses the same formula, so a stored share maps back to the same pixel
            // width at the original size.
            int TotalWidth = SystemInformation.VerticalScrollBarWidth + dataGrid.Width + 2;
            for (int i = 0; i < dataGrid.ColumnCount; i++)
            {
                decimal Percent = (((GF.Cdecimal(dataGrid.Columns[i].Width) / GF.Cdecimal(TotalWidth)) * 100m));
                // Convert.ToString uses the current culture, so the stored decimal text follows
                // that culture's number format.
                this.dgvColumnWidth.Add(Convert.ToString(i), Convert.ToString(Percent));
            }
        }

        /// <summary>
        /// Both times are culture-formatted strings from DateTime.Now.ToString, paired with the
        /// literal form name.
        /// </summary>
        private void Manage_Customer_FormClosed(object sender, FormClosedEventArgs e)
        {
            ReportingDatabase _ReportingDatabase = new ReportingDatabase();
            _ReportingDatabase.StartRecordUsage(Usage_Start, DateTime.Now.ToString(), "Manage_Customer");
        }

        /// <summary>
        /// Widths are captured last, after binding and after layout has settled. The resize calls
        /// that came earlier found the dictionary empty and changed nothing.
        /// </summary>
        private void Manage_Customer_Load(object sender, EventArgs e)
        {
            this.BinddgvCustomers();
            this.MonitorDatabaseChanges();
            this.LoadColumnWidth(dgvCustomers);
        }

        /// <summary>
        /// Polls every second. DatabaseChangeEvent rebinds only when the global change time differs
        /// from the last one seen.
        /// </summary>
        private void MonitorDatabaseChanges()
        {
            // This resolves to the Windows Forms timer, so Tick runs on the UI thread and can
            // rebuild the grid directly.
            Timer _Timer = new Timer();
            _Timer.Tick += new EventHandler(this.DatabaseChangeEvent);
            _Timer.Interval = 1000;
            _Timer.Start();
            // Stops and disposes the timer on close so later ticks cannot rebind a closed form.
            // The captured local is the only reference kept to it.
            base.FormClosed += delegate { _Timer.Stop(); _Timer.Dispose(); };
        }

        /// <summary>
        /// Does nothing until LoadColumnWidth has run (the form's scaling resizes the grid before
        /// Load), since each column's stored percentage is looked up by its index. A zero width is
        /// skipped so minimising the grid does not collapse every column. For example, 17.4% of a
        /// total width of 1017 gives a column 176 pixels wide.
        /// </summary>
        private void ResizeGrid(DataGridView dataGrid)
        {
            // The total includes a scroll bar width even though no scroll bar may be showing,
            // matching the formula used when the shares were stored.
            int TotalWidth = SystemInformation.VerticalScrollBarWidth + dataGrid.Width + 2;
            if (dataGrid.Width != 0 && this.dgvColumnWidth.Count != 0)
            {
                for (int i = 0; i < dataGrid.ColumnCount; i++)
                {
                    // Convert.ToInt16 rounds to the nearest whole pixel and throws above 32767.
                    dataGrid.Columns[i].Width = (Convert.ToInt16(
                        ((GF.Cdecimal(this.dgvColumnWidth[i.ToString()]) / 100m) * TotalWidth)));
                }
            }
        }
    }
}
