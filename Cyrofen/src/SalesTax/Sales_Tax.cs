/*
 * Lists sales tax agencies in a read-only grid and opens an Agency window to create or edit one.
 * On Load the grid is filled from getAllAgencies, with each account id turned into an account name
 * and each status code into a status name. The designer column widths are then stored as
 * percentages, and every later grid resize rescales the columns from them. A double-clicked row
 * passes its hidden Agency_Id to an Agency window in edit mode, and the button passes a new Guid
 * in create mode. On close, the form's start and end times are recorded through ReportingDatabase.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Cyrofen.Backend.Database;
using Cyrofen.Backend.General;
using Cyrofen.Backend.Objects;

namespace Cyrofen.SalesTax
{
    public class Sales_Tax : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCreateTaxAgency;
        private System.Windows.Forms.DataGridView DGVAgencies;
        /// <summary>
        /// Hidden column that holds the agency Guid; the double-click handler reads it back by the
        /// name "Agency_Id".
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Agency_Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn AgencyName;
        private System.Windows.Forms.DataGridViewTextBoxColumn OfficePhone;
        private System.Windows.Forms.DataGridViewTextBoxColumn OfficeFax;
        private System.Windows.Forms.DataGridViewTextBoxColumn Email;
        private System.Windows.Forms.DataGridViewTextBoxColumn Account;
        private System.Windows.Forms.DataGridViewTextBoxColumn Status;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and attaches the handlers for button click, grid double-click and
        /// resize, form load and form close. BeginInit and SuspendLayout defer layout until the
        /// end.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCreateTaxAgency = new System.Windows.Forms.Button();
            this.DGVAgencies = new System.Windows.Forms.DataGridView();
            this.Agency_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AgencyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OfficePhone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OfficeFax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Email = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Account = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.DGVAgencies)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCreateTaxAgency
            // 
            this.btnCreateTaxAgency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreateTaxAgency.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCreateTaxAgency.Location = new System.Drawing.Point(584, 301);
            this.btnCreateTaxAgency.Name = "btnCreateTaxAgency";
            this.btnCreateTaxAgency.Size = new System.Drawing.Size(181, 37);
            this.btnCreateTaxAgency.TabIndex = 0;
            this.btnCreateTaxAgency.Text = "Create Tax Agency";
            this.btnCreateTaxAgency.UseVisualStyleBackColor = true;
            this.btnCreateTaxAgency.Click += new System.EventHandler(this.btnCreateTaxAgency_Click);
            // 
            // DGVAgencies
            // 
            this.DGVAgencies.AllowUserToAddRows = false;
            this.DGVAgencies.AllowUserToDeleteRows = false;
            this.DGVAgencies.AllowUserToOrderColumns = true;
            this.DGVAgencies.BackgroundColor = System.Drawing.Color.White;
            this.DGVAgencies.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGVAgencies.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Agency_Id,
            this.AgencyName,
            this.OfficePhone,
            this.OfficeFax,
            this.Email,
            this.Account,
            this.Status});
            this.DGVAgencies.Dock = System.Windows.Forms.DockStyle.Top;
            this.DGVAgencies.Location = new System.Drawing.Point(0, 0);
            this.DGVAgencies.Name = "DGVAgencies";
            this.DGVAgencies.ReadOnly = true;
            this.DGVAgencies.RowHeadersWidth = 20;
            this.DGVAgencies.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DGVAgencies.Size = new System.Drawing.Size(777, 295);
            this.DGVAgencies.TabIndex = 1;
            this.DGVAgencies.DoubleClick += new System.EventHandler(this.DGVAgencies_DoubleClick);
            this.DGVAgencies.Resize += new System.EventHandler(this.DGVAgencies_Resize);
            // 
            // Agency_Id
            // 
            this.Agency_Id.HeaderText = "Agency_Id";
            this.Agency_Id.Name = "Agency_Id";
            this.Agency_Id.ReadOnly = true;
            this.Agency_Id.Visible = false;
            // 
            // AgencyName
            // 
            this.AgencyName.HeaderText = "Agency Name";
            this.AgencyName.Name = "AgencyName";
            this.AgencyName.ReadOnly = true;
            this.AgencyName.Width = 240;
            // 
            // OfficePhone
            // 
            this.OfficePhone.HeaderText = "Office Phone";
            this.OfficePhone.Name = "OfficePhone";
            this.OfficePhone.ReadOnly = true;
            // 
            // OfficeFax
            // 
            this.OfficeFax.HeaderText = "Office Fax";
            this.OfficeFax.Name = "OfficeFax";
            this.OfficeFax.ReadOnly = true;
            // 
            // Email
            // 
            this.Email.HeaderText = "Email";
            this.Email.Name = "Email";
            this.Email.ReadOnly = true;
            this.Email.Width = 130;
            // 
            // Account
            // 
            this.Account.HeaderText = "Account";
            this.Account.Name = "Account";
            this.Account.ReadOnly = true;
            this.Account.Width = 120;
            // 
            // Status
            // 
            this.Status.HeaderText = "Status";
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            this.Status.Width = 70;
            // 
            // Sales_Tax
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(777, 429);
            this.Controls.Add(this.DGVAgencies);
            this.Controls.Add(this.btnCreateTaxAgency);
            this.Name = "Sales_Tax";
            this.Text = "Sales Tax";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Sales_Tax_FormClosed);
            this.Load += new System.EventHandler(this.Sales_Tax_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DGVAgencies)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Usage time starts when the form is constructed and is logged on close.
        /// </summary>
        string Usage_Start = DateTime.Now.ToString();
        General_Functions GF = new General_Functions();//Create the new general function object to be used.
        /// <summary>
        /// Maps a column index, as a string, to its width percentage, also as a string.
        /// LoadColumnWidth fills it once and ResizeGrid reads it.
        /// </summary>
        Dictionary<string, string> dgvColumnWidth = new Dictionary<string, string>();
        public Sales_Tax()
        {
            InitializeComponent();
        }

        private void btnCreateTaxAgency_Click(object sender, EventArgs e)
        {
            // A new Guid is generated for the agency being created.
            Agency MyAgency = new Agency("Create", System.Guid.NewGuid());
            // The Agency window joins the same MDI parent as this form.
            MyAgency.MdiParent = this.MdiParent;
            MyAgency.Show();
        }

        /// <summary>
        /// Runs after the constructor, so the designer widths are still in place when
        /// LoadColumnWidth reads them.
        /// </summary>
        private void Sales_Tax_Load(object sender, EventArgs e)
        {
            BindDGVAgencies();
            // ResizeGrid looks up every column index recorded here, so the designer widths must be
            // captured before the grid is resized.
            LoadColumnWidth(DGVAgencies);
        }

        private void LoadColumnWidth(DataGridView dataGrid)
        {
            // Percentages are taken against grid width plus scroll bar width plus 2. For example,
            // a 777 px grid with a 17 px scroll bar gives 796, so the 240 px Agency Name column is
            // stored as about 30.15.
            int totalWidth = SystemInformation.VerticalScrollBarWidth + dataGrid.Width + 2;
            for (int i = 0; i < dataGrid.ColumnCount; i++)
            {
                decimal percent = GF.Cdecimal(dataGrid.Columns[i].Width) / GF.Cdecimal(totalWidth) * 100;

                // Keys are column indexes as strings, and Add throws on a duplicate key, so this
                // runs once per form.
                dgvColumnWidth.Add(Convert.ToString(i), Convert.ToString(percent));
            }
        }

        private void ResizeGrid(DataGridView dataGrid)
        {
            // Uses the same total as LoadColumnWidth, so at the original size each column gets
            // back its designer width, give or take rounding.
            int totalWidth = SystemInformation.VerticalScrollBarWidth + dataGrid.Width + 2;

            // A zero width, as when minimized, would collapse every column, so the stored
            // proportions are kept instead. Nothing is stored yet when the form's scaling resizes
            // the grid before Load.
            if (dataGrid.Width != 0 && dgvColumnWidth.Count != 0)
            {
                for (int i = 0; i < dataGrid.ColumnCount; i++)
                {
                    // Convert.ToInt16 throws above 32767 px. For example, 30.15 percent of 1016
                    // gives about 306.
                    dataGrid.Columns[i].Width = Convert.ToInt16((GF.Cdecimal(dgvColumnWidth[Convert.ToString(i)]) / 100) * totalWidth);
                }
            }
        }

        /// <summary>
        /// Appends one grid row per agency row. The grid is never cleared here, so it relies on
        /// being called once on an empty grid, as Load does.
        /// </summary>
        private void BindDGVAgencies()
        {
            try
            {
                objSalesTaxAgency SalesTaxAgency = new objSalesTaxAgency();
                DataTable DGVData = SalesTaxAgency.getAllAgencies();
                // This local instance hides the GF field inside this method.
                General_Functions GF = new General_Functions();
                objAccount Account = new objAccount();
                // With no agencies the grid stays empty and no message is shown.
                if (DGVData.Rows.Count > 0)
                {
                    for (int x = 0; x < DGVData.Rows.Count; x++)
                    {
                        // Cells are filled by index, so this order must match the column order set
                        // in InitializeComponent.
                        DGVAgencies.Rows.Add();
                        DGVAgencies.Rows[x].Cells[0].Value = DGVData.Rows[x]["Sales_Tax_Agency_Id_Number"];
                        DGVAgencies.Rows[x].Cells[1].Value = DGVData.Rows[x]["Agency_Name"];
                        DGVAgencies.Rows[x].Cells[2].Value = DGVData.Rows[x]["Office_Phone"];
                        DGVAgencies.Rows[x].Cells[3].Value = DGVData.Rows[x]["Office_Fax"];
                        DGVAgencies.Rows[x].Cells[4].Value = DGVData.Rows[x]["Email"];
                        // A value that does not parse as a Guid throws, and rows after it are not
                        // loaded.
                        DGVAgencies.Rows[x].Cells[5].Value = Account.getAccountName(new Guid(DGVData.Rows[x]["Account_Id_Number"].ToString()));
                        // The stored status is converted to a 16-bit code before its display name
                        // is looked up.
                        DGVAgencies.Rows[x].Cells[6].Value = GF.getCompanyStatusName(Convert.ToInt16(DGVData.Rows[x]["Status"]));
                    }
                }
            }
            catch
            {
                // Any failure in the query or in a row ends up here with one message. Rows added
                // before the failure stay in the grid.
                MessageBox.Show("There was an error loading the Agencies.");
            }
        }

        private void DGVAgencies_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // With no rows CurrentRow is null, and the catch shows the error message.
                Guid AgencyId = new Guid(DGVAgencies.Rows[DGVAgencies.CurrentRow.Index].Cells["Agency_Id"].Value.ToString());
                // The same Agency constructor as the create button, but in "Edit" mode with the
                // existing id.
                Agency MyAgency = new Agency("Edit", AgencyId);
                MyAgency.MdiParent = this.MdiParent;
                MyAgency.Show();
            }
            catch
            {
                MessageBox.Show("There was an error loading the Agency.");
            }
        }

        private void DGVAgencies_Resize(object sender, EventArgs e)
        {
            // Fires on every size change of the docked grid, including when the form is resized.
            ResizeGrid(DGVAgencies);
        }

        private void Sales_Tax_FormClosed(object sender, FormClosedEventArgs e)
        {
            ReportingDatabase RD = new ReportingDatabase();
            // The start time was taken as a string when the form was created. The end time is
            // taken now, and "Sales_Tax" labels the usage record.
            RD.StartRecordUsage(Usage_Start, DateTime.Now.ToString(), "Sales_Tax");
        }
    }
}
