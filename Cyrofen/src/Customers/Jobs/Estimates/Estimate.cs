/*
 * Windows Forms screen for creating or editing one estimate. The constructor's mode string
 * ("Create" or "Edit") decides at load which lists are bound and which controls show. The estimate
 * has a header (customer, job, dates, name, three notes, sales tax group) and an item grid. Grid
 * edits run from CellBeginEdit, which records the cell, to CellEndEdit, which either loads a
 * catalogue item through LoadItem or recomputes the row, and then to CalculateEstimateTotals,
 * which writes the total text boxes. Saving reads those text boxes back, so the totals must be
 * recalculated before a save. A one-second timer polls a global database-change stamp and rebinds
 * the lookup lists while keeping what was selected.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Cyrofen.Backend.Objects;
using Cyrofen.Backend.General;
using Cyrofen.Backend.Database;
using System.Data;


namespace Cyrofen.Customers.Jobs.Estimates
{
    public partial class Estimate : Form
    {
        /// <summary>
        /// Only stores the mode and id. Everything that depends on them happens in
        /// Edit_Estimate_Load, so the values must be set before the form is shown.
        /// </summary>
        public Estimate(String Mode, Guid Estimate_Id)
        {
            InitializeComponent();

            Estimate_Mode = Mode;
            inEstimate_Id = Estimate_Id;
        }

        /// <summary>
        /// Setting ThrowException to false stops the grid from raising an exception when a cell
        /// value cannot be formatted or parsed. A bad value then stays in the cell, and the parsing
        /// code later in this class has to deal with it.
        /// </summary>
        private void DataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs anError)
        {
            anError.ThrowException = false;
        }

        /// <summary>
        /// Load handler that prepares the form in one of two modes. For "Create" it sets default
        /// dates and a fresh estimate number and binds the customers. For "Edit" it fills the
        /// estimate selector and, when an id was passed in, loads that estimate. Any exception is
        /// reported through the error manager with a screenshot, and the form stays open.
        /// </summary>
        private void Edit_Estimate_Load(object sender, EventArgs e)
        {
            try
            {
                // This should monitor database changes..
                MonitorDatabaseChanges();

                // In Create mode this runs before any customer is selected, so it leaves the job
                // list, the grid, Save and Print disabled until a customer and a job are chosen.
                RefreshControls();
                txtAverageMarkup.Text = "0%";
                txtTotalCost.Text = GF.Cdecimal("0").ToString("c");
                txtTotal.Text = GF.Cdecimal("0").ToString("c");
                txtTax.Text = GF.Cdecimal("0").ToString("c");
                txtTotalWithoutTax.Text = GF.Cdecimal("0").ToString("c");

                // Check what functional mode we are running this form.
                if (Estimate_Mode == "Create") // If this is a "Create" mode we need to bind all the lookups.
                {
                    this.Text = "Create Estimate";
                    pnlSelectEstimate.Visible = false;
                    dtpEstimateDate.DateTime = DateTime.Today;
                    // The expiry date defaults to one week after the estimate date. For example,
                    // an estimate dated the 3rd expires on the 10th. The user can change either
                    // date afterwards.
                    dtpEstimateExpiryDate.DateTime = dtpEstimateDate.DateTime.Add(TimeSpan.FromDays(7));

                    // Get the estimate number
                    txtEstimateNumber.Text = System.Convert.ToString(estimate.getEstimateNumber());

                    // BindSalesTax leaves no group selected, so the SalesTaxChanged call that
                    // follows returns without changing TaxRate. TaxRate stays 0 until a group is
                    // chosen, and items loaded before then get a zero tax amount.
                    BindCustomers(); // Bind the Customer drop down.
                    BindSalesTax();
                    SalesTaxChanged();
                    BindItems();
                }
                // Edit mode does not bind customers here. Bind_Estimate_Data binds them when an
                // estimate is loaded, so with an empty id the customer and job lists stay empty
                // until the user picks an estimate from the selector.
                if (Estimate_Mode == "Edit")
                {
                    pnlSelectEstimate.Visible = true;
                    btnDeleteEstimate.Visible = true;

                    DataTable dt = estimate.getEstimates();

                    cbxEstimate.Properties.PopupWidth = 450;
                    cbxEstimate.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
                    cbxEstimate.Properties.AutoSearchColumnIndex = 0;                    
                    // The selector shows Estimate_Number but its value is Estimate_Id_Number.
                    // cbxEstimate_SelectionChangeCommitted relies on this and turns the value into
                    // the Guid of the estimate to load.
                    cbxEstimate.Properties.DataSource = dt;
                    cbxEstimate.Properties.DisplayMember = "Estimate_Number";
                    cbxEstimate.Properties.ValueMember = "Estimate_Id_Number";

                    BindSalesTax();
                    BindItems();

                    // Guid.Empty means no particular estimate was requested. The form then opens
                    // with only the selector ready, and the user chooses an estimate from it.
                    if (inEstimate_Id != Guid.Empty) // The Estimate_Id is not a null value.
                    {
                        Bind_Estimate_Data(inEstimate_Id); // Pull information from the database.
                    }
                }
            }
            catch (Exception ex)
            {
                objError err = new objError();
                err.Function = "Edit_Estimate_Load - Estimate.cs";
                err.ExceptionMessage = ex.Message;
                err.ExceptionSource = ex.Source;
                err.ExceptionStackTrace = ex.StackTrace;
                err.GetScreenShot();

                Helpers.Help.MessageSystem.ErrorManager MsgMgr = new Helpers.Help.MessageSystem.ErrorManager();
                MsgMgr.DisplayError(err, "There was an error try to open the Estimate Screen.", false, true);
            }
        }

        /// <summary>
        /// Only Create mode changes anything here. In Edit mode every control keeps the state it
        /// already has. The rules depend on each other: the job list needs a customer, and the
        /// grid, Save and Print need a job.
        /// </summary>
        private void RefreshControls()
        {
            // set controls to the correct enabled and disabled state
            if (Estimate_Mode == "Create")
            {
                cbxJobName.Enabled = false;
                btnSaveChanges.Enabled = false;
                btnDeliverEstimate.Enabled = false;
                customDataGridView1.Enabled = false;

                // SelectedIndex -1 means nothing is chosen. BindCustomers and BindJobs both set -1
                // after binding, so this check stays false until the user actually picks an entry.
                if (cbxCustomerName.SelectedIndex != -1)
                {
                    cbxJobName.Enabled = true;
                }
                if (cbxJobName.SelectedIndex != -1)
                {
                    customDataGridView1.Enabled = true;
                    btnDeliverEstimate.Enabled = true;
                    btnSaveChanges.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Loads the whole item catalogue into dtItems. That table is shared by LoadItem, which
        /// looks up references in it, by the pop-up item grid, and by the autocomplete list used in
        /// the Item column.
        /// </summary>
        private void BindItems()
        {
            // Bind All Items
            objManageItems item = new objManageItems();
            dtItems = item.GetAllItems();

            // Every catalogue ReferenceNumber goes into ACSCItems.
            // dataGridView1_EditingControlShowing attaches this collection to the Item column's
            // text box.
            for (int i = 0; i < dtItems.Rows.Count; i++)
            {
                ACSCItems.Add(dtItems.Rows[i]["ReferenceNumber"].ToString());
            }
            dgvPnlItems.DataSource = dtItems;
        }

        /// <summary>
        /// Fills the header and the grid from one stored estimate. The order matters: customers are
        /// bound before the customer is set, and the customer is set before jobs are bound. Only
        /// the first returned row is read. If no row comes back, indexing row 0 throws, and the
        /// catch shows the error instead of a partly filled form.
        /// </summary>
        private void Bind_Estimate_Data(Guid Estimate_Id)
        {
            try
            {
                // The grid is emptied first because Load_Datagrid writes rows by position. Row i
                // of the query must land on grid row i, so leftover rows from an earlier estimate
                // would shift everything.
                customDataGridView1.Rows.Clear(); // clear out all the rows first...

                // Get the estimate number
                txtEstimateNumber.SelectedText = System.Convert.ToString(estimate.getEstimateNumber());

                // Retrieve the estimate information
                DataTable dt = new DataTable();
                dt = estimate.getEstimateInformation(Estimate_Id);

                // BindJobs only runs its query when cbxCustomerName has a selection. Setting
                // SelectedValue here gives it that selection, and the jobs are then looked up for
                // this estimate's customer.
                BindCustomers();// This will bind the customers first, as we need to call the job based on this customer.
                cbxCustomerName.SelectedValue = new System.Guid(dt.Rows[0]["Customer_Id_Number"].ToString());
                BindJobs(); // Bind the jobs based on this customer.
                cbxJobName.SelectedValue = new System.Guid(dt.Rows[0]["Job_Id_Number"].ToString());
                txtEstimateName.Text = System.Convert.ToString(dt.Rows[0]["Description"]);
                txtEstimateNumber.Text = System.Convert.ToString(dt.Rows[0]["Estimate_Number"]);
                dtpEstimateDate.Text = System.Convert.ToDateTime(dt.Rows[0]["Creation_Date"]).ToShortDateString();
                dtpEstimateExpiryDate.Text = System.Convert.ToDateTime(dt.Rows[0]["Expiration_Date"]).ToShortDateString();
                txtNote.Text = System.Convert.ToString(dt.Rows[0]["Note"]);
                txtPrivate_Note.Text = System.Convert.ToString(dt.Rows[0]["Private_Note"]);
                txtDetails_Note.Text = System.Convert.ToString(dt.Rows[0]["Details_Note"]);
                // The tax group is set before SalesTaxChanged so that TaxRate comes from this
                // estimate's group. The grid is still empty at this point, so only the rate
                // changes. Load_Datagrid then uses the tax amounts stored with each item rather
                // than recalculating them.
                cbxSalesTax.SelectedValue = new Guid(dt.Rows[0]["Sales_Tax_Group_Id_Number"].ToString());

                // Calculate the tax based on this invoice
                SalesTaxChanged();

                this.Text = "Estimate: " + txtEstimateNumber.Text;
                // The grid is loaded last, after the title and header are set. Load_Datagrid ends
                // by recalculating the total boxes from the rows it adds.
                Load_Datagrid(Estimate_Id);
            }
            catch (Exception ex)
            {
                objError err = new objError();
                err.Function = "Bind_Estimate_Data - Estimate.cs";
                err.ExceptionMessage = ex.Message;
                err.ExceptionSource = ex.Source;
                err.ExceptionStackTrace = ex.StackTrace;
                err.GetScreenShot();

                Helpers.Help.MessageSystem.ErrorManager MsgMgr = new Helpers.Help.MessageSystem.ErrorManager();
                MsgMgr.DisplayError(err, "There was an error loading the estimate.", false, true);
            }
        }

        /// <summary>
        /// Turns each stored item row into a grid row made of display strings: currency-formatted
        /// cost, price and extended price, and a markup with a trailing "%". Empty database values
        /// stay empty strings, so CalculateEstimateTotals and the save code skip them when they sum
        /// or parse.
        /// </summary>
        private void Load_Datagrid(Guid Estimate_Id)
        {
            // Load all estimate items
            DataTable dt = estimateitem.getAllEstimateItems(Estimate_Id);

            try
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    //Variables
                    string cost, quantity, price, gp, tax = "", extprice = "";
                    cost = "";
                    price = "";
                    quantity = "";
                    gp = "";

                    if (System.Convert.ToString(dt.Rows[i]["Cost"]) != "")
                    {
                        cost = GF.Cdecimal(dt.Rows[i]["Cost"]).ToString("C");
                    }
                    if (System.Convert.ToString(dt.Rows[i]["Price"]) != "")
                    {
                        price = GF.Cdecimal(dt.Rows[i]["Price"]).ToString("C");
                    }
                    if (System.Convert.ToString(dt.Rows[i]["Quantity"]) != "")
                    {
                        quantity = System.Convert.ToString(dt.Rows[i]["Quantity"]);
                    }
                    if (System.Convert.ToString(dt.Rows[i]["GP_Percentage"]) != "")
                    {
                        gp = System.Convert.ToString(dt.Rows[i]["GP_Percentage"]) + "%";
                    }
                    if (System.Convert.ToString(dt.Rows[i]["Tax"]) != "")
                    {
                        tax = System.Convert.ToString(dt.Rows[i]["Tax"]);
                    }
                    // The extended price is not read from storage. It is recomputed as quantity
                    // times price, and only when both are present. For example, quantity 3 at
                    // price 12.50 gives 37.50, shown in the current culture's currency format.
                    if ((System.Convert.ToString(dt.Rows[i]["Quantity"]) != "") && (System.Convert.ToString(dt.Rows[i]["Price"]) != ""))
                    {
                        extprice = (GF.Cdecimal(dt.Rows[i]["Quantity"]) * GF.Cdecimal(dt.Rows[i]["Price"])).ToString("c");
                    }

                    // The new row is written through Rows[i] right away. That index matches the
                    // added row only because the grid was cleared before the loop.
                    customDataGridView1.Rows.Add(); // Add a row to the estimate

                    // A stored reference equal to the text "NULL" is shown as an empty Item cell.
                    // Any other value, including a real empty string, is shown as it is.
                    if (System.Convert.ToString(dt.Rows[i]["Reference_Number"]) != "NULL")
                    {
                        customDataGridView1.Rows[i].Cells["Item"].Value = System.Convert.ToString(dt.Rows[i]["Reference_Number"]);
                    }
                    else
                    {
                        customDataGridView1.Rows[i].Cells["Item"].Value = "";
                    }
                    customDataGridView1.Rows[i].Cells["Description"].Value = System.Convert.ToString(dt.Rows[i]["Item_Name"]);
                    customDataGridView1.Rows[i].Cells["Quantity"].Value = quantity;
                    customDataGridView1.Rows[i].Cells["Cost"].Value = cost;
                    customDataGridView1.Rows[i].Cells["Price"].Value = price;

                    customDataGridView1.Rows[i].Cells["ExtPrice"].Value = extprice;
                    customDataGridView1.Rows[i].Cells["Markup"].Value = gp;
                    customDataGridView1.Rows[i].Cells["TaxAmount"].Value = tax;
                    // Taxed is ticked for any tax text other than exactly "0", which includes the
                    // empty string left when the column is blank. Rows stored with "0" keep Taxed
                    // unset, which reads as false later.
                    if (tax != "0")
                    {
                        customDataGridView1.Rows[i].Cells["Taxed"].Value = true;
                    }
                }

                // Now let's calculate the invoice totals.
                CalculateEstimateTotals();
            }
            catch (Exception ex)
            {
                objError err = new objError();
                err.Function = "Load_Datagrid - Estimate.cs";
                err.ExceptionMessage = ex.Message;
                err.ExceptionSource = ex.Source;
                err.ExceptionStackTrace = ex.StackTrace;
                err.GetScreenShot();

                Helpers.Help.MessageSystem.ErrorManager MsgMgr = new Helpers.Help.MessageSystem.ErrorManager();
                MsgMgr.DisplayError(err, "There was an error loading the datagrid.", false, true);
            }

        }
        /// <summary>
        /// Binds the customer drop-down with Company_Name as the text and Customer_Id_Number as the
        /// value. A Guid.Empty value is treated as the "add a customer" entry in
        /// cbxCustomerName_SelectionChangeCommitted. A failure shows a plain message and leaves the
        /// list as it was.
        /// </summary>
        private void BindCustomers()
        {
            try
            {
                objCustomer cust = new objCustomer();

                // Bind the Customers Look Up
                cbxCustomerName.DataSource = cust.CustomerComboBox();
                cbxCustomerName.DisplayMember = "Company_Name";
                cbxCustomerName.ValueMember = "Customer_Id_Number";
                // In Create mode nothing is preselected, so RefreshControls keeps the job list
                // locked until the user picks a customer. In Edit mode the binding's default
                // selection stays in place until the caller sets SelectedValue.
                if (Estimate_Mode == "Create") // Need to select "Select a Customer first"
                {
                    cbxCustomerName.SelectedIndex = -1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("There was an error loading customers.");
            }
        }
        /// <summary>
        /// Binds the sales tax groups by Sales_Tax_Group_Id_Number. The selection is always cleared
        /// afterwards, so every caller that needs a group chosen must set SelectedValue again.
        /// Bind_Estimate_Data and DatabaseChangeEvent both do this.
        /// </summary>
        private void BindSalesTax()
        {
            try
            {
                objSalesTaxGroup tax = new objSalesTaxGroup();
                DataTable dt = tax.getAllTaxGroupsSimple();
                cbxSalesTax.DataSource = dt;
                cbxSalesTax.DisplayMember = "Group_Name";
                cbxSalesTax.ValueMember = "Sales_Tax_Group_Id_Number";
                cbxSalesTax.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                MessageBox.Show("There was an error loading Sales Tax.");
            }
        }
        /// <summary>
        /// Rebinds the job list for the selected customer and clears the chosen job. With no
        /// customer selected it does nothing, and the old job list stays. Any exception is
        /// swallowed with no message, which leaves the job list unchanged.
        /// </summary>
        private void BindJobs()
        {
            try
            {
                if (cbxCustomerName.SelectedIndex >= 0)
                {
                    objJob job = new objJob();
                    cbxJobName.DataSource = job.JobsComboBox(new Guid(System.Convert.ToString(cbxCustomerName.SelectedValue)));
                    cbxJobName.DisplayMember = "JobName";
                    cbxJobName.ValueMember = "Job_Id_Number";
                    cbxJobName.SelectedIndex = -1;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Gives only the Item column (index 0) autocomplete from the catalogue references. Other
        /// text columns get the same editing control type but no custom source.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // since our Datagridview is locked down, we want to use a textbox and bind the autocomplete to it.
            try
            {
                // The grid reuses one editing control across cells. So this check runs every time
                // editing starts and decides whether the control gets the item autocomplete list.
                if ((e.Control is DataGridViewTextBoxEditingControl) && (customDataGridView1.CurrentCell.ColumnIndex == 0))
                {
                    TextBox _TextBox = e.Control as TextBox;
                    _TextBox.AutoCompleteMode = AutoCompleteMode.Append;
                    _TextBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    _TextBox.AutoCompleteCustomSource = ACSCItems;
                }
            }
            catch
            {
                MessageBox.Show("There was an error loading the autocomplete.");
            }
        }

        /// <summary>
        /// Positions the floating item picker just under the current row's Item cell, or hides it.
        /// The cell rectangle is relative to the grid, so the grid's and tab control's offsets are
        /// added to convert it into form coordinates.
        /// </summary>
        private void ShowItemPanel(bool Display)
        {
            if (Display)
            {
                int datagridY = customDataGridView1.Location.Y;
                int datagridX = customDataGridView1.Location.X;
                int tabcontrolY = xtraTabControl1.Location.Y;
                int tabcontrolX = xtraTabControl1.Location.X;

                // get x,y coordinates.
                Rectangle rec = customDataGridView1.GetCellDisplayRectangle(0, customDataGridView1.CurrentRow.Index, false);

                // For example, a cell rectangle at Y 22 with height 22, grid Y 15 and tab control
                // Y 267 gives 22 + 22 + 15 + 267 + 25 = 351. The extra 25 drops the panel below
                // the tab headers and the row.
                int pnlY = rec.Y + rec.Height + datagridY + tabcontrolY + 25;
                int pnlX = rec.X + datagridX + tabcontrolX;

                // now position panel
                pnlItems.SetBounds(pnlX, pnlY, 351, 238);
                // The panel is made visible only after SetBounds has moved it, so it appears at
                // the new position.
                pnlItems.Visible = true;
            }
            else
            {
                pnlItems.Visible = false;
            }
        }

        /// <summary>
        /// Fills one grid row from the catalogue item whose ReferenceNumber matches. The match
        /// ignores case. Quantity is set to 1, so the extended price equals the price. Every
        /// matching catalogue row is written, so the last match wins. Any exception is swallowed
        /// silently, which leaves the row as far as it got.
        /// </summary>
        private void LoadItem(string Reference, int DatagridRow)
        {
            //Variables
            decimal itemCost, gpPercent, price, extprice;

            try
            {
                // When the target is the last row, another row is added first so that at least one
                // row still follows the filled one.
                if (customDataGridView1.Rows.Count == DatagridRow + 1)
                {
                    customDataGridView1.Rows.Add();
                }
                for (int i = 0; i < dtItems.Rows.Count; i++)
                {
                    // If no reference matches, nothing in the row changes, but the totals are
                    // still recalculated afterwards.
                    if (dtItems.Rows[i]["ReferenceNumber"].ToString().ToLower() == Reference.ToLower())
                    {
                        // First we need to calculate the price based on the markup, cost and default quantity.

                        // cost
                        itemCost = GF.Cdecimal(dtItems.Rows[i]["ItemCost"]);

                        // markup % will be in the item table
                        gpPercent = GF.Cdecimal(dtItems.Rows[i]["GP_Percentage"]);

                        // price
                        price = GF.getCalculate_Markup_Price(itemCost, gpPercent);

                        // extended price
                        extprice = price;

                        // The price comes from GF.getCalculate_Markup_Price using the item's cost
                        // and GP_Percentage. The markup is shown with a "%" suffix, and
                        // CellEndEdit and the save code strip or parse it from there.
                        customDataGridView1.Rows[DatagridRow].Cells["Item"].Value = dtItems.Rows[i]["ReferenceNumber"];
                        customDataGridView1.Rows[DatagridRow].Cells["Description"].Value = dtItems.Rows[i]["ItemName"];
                        customDataGridView1.Rows[DatagridRow].Cells["Quantity"].Value = "1";
                        customDataGridView1.Rows[DatagridRow].Cells["Cost"].Value = itemCost.ToString("C");
                        customDataGridView1.Rows[DatagridRow].Cells["Markup"].Value = gpPercent + "%";
                        customDataGridView1.Rows[DatagridRow].Cells["Price"].Value = price.ToString("C");
                        customDataGridView1.Rows[DatagridRow].Cells["ExtPrice"].Value = extprice.ToString("C");
                        // Taxed is stored as the text "true" or "false", which Convert.ToBoolean
                        // reads later. For example, a taxable item priced 100.00 with TaxRate
                        // 0.0825 gets a TaxAmount of 8.25. A non-taxable item, or one with a zero
                        // price, gets "0".
                        if ((dtItems.Rows[i]["IsTaxable"].ToString() == "1") & (extprice > 0))
                        {
                            customDataGridView1.Rows[DatagridRow].Cells["Taxed"].Value = "true";
                            customDataGridView1.Rows[DatagridRow].Cells["TaxAmount"].Value = Math.Round(extprice * TaxRate, 2);
                        }
                        else
                        {
                            customDataGridView1.Rows[DatagridRow].Cells["Taxed"].Value = "false";
                            customDataGridView1.Rows[DatagridRow].Cells["TaxAmount"].Value = "0";
                        }
                    }
                }

                CalculateEstimateTotals(); // calculate all fields
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Recomputes a row after a cell edit ends. It uses dgvcell, recorded in CellBeginEdit, not
        /// the event arguments. Columns follow the designer's order: 0 Item, 2 Quantity, 3 Cost, 4
        /// Price, 5 ExtPrice, 6 Markup. Editing column 0 loads a catalogue item. Any other edit is
        /// validated and then recalculated.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                Validation validate = new Validation();
                // dgvcell is only set by CellBeginEdit. If editing ends without that handler
                // having run, dgvcell is null, the lines here throw, and the catch reports the
                // error.
                int ColIndex = dgvcell.ColumnIndex;
                int RowIndex = dgvcell.RowIndex;

                if (ColIndex == 0)
                {
                    //we need to move onto the corresponding row data
                    if (System.Convert.ToString(customDataGridView1.Rows[RowIndex].Cells["Item"].Value) != "")
                    {
                        LoadItem(System.Convert.ToString(customDataGridView1.Rows[RowIndex].Cells["Item"].Value), RowIndex);
                    }
                }
                else
                {

                    // Each check shows a warning and returns before any recalculation or total
                    // update happens, so the row keeps the typed value until it is corrected.
                    if ((!validate.Validate_Currency(System.Convert.ToString(customDataGridView1.Rows[RowIndex].Cells["Cost"].Value))) && (System.Convert.ToString(customDataGridView1.Rows[RowIndex].Cells["Cost"].Value) != ""))
                    {
                        MessageBox.Show("Please put in a correct cost. Example: 10.59", "Confused!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if ((!validate.Validate_Currency(System.Convert.ToString(customDataGridView1.Rows[RowIndex].Cells["Price"].Value))) && (System.Convert.ToString(customDataGridView1.Rows[RowIndex].Cells["Price"].Value) != ""))
                    {
                        MessageBox.Show("Please put in a correct price. Example: 10.59", "Confused!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if ((!validate.Validate_Currency(System.Convert.ToString(customDataGridView1.Rows[RowIndex].Cells["ExtPrice"].Value))) && (System.Convert.ToString(customDataGridView1.Rows[RowIndex].Cells["ExtPrice"].Value) != ""))
                    {
                        MessageBox.Show("Please put in a correct price. Example: 10.59", "Confused!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if ((validate.Validate_Decimal(System.Convert.ToString(customDataGridView1.Rows[RowIndex].Cells["Quantity"].Value))) && (System.Convert.ToString(customDataGridView1.Rows[RowIndex].Cells["Quantity"].Value) != ""))
                    {
                        MessageBox.Show("Please put in a correct quantity. Example: 12", "Confused!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if ((validate.Validate_Decimal(GF.Cdecimal(customDataGridView1.Rows[RowIndex].Cells["Markup"].Value).ToString())) && (System.Convert.ToString(customDataGridView1.Rows[RowIndex].Cells["Markup"].Value) != ""))
                    {
                        MessageBox.Show("Please put in a correct markup. Example: 10", "Confused!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // variables for cost, cellPrice, extPrice, quantity and Markup
                    decimal cost = 0;
                    decimal cellPrice = 0;
                    decimal extPrice = 0;
                    // Quantity defaults to 1 when its cell is empty. Then an entered extended
                    // price divides by 1, and the extended price equals the price.
                    decimal quantity = 1;
                    decimal markup = 0;

                    // Get all the data and validate to make sure we don't get wacky results
                    if (System.Convert.ToString(customDataGridView1.Rows[RowIndex].Cells["Cost"].Value) != "") { cost = GF.Cdecimal(customDataGridView1.Rows[RowIndex].Cells["Cost"].Value.ToString()); }
                    if (System.Convert.ToString(customDataGridView1.Rows[RowIndex].Cells["Price"].Value) != "") { cellPrice = GF.Cdecimal(customDataGridView1.Rows[RowIndex].Cells["Price"].Value.ToString()); }
                    if (System.Convert.ToString(customDataGridView1.Rows[RowIndex].Cells["ExtPrice"].Value) != "") { extPrice = GF.Cdecimal(System.Convert.ToString(customDataGridView1.Rows[RowIndex].Cells["ExtPrice"].Value)); }
                    if (System.Convert.ToString(customDataGridView1.Rows[RowIndex].Cells["Quantity"].Value) != "") { quantity = GF.Cdecimal(System.Convert.ToString(customDataGridView1.Rows[RowIndex].Cells["Quantity"].Value)); }
                    if (System.Convert.ToString(customDataGridView1.Rows[RowIndex].Cells["Markup"].Value) != "") { markup = GF.Cdecimal(System.Convert.ToString(customDataGridView1.Rows[RowIndex].Cells["Markup"].Value)); }
                    Boolean taxed = (System.Convert.ToBoolean(customDataGridView1.Rows[RowIndex].Cells["Taxed"].Value));

                    // A quantity edit only recalculates when the row already has an extended
                    // price. For example, quantity 4 at price 2.50 gives 10.00. If ExtPrice is
                    // empty or zero, it stays as it is.
                    if (ColIndex == 2)
                    {
                        if (extPrice > 0) // Quantity / Price
                        {
                            customDataGridView1.Rows[RowIndex].Cells["ExtPrice"].Value = (quantity * cellPrice).ToString("C");
                        }
                    }
                    // If cost is entered in then recalculate the markup and extended price,
                    if (ColIndex == 3)
                    {
                        // The typed cost is reformatted as currency. The markup is then derived
                        // from cost and price by GF.getCalculate_Markup. The extended price is
                        // recalculated only if a price exists.
                        customDataGridView1.Rows[RowIndex].Cells["Cost"].Value = cost.ToString("C");
                        customDataGridView1.Rows[RowIndex].Cells["Markup"].Value = (GF.getCalculate_Markup(cost, cellPrice)) + "%";
                        if (cellPrice > 0)
                        {
                            customDataGridView1.Rows[RowIndex].Cells["ExtPrice"].Value = (quantity * cellPrice).ToString("C");
                        }
                    }

                    // If Price is entered in then recalculate the markup,extended price
                    if (ColIndex == 4)
                    {
                        // A price edit always rewrites the extended price as quantity times price,
                        // and then the markup from cost and price.
                        customDataGridView1.Rows[RowIndex].Cells["Price"].Value = cellPrice.ToString("C");
                        customDataGridView1.Rows[RowIndex].Cells["ExtPrice"].Value = (quantity * cellPrice).ToString("C");
                        customDataGridView1.Rows[RowIndex].Cells["Markup"].Value = (GF.getCalculate_Markup(cost, cellPrice)) + "%";
                    }

                    // If extended price is entered then recalculate the markup, price
                    if (ColIndex == 5)
                    {
                        customDataGridView1.Rows[RowIndex].Cells["ExtPrice"].Value = extPrice.ToString("C");
                        // The price is derived from the extended price. For example, an extended
                        // price of 90.00 with quantity 3 gives 30.00. A quantity of 0 divides by
                        // zero, throws, and lands in the catch.
                        customDataGridView1.Rows[RowIndex].Cells["Price"].Value = (extPrice / quantity).ToString("C");
                        customDataGridView1.Rows[RowIndex].Cells["Markup"].Value = (GF.getCalculate_Markup_Ext(cost, quantity, extPrice)) + "%";
                    }

                    // If the Markup is entered then recalculate the extended amount.
                    if (ColIndex == 6)
                    {
                        customDataGridView1.Rows[RowIndex].Cells["Markup"].Value = markup + "%";
                        if (extPrice > 0)
                        {
                            // The new markup only changes the price when the row already has an
                            // extended price above 0. The price comes from the cost and the
                            // markup, and the extended price is then quantity times that price.
                            cellPrice = GF.getCalculate_Markup_Price(cost, markup);
                            customDataGridView1.Rows[RowIndex].Cells["Price"].Value = cellPrice.ToString("C");
                        }
                        if (extPrice > 0)
                        {
                            customDataGridView1.Rows[RowIndex].Cells["ExtPrice"].Value = (quantity * cellPrice).ToString("C");
                        }
                    }

                    //Let's throw the Tax into the proper column
                    //Refreshes Tax Amount on Qty Changed.
                    extPrice = GF.Cdecimal(System.Convert.ToString(customDataGridView1.Rows[RowIndex].Cells["ExtPrice"].Value));
                    // ExtPrice is read again because the branches above may have changed it. Taxed
                    // rows with a positive extended price get a rounded tax amount. Untaxed rows
                    // are cleared. A taxed row with a zero extended price keeps its old amount.
                    if (taxed && extPrice > 0)
                    {
                        customDataGridView1.Rows[RowIndex].Cells["TaxAmount"].Value = Math.Round(extPrice * TaxRate, 2);
                    }
                    if (!taxed)
                    {
                        customDataGridView1.Rows[RowIndex].Cells["TaxAmount"].Value = "";
                    }
                }

                // Now let's calculate the invoice totals.
                CalculateEstimateTotals();
            }
            catch (Exception ex)
            {
                objError err = new objError();
                err.Function = "dataGridView1_CellEndEdit - Estimate.cs";
                err.ExceptionMessage = ex.Message;
                err.ExceptionSource = ex.Source;
                err.ExceptionStackTrace = ex.StackTrace;
                err.GetScreenShot();

                // Message
                Helpers.Help.MessageSystem.ErrorManager MsgMgr = new Helpers.Help.MessageSystem.ErrorManager();
                MsgMgr.DisplayError(err, "", false, false);

                // Display Error
                MessageBox.Show("There was an error modifying the item.");
            }
        }

        /// <summary>
        /// Sums the grid into the five read-only total boxes. The cells hold currency or percent
        /// display strings, and GF.Cdecimal parses them. btnSaveChanges later parses these boxes
        /// back, so they must reflect the grid before a save.
        /// </summary>
        private void CalculateEstimateTotals()
        {
            decimal TotalCost = 0;
            decimal AverageMarkup = 0;
            decimal SubTotal = 0;
            decimal Total = 0;
            decimal Tax = 0;

            try
            {
                // A count of 1 or less is treated as no items, and all totals are reset to zero.
                // With more rows, every row is summed, and rows with empty cells add nothing.
                if (customDataGridView1.Rows.Count > 1)
                {
                    for (int i = 0; i < customDataGridView1.Rows.Count; i++)
                    {
                        if ((System.Convert.ToString(customDataGridView1.Rows[i].Cells["Cost"].Value) != "") && (System.Convert.ToString(customDataGridView1.Rows[i].Cells["Quantity"].Value) != ""))
                        {
                            // Cost is per unit, so it is multiplied by quantity. For example, rows
                            // with cost 10 and quantity 2, and cost 5 and quantity 1, give a total
                            // cost of 25.
                            TotalCost = TotalCost + (GF.Cdecimal(customDataGridView1.Rows[i].Cells["Cost"].Value.ToString()) * GF.Cdecimal(customDataGridView1.Rows[i].Cells["Quantity"].Value));
                        }
                        if (System.Convert.ToString(customDataGridView1.Rows[i].Cells["ExtPrice"].Value) != "")
                        {
                            SubTotal = SubTotal + GF.Cdecimal(customDataGridView1.Rows[i].Cells["ExtPrice"].Value.ToString());
                        }
                        if (System.Convert.ToString(customDataGridView1.Rows[i].Cells["TaxAmount"].Value) != "")
                        {
                            Tax = Tax + GF.Cdecimal(customDataGridView1.Rows[i].Cells["TaxAmount"].Value);
                        }
                    }

                    // Now calculate the Total Amount Including Tax
                    Total = SubTotal + Tax;

                    // The average markup comes from the whole estimate's cost and subtotal, not
                    // from an average of the per-row markups. For example, a total cost of 25 and
                    // a subtotal of 38 are passed straight to GF.getCalculate_Markup.
                    AverageMarkup = GF.getCalculate_Markup(TotalCost, SubTotal);
                    txtTotalCost.Text = TotalCost.ToString("C");
                    txtAverageMarkup.Text = AverageMarkup + "%";
                    txtTotalWithoutTax.Text = SubTotal.ToString("C");
                    txtTax.Text = Tax.ToString("C");
                    txtTotal.Text = Total.ToString("C");
                }
                else
                {
                    // These zeros match the values Edit_Estimate_Load writes at start-up.
                    txtAverageMarkup.Text = "0%";
                    txtTotalCost.Text = (GF.Cdecimal(0)).ToString("c");
                    txtTotal.Text = (GF.Cdecimal(0)).ToString("c");
                    txtTax.Text = (GF.Cdecimal(0)).ToString("c");
                    txtTotalWithoutTax.Text = (GF.Cdecimal(0)).ToString("c");
                }
            }
            catch (Exception ex)
            {
                objError err = new objError();
                err.Function = "CalculateEstimateTotals - Estimate.cs";
                err.ExceptionMessage = ex.Message;
                err.ExceptionSource = ex.Source;
                err.ExceptionStackTrace = ex.StackTrace;
                err.GetScreenShot();

                // Message
                Helpers.Help.MessageSystem.ErrorManager MsgMgr = new Helpers.Help.MessageSystem.ErrorManager();
                MsgMgr.DisplayError(err, "", false, false);

                MessageBox.Show("There was an error calculating invoice totals! ");
            }
        }

        /// <summary>
        /// Records the cell being edited for CellEndEdit, which reads its row and column from this
        /// field.
        /// </summary>
        private void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            dgvcell = customDataGridView1.CurrentCell;
        }

        /// <summary>
        /// Deleting rows can leave the grid empty or unbalanced. The controls are re-enabled or
        /// disabled, and the totals recomputed, so the boxes match the remaining rows.
        /// </summary>
        private void customDataGridView1_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            RefreshControls(); // handles the enabeling / disabeling of controls based on what current cell and whatnot
            CalculateEstimateTotals();
        }

        /// <summary>
        /// Checks the header fields in this order: customer, job, name, estimate date, expiry date.
        /// At the first missing field it warns, focuses that control and returns false. Save goes
        /// ahead only when this returns true. The item grid is not checked.
        /// </summary>
        private Boolean ValidateForm()
        {
            try
            {
                //* Make sure everything is filled out correctly. This is the Master Validation Function, if any of these fail it will fail the entire validation
                if (cbxCustomerName.SelectedIndex < 0)
                {
                    MessageBox.Show("Customer is required.", "Required!!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cbxCustomerName.Focus();
                    return false;
                }

                // Check the Job
                if (cbxJobName.SelectedIndex < 0)
                {
                    MessageBox.Show("Job is required.", "Required!!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cbxJobName.Focus();
                    return false;
                }

                // Check the estimate name
                if (txtEstimateName.Text == string.Empty)
                {
                    MessageBox.Show("Estimate name is required.", "Required!!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtEstimateName.Text = "";
                    txtEstimateName.Focus();
                    return false;
                }

                // Check the estimate date
                if (dtpEstimateDate.Text == string.Empty || dtpEstimateDate.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Estimate date is required.", "Required!!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpEstimateDate.Text = "";
                    dtpEstimateDate.Focus();
                    return false;
                }

                // Check the expiration date
                if (dtpEstimateExpiryDate.Text == string.Empty || dtpEstimateExpiryDate.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Estimate expiration date is required.", "Required!!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpEstimateExpiryDate.Text = "";
                    dtpEstimateExpiryDate.Focus();
                    return false;
                }
            }
            catch (Exception ex)
            {
                objError err = new objError();
                err.Function = "ValidateForm() - Estimate.cs";
                err.ExceptionMessage = ex.Message;
                err.ExceptionSource = ex.Source;
                err.ExceptionStackTrace = ex.StackTrace;
                err.GetScreenShot();

                // Message System
                Helpers.Help.MessageSystem.ErrorManager MsgMgr = new Helpers.Help.MessageSystem.ErrorManager();
                MsgMgr.DisplayError(err, "", false, false);
            }
            return true;
        }

        /// <summary>
        /// Wired to EditValueChanged, so any change of the selector value reloads the estimate. The
        /// value is Estimate_Id_Number because of the selector's ValueMember.
        /// </summary>
        private void cbxEstimate_SelectionChangeCommitted(object sender, EventArgs e)
        {

            if (cbxEstimate.EditValue != "")
            {
                    // The id is stored before binding because Save, Delete and Print all read
                    // inEstimate_Id, not the selector.
                    inEstimate_Id = new Guid(cbxEstimate.EditValue.ToString());
                    Bind_Estimate_Data(inEstimate_Id);
            }
        }

        /// <summary>
        /// Saves the header, then replaces the items. In Edit mode every stored item for the
        /// estimate is deleted and each grid row is inserted again with a new id. A failure partway
        /// through can therefore leave the estimate with fewer items than the grid shows.
        /// </summary>
        private void btnSaveChanges_Click(object sender, EventArgs e)
        {
            try
            {
                if (ValidateForm()) //* Make sure everything is filled out AS IT SHOULD BE!
                {
                    objEstimates est = new objEstimates();
                    est.jobID = new System.Guid(cbxJobName.SelectedValue.ToString());
                    est.estimateNumber = txtEstimateNumber.Text;
                    est.estimateName = txtEstimateName.Text;
                    est.estimateCreateDate = System.Convert.ToDateTime(dtpEstimateDate.Text);
                    est.estimateExipryDate = System.Convert.ToDateTime(dtpEstimateExpiryDate.Text);
                    est.note = txtNote.Text;
                    est.status = 1;
                    // Cost, average markup, subtotal and tax are parsed back from the total text
                    // boxes, with the "%" removed from the markup. They are only correct if
                    // CalculateEstimateTotals ran after the last grid change.
                    est.cost = GF.Cdecimal(txtTotalCost.Text);
                    est.average_gp = GF.Cdecimal(txtAverageMarkup.Text.Replace("%", ""));
                    est.total = GF.Cdecimal(txtTotalWithoutTax.Text);
                    est.tax = GF.Cdecimal(txtTax.Text);
                    est.private_note = txtPrivate_Note.Text;
                    est.details_note = txtDetails_Note.Text;
                    est.modifiedDate = System.DateTime.Now;
                    est.creationDate = System.DateTime.Now;
                    est.User_Id_Number = Current_User.User_Id_Number;
                    // With no tax group selected, Guid.Empty is stored.
                    if (cbxSalesTax.SelectedIndex > -1)
                    {
                        est.Sales_Tax_Group_Id_Number = new Guid(cbxSalesTax.SelectedValue.ToString());
                    }
                    else {
                        est.Sales_Tax_Group_Id_Number = System.Guid.Empty;
                    }

                    int finalResult = 0;
                    int itemResult = 0;

                    if (Estimate_Mode == "Create")
                    {
                        // A new Guid is generated here and kept in inEstimate_Id, so the item rows
                        // below are linked to it.
                        est.estimateID = Guid.NewGuid();
                        finalResult = est.InsertEstimate(est);
                        inEstimate_Id = est.estimateID;
                    }

                    if (Estimate_Mode == "Edit")
                    {
                        // Update and item deletion both use inEstimate_Id, which comes from the
                        // constructor or the estimate selector.
                        est.estimateID = inEstimate_Id;
                        finalResult = est.UpdateEstimate(est, est.estimateID);

                        // Delete old items
                        estimateitem.DeleteEstimateItems(est.estimateID);
                    }

                    // Save the items to the estimate item table
                    if (customDataGridView1.Rows.Count > 0)
                    {
                        // The grid's last row is skipped. Each remaining row becomes one item, and
                        // empty cells are stored as 0. The shared estimateitem object is refilled
                        // for each row rather than created anew.
                        for (int i = 0; i < (customDataGridView1.Rows.Count) - 1; i++)
                        {
                            decimal price = 0;
                            decimal cost = 0;
                            decimal tax = 0;
                            decimal gp = 0;
                            decimal quantity = 0;

                            if (System.Convert.ToString(customDataGridView1.Rows[i].Cells["Price"].Value) != "") { price = GF.Cdecimal(customDataGridView1.Rows[i].Cells["Price"].Value.ToString()); }
                            if (System.Convert.ToString(customDataGridView1.Rows[i].Cells["Cost"].Value) != "") { cost = GF.Cdecimal(customDataGridView1.Rows[i].Cells["Cost"].Value.ToString()); }
                            if (System.Convert.ToString(customDataGridView1.Rows[i].Cells["TaxAmount"].Value) != "") { tax = GF.Cdecimal(customDataGridView1.Rows[i].Cells["TaxAmount"].Value); }
                            if (System.Convert.ToString(customDataGridView1.Rows[i].Cells["Markup"].Value) != "") { gp = GF.Cdecimal(customDataGridView1.Rows[i].Cells["Markup"].Value.ToString().Replace("%", "")); }
                            if (System.Convert.ToString(customDataGridView1.Rows[i].Cells["Quantity"].Value) != "") { quantity = GF.Cdecimal(customDataGridView1.Rows[i].Cells["Quantity"].Value); }

                            // Every saved item gets a fresh id, so item ids change on each save in
                            // Edit mode.
                            estimateitem.estimateItemID = System.Guid.NewGuid();
                            estimateitem.estimateID = est.estimateID;
                            estimateitem.item = System.Convert.ToString(customDataGridView1.Rows[i].Cells["Description"].Value);
                            estimateitem.reference = System.Convert.ToString(customDataGridView1.Rows[i].Cells["Item"].Value);
                            estimateitem.price = price;
                            estimateitem.cost = cost;
                            estimateitem.tax = tax;
                            estimateitem.gpPercentage = gp;
                            estimateitem.quantity = quantity;
                            estimateitem.creationDate = System.DateTime.Now;
                            itemResult = estimateitem.InsertEstimateItem(estimateitem);
                        }
                    }
                    // itemResult holds only the last item insert's result. With no item rows it
                    // stays 0, and the else branch runs even after the header was written. On
                    // success the form closes.
                    if (finalResult == 1 & itemResult == 1)
                    {
                        MessageBox.Show("Save was successful!");
                        this.Close();
                    }
                    else
                    {
                        MessageBox.Show("We could not save the estimate!");
                    }
                }
            }
            catch (Exception ex)
            {
                objError err = new objError();
                err.Function = "btnSaveChanges_Click - Estimate.cs";
                err.ExceptionMessage = ex.Message;
                err.ExceptionSource = ex.Source;
                err.ExceptionStackTrace = ex.StackTrace;
                err.GetScreenShot();

                // Message System
                Helpers.Help.MessageSystem.ErrorManager MsgMgr = new Helpers.Help.MessageSystem.ErrorManager();
                MsgMgr.DisplayError(err, "There was an error saving changes to the estimate.", false, true);
            }
        }

        /// <summary>
        /// Deletes the estimate held in inEstimate_Id and reports whether the delete returned 1.
        /// The button is only shown in Edit mode.
        /// </summary>
        private void btnDeleteEstimate_Click(object sender, EventArgs e)
        {
            try
            {
                int final = estimate.DeleteEstimate(inEstimate_Id);
                if (final == 1)
                {
                    MessageBox.Show("Estimate was deleted successfully!");
                }
                else
                {
                    MessageBox.Show("There was a problem deleting this estimate.");
                }
                // The form closes whether or not the delete succeeded.
                this.Close();
            }
            catch (Exception ex)
            {
                objError err = new objError();
                err.Function = "btnDeleteEstimate_Click - Estimate.cs";
                err.ExceptionMessage = ex.Message;
                err.ExceptionSource = ex.Source;
                err.ExceptionStackTrace = ex.StackTrace;
                err.GetScreenShot();

                // Message
                Helpers.Help.MessageSystem.ErrorManager MsgMgr = new Helpers.Help.MessageSystem.ErrorManager();
                MsgMgr.DisplayError(err, "", false, false);
                MessageBox.Show("There was an error deleting the estimate!");
            }
        }

        /// <summary>
        /// Clicking an Item cell opens the item picker under that row. Clicking any other column
        /// hides it.
        /// </summary>
        private void customDataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (customDataGridView1.CurrentCell.ColumnIndex == 0)
            {
                ShowItemPanel(true);
            }
            else
            {
                ShowItemPanel(false);
            }
        }
        private void picItemClose_Click(object sender, EventArgs e)
        {
            ShowItemPanel(false);
        }
        /// <summary>
        /// Moving into any column other than Item hides the picker, including when the keyboard is
        /// used.
        /// </summary>
        private void customDataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (customDataGridView1.CurrentCell.ColumnIndex > 0)
            {
                pnlItems.Visible = false;
            }
        }
        /// <summary>
        /// Loads the double-clicked catalogue item into the main grid's current row, then closes
        /// the picker.
        /// </summary>
        private void dgvPnlItems_DoubleClick(object sender, EventArgs e)
        {
            LoadItem(dgvPnlItems.Rows[dgvPnlItems.CurrentRow.Index].Cells["ReferenceNumber"].Value.ToString(), customDataGridView1.CurrentRow.Index);
            ShowItemPanel(false);
        }
        /// <summary>
        /// Only Create mode reacts to a customer change. A Guid.Empty value opens the customer
        /// creation form as a sibling MDI child and clears the selection. Any other value rebinds
        /// the jobs. In Edit mode the job list is not rebound when the customer changes.
        /// </summary>
        private void cbxCustomerName_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                if (Estimate_Mode == "Create")
                {
                    // Check for Add value
                    if (System.Convert.ToString(cbxCustomerName.SelectedValue) == System.Guid.Empty.ToString())
                    {
                        // go ahead and call the create guy.
                        Create_Customer create_cust = new Create_Customer();
                        create_cust.MdiParent = this.MdiParent;
                        create_cust.Show();
                        cbxCustomerName.SelectedIndex = -1;
                    }
                    else
                    {
                        // BindJobs also clears the job choice, so RefreshControls below locks the
                        // grid and buttons again until a job is picked.
                        BindJobs();
                    }
                }

                RefreshControls();
            }
            catch (Exception ex)
            {
                MessageBox.Show("There was an error loading Jobs and Customer information.");
            }
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Opens the print panel for inEstimate_Id inside this form. In Create mode that id is only
        /// set once a save has run.
        /// </summary>
        private void btnDeliverEstimate_Click(object sender, EventArgs e)
        {
            Helpers.Print_Estimate obj_PrintEstimate = new Helpers.Print_Estimate(inEstimate_Id);

            // The panel is placed so its bottom-right corner meets the form's bottom-right corner.
            // For example, a form 880 wide and a panel 300 wide put the panel's left edge at 580.
            int xCoordinate = this.Width - obj_PrintEstimate.Width;
            int yCoordinate = this.Height - obj_PrintEstimate.Height;

            obj_PrintEstimate.Location = new System.Drawing.Point(xCoordinate, yCoordinate);


            this.Controls.Add(obj_PrintEstimate);
            obj_PrintEstimate.BringToFront();
            obj_PrintEstimate.Visible = true;
        }
        private void cbxSalesTax_SelectionChangeCommitted(object sender, EventArgs e)
        {
            SalesTaxChanged();
        }

        /// <summary>
        /// Updates TaxRate from the selected group and reapplies tax to the grid. With no
        /// selection, or a null value, TaxRate keeps its previous value and the grid is left alone.
        /// </summary>
        private void SalesTaxChanged()
        {
            try
            {
                // Change the tax percentage
                objSalesTaxGroup tax = new objSalesTaxGroup();
                if (cbxSalesTax.SelectedIndex > -1)
                {
                    if (cbxSalesTax.SelectedValue != null)
                    {
                        Guid id = new Guid(cbxSalesTax.SelectedValue.ToString());
                        // The group total is a percentage, and dividing by 100 gives the factor.
                        // For example, a group totalling 8.25 gives a TaxRate of 0.0825.
                        TaxRate = tax.getSalesTaxGroupPercentageTotal(id) / 100;
                        ReCalculateTaxes();
                    }
                }
            }
            catch (Exception ex)
            {
                objError err = new objError();
                err.Function = "SalesTaxChanged() - Estimate.cs";
                err.ExceptionMessage = ex.Message;
                err.ExceptionSource = ex.Source;
                err.ExceptionStackTrace = ex.StackTrace;
                err.GetScreenShot();

                // Message
                Helpers.Help.MessageSystem.ErrorManager MsgMgr = new Helpers.Help.MessageSystem.ErrorManager();
                MsgMgr.DisplayError(err, "", false, false);

                MessageBox.Show("There was an error changing the tax group.");
            }
        }
        /// <summary>
        /// Applies TaxRate to every taxed row, clears untaxed rows, and then recomputes the totals.
        /// Taxed rows whose extended price is 0 keep whatever tax amount they had.
        /// </summary>
        private void ReCalculateTaxes()
        {
            // This function will apply tax or remove tax from the datagrid.
            try
            {
                if (customDataGridView1.Rows.Count > 0)
                {
                    // The loop stops before the new-row placeholder. A row whose ExtPrice cell was
                    // never set holds null, which reads as 0.
                    for (int i = 0; i < customDataGridView1.Rows.Count - 1; i++)
                    {
                        Boolean isTax = System.Convert.ToBoolean(customDataGridView1.Rows[i].Cells["Taxed"].Value);
                        decimal extPrice = GF.Cdecimal(customDataGridView1.Rows[i].Cells["ExtPrice"].Value);
                        if (isTax && (extPrice > 0))
                        {
                            customDataGridView1.Rows[i].Cells["TaxAmount"].Value = Math.Round(extPrice * TaxRate, 2);
                        }
                        if (!isTax)
                        {
                            customDataGridView1.Rows[i].Cells["TaxAmount"].Value = "";
                        }
                    }
                    CalculateEstimateTotals();
                }
            }
            catch (Exception ex)
            {
                objError err = new objError();
                err.Function = "ReCalculateTaxes() - Estimate.cs";
                err.ExceptionMessage = ex.Message;
                err.ExceptionSource = ex.Source;
                err.ExceptionStackTrace = ex.StackTrace;
                err.GetScreenShot();

                // Message
                Helpers.Help.MessageSystem.ErrorManager MsgMgr = new Helpers.Help.MessageSystem.ErrorManager();
                MsgMgr.DisplayError(err, "", false, false);
                MessageBox.Show("There was an error recalculating the taxes.");
            }
        }

        #region Monitoring Database Changes

        /// <summary>
        /// Starts from the change stamp as it stands when the form is built. Only changes after
        /// that cause a rebind.
        /// </summary>
        System.DateTime DBMonitor = gblSystem.LastDatabaseChange;
        /// <summary>
        /// Creates a fresh timer on each call. Load calls this once, and the timer is stopped and
        /// disposed when the form closes.
        /// </summary>
        private void MonitorDatabaseChanges()
        {
            Timer timer1 = new Timer();
            timer1.Tick += new EventHandler(DatabaseChangeEvent);
            // The stamp is checked once per second.
            timer1.Interval = 1000; //milliseconds
            timer1.Start();
            // The anonymous handler captures this timer, so each timer is stopped on close even
            // though no field holds it.
            this.FormClosed += delegate { timer1.Stop(); timer1.Dispose(); };
        }
        /// <summary>
        /// Timer tick. It compares the global change stamp with the last one this form handled.
        /// </summary>
        public void DatabaseChangeEvent(object source, EventArgs e)
        {
            System.DateTime lastDBChange = gblSystem.LastDatabaseChange;
            // The rebinds below replace the customer, job, sales tax and item lists and clear or
            // change what was selected, so each choice is restored after its bind. A list with
            // nothing chosen has a null value and stays cleared. TaxRate and the grid rows are
            // left as they are.
            if (DBMonitor != lastDBChange) // verify the DataBase is unchanged
            {
                object customerId = cbxCustomerName.SelectedValue;
                object jobId = cbxJobName.SelectedValue;
                object salesTaxId = cbxSalesTax.SelectedValue;
                // Refresh the Form. - Only important things
                BindCustomers();
                if (customerId != null) { cbxCustomerName.SelectedValue = customerId; }
                BindJobs();
                if (jobId != null) { cbxJobName.SelectedValue = jobId; }
                BindSalesTax();
                if (salesTaxId != null) { cbxSalesTax.SelectedValue = salesTaxId; }
                BindItems();
                // The stamp is recorded only after the rebind, so each change is handled once.
                DBMonitor = lastDBChange;
            }
        }

        #endregion

        /// <summary>
        /// A Guid.Empty job value opens the job form as a sibling MDI child and clears the choice.
        /// This runs in either mode. RefreshControls then enables or disables the grid and buttons
        /// according to whether a job is now selected.
        /// </summary>
        private void cbxJobName_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Check for Add value
            if (System.Convert.ToString(cbxJobName.SelectedValue) == System.Guid.Empty.ToString())
            {
                // go ahead and call the create guy.
                Cyrofen.Jobs.Jobs_Customer create_job = new Cyrofen.Jobs.Jobs_Customer();
                create_job.MdiParent = this.MdiParent;
                create_job.Show();
                cbxJobName.SelectedIndex = -1;
            }
            RefreshControls();
        }

        /// <summary>
        /// Records the usage window for this screen, from the time text captured when the form was
        /// built to the close time.
        /// </summary>
        private void Estimate_FormClosed(object sender, FormClosedEventArgs e)
        {
            ReportingDatabase rpt = new ReportingDatabase();
            rpt.StartRecordUsage(Usage_Start, System.DateTime.Now.ToString(), "Estimate");
        }
    }
}
