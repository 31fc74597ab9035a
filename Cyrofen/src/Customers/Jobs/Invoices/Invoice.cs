/*
 * Drives the invoice window in the mode given to the constructor. "Create" starts a new invoice
 * where the user picks customer, job, items and tax group; "View" fills a read-only form from the
 * invoice picked in the lookup; any other mode, such as "Edit", skips both setup blocks at load
 * and matters mostly when saving. Line items live in customDataGridView1 as currency and percent
 * text, and cell edits, picks from the floating catalog panel and rows imported from the job's
 * billable hours and products all end in CalculateInvoiceTotals, which rewrites the read-only
 * total boxes. Those boxes and TaxRate are shared state: each row's tax is its extended price
 * times TaxRate, and saving reads the totals back from the boxes. Saving writes the invoice
 * header, replaces its items, records the tax group and marks imported billable sources as billed,
 * while a one-second timer rebinds the lists whenever the global last-change time moves.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using Cyrofen.Backend;
using Cyrofen.Backend.Objects;
using DevExpress.XtraEditors.Controls;
using System.Runtime.InteropServices;
using Cyrofen.Backend.General;
using System.Threading;
using Cyrofen.Helpers.Help.MessageSystem;
using DevExpress.Utils;
using Cyrofen.Jobs;

using Cyrofen.Customers;

using ShadowPanel;
using Cyrofen.Backend.Database;
using Cyrofen.Helpers;
using Cyrofen.Bank.Payments;

namespace Cyrofen.Customers.Jobs.Invoices
{
    public partial class Invoice : Form
    {
        /// <summary>
        /// Sales tax as a fraction, not a percent: SalesTaxChanged divides the group's percentage
        /// total by 100, so 8.25 becomes 0.0825. It starts at 0 and keeps its last value when no
        /// group is chosen, so items taxed before a group is picked get a tax amount of 0 until
        /// ReCalculateTaxes runs.
        /// </summary>
        private decimal TaxRate;
        /// <summary>
        /// Compared as an exact, case-sensitive string against "Create", "View" and "Edit"
        /// throughout. A value matching none of them skips both setup blocks in the Load handler,
        /// and the save then writes no invoice header.
        /// </summary>
        string Invoice_Mode;
        /// <summary>
        /// The invoice the window is working on. It comes from the constructor, is replaced when
        /// another invoice is picked in the lookup, and is set to the new id after a save; void,
        /// print and payment all act on it, so they use Guid.Empty until one of those has happened.
        /// </summary>
        Guid inInvoice_Id;
        /// <summary>
        /// Captured in CellBeginEdit and read in CellEndEdit to learn which row and column were
        /// edited; CellEndEdit reads it without a null check, so it relies on a begin-edit having
        /// come first.
        /// </summary>
        System.Windows.Forms.DataGridViewCell dgvcell;

        //Load database of predefined items to add to DataGrid
        System.Data.DataTable dtItems;

        /// <summary>
        /// One item object reused for every grid row on save: each pass overwrites all its fields
        /// and gives it a fresh id before InsertInvoiceItem. The Edit save also uses it to delete
        /// the invoice's old items first.
        /// </summary>
        Cyrofen.Backend.Objects.objInvoiceItems invoiceitem = new Cyrofen.Backend.Objects.objInvoiceItems();
        /// <summary>
        /// Used only for queries and actions keyed by id (next number, invoice list, invoice items,
        /// void); the record that is saved is a separate objInvoice built in btnSaveChanges_Click.
        /// </summary>
        Cyrofen.Backend.Objects.objInvoice invoice = new Cyrofen.Backend.Objects.objInvoice();
        /// <summary>
        /// Autocomplete source for the Item column, filled with every catalog reference number by
        /// BindItems, which only appends to it.
        /// </summary>
        System.Windows.Forms.AutoCompleteStringCollection ACSCItems =
            new System.Windows.Forms.AutoCompleteStringCollection();

        /// <summary>
        /// Shared helper for turning cell and box text into decimals and for the markup and price
        /// formulas; every money calculation in the form goes through it.
        /// </summary>
        Cyrofen.Backend.General.General_Functions GF = new Cyrofen.Backend.General.General_Functions();

        //BEGIN - SUPER LOG
        string Usage_Start = DateTime.Now.ToString();
        //END - SUPER LOG

        //SPOCK - Monitors for database changes
        DateTime DBMonitor = gblSystem.LastDatabaseChange;
        //SPOCK - Monitors for database changes

        public Invoice(string Mode, Guid Invoice_Id)
        {
            // InitializeComponent must run first: it creates every control and wires the Load
            // handler, which then reads the mode and id stored here.
            InitializeComponent();
            Invoice_Mode = Mode;
            inInvoice_Id = Invoice_Id;
        }

        /// <summary>
        /// Setting ThrowException to false stops the grid from raising the exception for a cell
        /// value it cannot format or parse; nothing is reported and the grid carries on.
        /// </summary>
        private void DataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs anError)
        {

            anError.ThrowException = false;

        }

        /// <summary>
        /// Setup runs in a fixed order: default totals, then the mode block. In View mode, setting
        /// cbxInvoice.EditValue fires EditValueChanged, which loads the whole invoice
        /// synchronously, so Check_Invoice_Payment after it sees the loaded grand total.
        /// </summary>
        private void Edit_Invoice_Load(object sender, EventArgs e)
        {
            try
            {
                // RefreshControls runs before any list is bound, so outside View mode the job
                // list, grid and save button start disabled.
                RefreshControls();
                // The polling timer is started for every mode, View included.
                MonitorDatabaseChanges();

                //Set Default vaules
                txtAverageMarkup.Text = "0%";
                // Zero goes through the same Cdecimal-and-currency path that
                // CalculateInvoiceTotals uses, so the empty form shows totals in the same format,
                // for example $0.00 under a US culture.
                txtTotalCost.Text = GF.Cdecimal("0").ToString("c");
                txtTotal.Text = GF.Cdecimal("0").ToString("c");
                txtTax.Text = GF.Cdecimal("0").ToString("c");
                txtTotalWithoutTax.Text = GF.Cdecimal("0").ToString("c");

                //If in create mode, create bind data and disable controls
                if (Invoice_Mode == "Create")
                {
                    this.Text = "Create Invoice";

                    pnlSelectInvoice.Visible = false;
                    // Defaults the date to today; ValidateForm later rejects only an empty date
                    // text.
                    dtpInvoiceDate.DateTime = System.DateTime.Today;

                    // The number shown is whatever getInvoiceNumber returns when the form loads;
                    // the save parses this text with Convert.ToInt32 and stores it.
                    txtInvoiceNumber.Text = Convert.ToString(invoice.getInvoiceNumber());
                    BindCustomers();
                    btnVoidInvoice.Enabled = false;
                    BindSalesTax();
                    // BindSalesTax has just left no group selected, so this call finds
                    // SelectedIndex -1 and TaxRate stays 0 until the user picks a group.
                    SalesTaxChanged();
                    btnInvoicePayment.Enabled = false;

                    // The billable items tab stays hidden until Load_Billable_Items finds hours or
                    // products for a chosen job and the user agrees to add them.
                    xtraTabPage4.PageVisible = false;

                    btnDeliverEstimate.Enabled = false;

                    // Loads the catalog into dtItems, the autocomplete list and the floating
                    // picker, all of which LoadItem and the Item column depend on.
                    BindItems();

                    // The company name is spliced into the default terms text; the user can still
                    // edit it, and it is saved as the details note.
                    txtDetails_Note.Text = "Customer acknowledges receipt of the above goods or services in the quantities and prices shown and agrees to pay " + objCompany.Company_Name + " in accordance with the Credit Agreement Terms and Conditions, the prior disclosure of which is acknowledged. Past due invoices will accrue interest at 1.5% per month.";

                }


                //If in View mode, disable controls and bind data
                if (Invoice_Mode == "View")
                {
                    this.Text = "View Invoice";

                    // Customer and job cannot change on a viewed invoice; every text field and the
                    // grid are made read-only below as well, and save is hidden rather than
                    // disabled.
                    cbxCustomerName.Enabled = false;
                    cbxJobName.Enabled = false;

                    pnlSelectInvoice.Visible = true;

                    customDataGridView1.ReadOnly = true;
                    btnSaveChanges.Visible = false;

                    txtInvoiceName.ReadOnly = true;
                    txtPONumber.ReadOnly = true;

                    txtNote.Properties.ReadOnly = true;
                    txtDetails_Note.Properties.ReadOnly = true;
                    txtPrivate_Note.Properties.ReadOnly = true;

                    // The tax list is bound so Bind_Invoice_Data can show the saved group, but it
                    // is disabled, so TaxRate is never set in View and the stored tax amounts are
                    // shown as loaded.
                    BindSalesTax();
                    cbxSalesTax.Enabled = false;

                    btnDeliverEstimate.Enabled = true;

                    BindItems();

                    // All invoices feed the lookup; ValueMember is the id column, so EditValue
                    // holds an invoice id while DisplayMember shows its number.
                    DataTable Invoices = invoice.getInvoices();

                    cbxInvoice.Properties.PopupWidth = 450;
                    // OnlyInPopup with AutoSearchColumnIndex 0 makes typing search the Number
                    // column inside the dropdown.
                    cbxInvoice.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.OnlyInPopup;
                    cbxInvoice.Properties.AutoSearchColumnIndex = 0;
                    cbxInvoice.Properties.DisplayMember = "Invoice_Number";
                    cbxInvoice.Properties.ValueMember = "Invoice_Id_Number";
                    cbxInvoice.Properties.DataSource = Invoices;

                    // Guid.Empty means View was opened without a target invoice, so nothing is
                    // loaded until the user picks one in the lookup.
                    if (inInvoice_Id != Guid.Empty)
                    {
                        cbxInvoice.EditValue = inInvoice_Id;
                    }

                    // Payment starts disabled; Check_Invoice_Payment turns it on only when there
                    // are no payments or they sum to less than the grand total.
                    btnInvoicePayment.Enabled = false;
                    Check_Invoice_Payment();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("There was an error try to open the Invoice Screen! " + ex.Message);
            }

        }



        /// <summary>
        /// Rebuilds the catalog cache from objManageItems. dtItems is the table LoadItem searches
        /// by ReferenceNumber, and the same table is bound to dgvPnlItems, whose columns read
        /// ItemName, ReferenceNumber and ItemCategoryName.
        /// </summary>
        private void BindItems()
        {

            objManageItems MI = new objManageItems();

            dtItems = MI.GetAllItems();

            //Add items to AutoComplete stringCollection, add basic property to ACSCItems
            for (int i = 0; i < dtItems.Rows.Count; i++)
            {
                // Each reference number becomes an autocomplete suggestion for the Item column;
                // dataGridView1_EditingControlShowing attaches the list.
                ACSCItems.Add(dtItems.Rows[i]["ReferenceNumber"].ToString());
            }

            //Throw database items into ItemPanel
            dgvPnlItems.DataSource = dtItems;

        }

        /// <summary>
        /// Fills the whole form from a stored invoice. Order matters: customers must be bound and
        /// one selected before BindJobs, which binds only when a customer is selected, and the job
        /// id can be applied only after that. The first row of getInvoiceInformation is assumed to
        /// exist; if none comes back the index throws and the error manager reports the load
        /// failure.
        /// </summary>
        private void Bind_Invoice_Data(Guid Invoice_Id)
        {
            try
            {

                // The grid is emptied first because Load_Datagrid writes data row i into grid row
                // i and assumes the grid starts empty.
                customDataGridView1.Rows.Clear();

                // This next-number text is overwritten a few lines below by the stored
                // Invoice_Number.
                txtInvoiceNumber.SelectedText = Convert.ToString(invoice.getInvoiceNumber());

                BindCustomers();

                DataTable dtInvoice = new DataTable();
                dtInvoice = invoice.getInvoiceInformation(Invoice_Id);

                // The customer is selected by id; BindCustomerInformation and BindJobs both read
                // this selection.
                cbxCustomerName.SelectedValue = dtInvoice.Rows[0]["Customer_Id_Number"];

                BindCustomerInformation();

                BindJobs();
                // The job can be set only now, after BindJobs has bound and cleared the list for
                // this customer.
                cbxJobName.SelectedValue = dtInvoice.Rows[0]["Job_Id_Number"];

                txtInvoiceName.Text = Convert.ToString(dtInvoice.Rows[0]["Description"]);
                txtInvoiceNumber.Text = Convert.ToString(dtInvoice.Rows[0]["Invoice_Number"]);
                txtPONumber.Text = Convert.ToString(dtInvoice.Rows[0]["PONumber"]);
                // Only the date part is shown; the date editor parses the short date string back.
                dtpInvoiceDate.Text = Convert.ToDateTime(dtInvoice.Rows[0]["Creation_Date"]).ToShortDateString();

                txtNote.Text = Convert.ToString(dtInvoice.Rows[0]["Note"]);
                txtPrivate_Note.Text = Convert.ToString(dtInvoice.Rows[0]["Private_Note"]);
                txtDetails_Note.Text = Convert.ToString(dtInvoice.Rows[0]["Details_Note"]);

                // Selecting the saved group here does not go through SalesTaxChanged, so TaxRate
                // is not recomputed; row taxes come from the stored items.
                cbxSalesTax.SelectedValue = dtInvoice.Rows[0]["Sales_Tax_Group_Id_Number"];

                this.Text = "Invoice: " + txtInvoiceNumber.Text;

                // Items are loaded last and end in CalculateInvoiceTotals, so the total boxes
                // reflect this invoice.
                Load_Datagrid(Invoice_Id);

            }
            catch (Exception ex)
            {

                // Failures are packed into objError with a screenshot and shown through
                // ErrorManager; the same pattern closes most methods in this form.
                objError oError = new objError();
                oError.Function = "Bind_Invoice_Data()";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();


                ErrorManager oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "There was an error loading the invoice.",false,true);
            }



        }

        /// <summary>
        /// Turns stored item rows into the grid's text form: money as currency strings, markup with
        /// a trailing percent, empty strings for missing values. The extended price is not read
        /// from storage but rebuilt as quantity times price, so quantity 3 and price 12.50 give
        /// $37.50.
        /// </summary>
        private void Load_Datagrid(Guid Invoice_Id)
        {
            DataTable invoiceitems = invoice.getInvoiceItems(Invoice_Id);

            string cost, extprice, price, markup, quantity, tax;
            try
            {
                for (int i = 0; i < invoiceitems.Rows.Count; i++)
                {
                    cost = "";
                    extprice = "";
                    price = "";
                    markup = "";
                    quantity = "";
                    tax = "";

                    // Convert.ToString turns DBNull into an empty string, so each check skips null
                    // columns and leaves that cell blank.
                    if (Convert.ToString(invoiceitems.Rows[i]["Cost"]) != "")
                    {
                        cost = GF.Cdecimal(invoiceitems.Rows[i]["Cost"]).ToString("C");
                    }

                    if (Convert.ToString(invoiceitems.Rows[i]["Price"]) != "")
                    {
                        price = GF.Cdecimal(invoiceitems.Rows[i]["Price"]).ToString("C");
                    }

                    if (Convert.ToString(invoiceitems.Rows[i]["Quantity"]) != "")
                    {
                        quantity = Convert.ToString(invoiceitems.Rows[i]["Quantity"]);
                    }

                    if (Convert.ToString(invoiceitems.Rows[i]["GP_Percentage"]) != "")
                    {
                        markup = Convert.ToString(invoiceitems.Rows[i]["GP_Percentage"]) + "%";
                    }

                    if (Convert.ToString(invoiceitems.Rows[i]["Tax"]) != "")
                    {
                        tax = Convert.ToString(invoiceitems.Rows[i]["Tax"]);
                    }



                    // Both quantity and price must be present; the non-short-circuit & evaluates
                    // both sides, which only repeats two string comparisons.
                    if (Convert.ToString(invoiceitems.Rows[i]["Quantity"]) != "" & Convert.ToString(invoiceitems.Rows[i]["Price"]) != "")
                    {
                        extprice = (GF.Cdecimal(invoiceitems.Rows[i]["Quantity"]) * GF.Cdecimal(invoiceitems.Rows[i]["Price"])).ToString("c");
                    }

                    

                    // The appended row sits at index i because Bind_Invoice_Data cleared the grid
                    // before this loop.
                    customDataGridView1.Rows.Add();

                    // A reference stored as the literal text NULL is shown as an empty Item cell;
                    // a real DBNull already converts to empty.
                    if (Convert.ToString(invoiceitems.Rows[i]["Reference_Number"]) != "NULL")
                    {
                        customDataGridView1.Rows[i].Cells["Item"].Value = Convert.ToString(invoiceitems.Rows[i]["Reference_Number"]);
                    }
                    else
                    {
                        customDataGridView1.Rows[i].Cells["Item"].Value = "";
                    }

                    customDataGridView1.Rows[i].Cells["Description"].Value = Convert.ToString(invoiceitems.Rows[i]["Item_Name"]);
                    customDataGridView1.Rows[i].Cells["Quantity"].Value = quantity;
                    customDataGridView1.Rows[i].Cells["Cost"].Value = cost;
                    customDataGridView1.Rows[i].Cells["Price"].Value = price;
                    customDataGridView1.Rows[i].Cells["ExtPrice"].Value = extprice;
                    customDataGridView1.Rows[i].Cells["Markup"].Value = markup;
                    customDataGridView1.Rows[i].Cells["TaxAmount"].Value = tax;

                    // The test is on text: only a tax that converts to exactly "0" leaves Taxed
                    // unset, while an empty string marks the row taxed.
                    if (tax != "0")
                    {
                        customDataGridView1.Rows[i].Cells["Taxed"].Value = 1;
                    }
                }

                // Totals are recomputed once after all rows are in, not per row.
                CalculateInvoiceTotals();
            }
            catch (Exception ex)
            {
                objError oError = new objError();
                oError.Function = "Load_Datagrid() - Invoice.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();

                ErrorManager oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "There was an error loading the datagrid!",false,true);
            }

        }



        /// <summary>
        /// Binds the customer list with the customer id as the value. Binding a data source selects
        /// the first entry, so Create mode clears it to force an explicit choice; other modes keep
        /// that first entry until Bind_Invoice_Data or DatabaseChangeEvent sets the real one.
        /// </summary>
        private void BindCustomers()
        {

            try
            {
                objCustomer oC = new objCustomer();

                cbxCustomerName.DataSource = oC.CustomerComboBox();
                cbxCustomerName.DisplayMember = "Company_Name";
                cbxCustomerName.ValueMember = "Customer_Id_Number";

                if (Invoice_Mode == "Create")
                {
                    cbxCustomerName.SelectedIndex = -1;
                }

            }
            catch (Exception ex)
            {
                objError oError = new objError();
                oError.Function = "BindCustomers() - Invoice.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();

                ErrorManager oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "There was an error loading customers.",false,true);
            }

        }

        /// <summary>
        /// Rebinds the tax groups and always ends with nothing selected, so callers that need a
        /// group, such as Bind_Invoice_Data and DatabaseChangeEvent, set SelectedValue after this
        /// call.
        /// </summary>
        private void BindSalesTax()
        {

            try
            {
                objSalesTaxGroup oSTG = new objSalesTaxGroup();

                DataTable dt = oSTG.getAllTaxGroupsSimple();

                cbxSalesTax.DataSource = dt;
                cbxSalesTax.DisplayMember = "Group_Name";
                cbxSalesTax.ValueMember = "Sales_Tax_Group_Id_Number";
                cbxSalesTax.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                objError oError = new objError();
                oError.Function = "BindSalesTax() - Invoice.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();

                ErrorManager oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "There was an error loading Sales Tax.",false,true);
            }
        }

        /// <summary>
        /// Copies the selected customer's address into the disabled billing fields; with no
        /// customer selected it does nothing and leaves whatever was shown before.
        /// </summary>
        private void BindCustomerInformation()
        {
            try
            {
                if (cbxCustomerName.SelectedIndex >= 0)
                {
                    objCustomer oC = new objCustomer();
                    // SelectedValue holds the customer id from the bound list and is turned back
                    // into a Guid through its string form.
                    oC = oC.Load_Customer(new Guid(cbxCustomerName.SelectedValue.ToString()));

                    txtAddress.Text = oC.Address;
                    txtCity.Text = oC.City;
                    txtZip.Text = oC.Zip;
                    cbxState.SelectedValue = oC.State;
                }
            }
            catch (Exception ex)
            {
                objError oError = new objError();
                oError.Function = "BindCustomerInformation() - Invoice.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();

                ErrorManager oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "There was an error loading customer information.",false,true);
            }

        }
        /// <summary>
        /// Rebinds the job list for the selected customer and clears the job choice. With no
        /// customer selected the list is left untouched, and any exception is swallowed by the
        /// empty catch with no message.
        /// </summary>
        private void BindJobs()
        {

            try
            {
                if (cbxCustomerName.SelectedIndex >= 0)
                {
                    objJob oJ = new objJob();

                    cbxJobName.DataSource = oJ.JobsComboBox(new Guid(Convert.ToString(cbxCustomerName.SelectedValue)));
                    cbxJobName.DisplayMember = "JobName";
                    cbxJobName.ValueMember = "Job_Id_Number";
                    cbxJobName.SelectedIndex = -1;

                }

            }
            catch { }
        }

        /// <summary>
        /// Attaches autocomplete to the text box the grid shows while editing, only for column 0,
        /// the Item column. Suggestions come from ACSCItems and Append mode completes the typed
        /// text inline; CellEndEdit then looks the finished reference up through LoadItem.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender,
            DataGridViewEditingControlShowingEventArgs e)
        {

            try
            {

                // The single & evaluates CurrentCell.ColumnIndex even when the editing control is
                // not a text box.
                if (e.Control is DataGridViewTextBoxEditingControl &
                    customDataGridView1.CurrentCell.ColumnIndex == 0)
                {
                    TextBox tb = e.Control as TextBox;
                    tb.AutoCompleteMode = AutoCompleteMode.Append;
                    tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    tb.AutoCompleteCustomSource = ACSCItems;
                }
            }
            catch (Exception ex)
            {
                objError oError = new objError();
                oError.Function = "dataGridView1_EditingControlShowing - Invoice.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();

                ErrorManager oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "There was an error loading the autocomplete.",false,true);
            }
        }

        //Show Specialized panel for DataGridView

        private void ShowItemPanel(bool Display)
        {
            // The picker only appears in Create mode; a false argument or any other mode hides it.
            if (Display & Invoice_Mode == "Create")
            {

                int gridTop = customDataGridView1.Location.Y;
                int gridLeft = customDataGridView1.Location.X;
                int tabTop = xtraTabControl1.Location.Y;
                int tabLeft = xtraTabControl1.Location.X;

                //Set location relating to DataGrid and "panel"
                Rectangle rectangle = customDataGridView1.GetCellDisplayRectangle(0,
                    customDataGridView1.CurrentRow.Index, false);

                // The panel belongs to the form, so its top adds the cell rectangle inside the
                // grid, the grid's offset in the tab page and the tab control's offset on the
                // form, plus 25 pixels to clear the cell and tab header. A cell at Y 40 with
                // height 22, grid top 15 and tab top 259 gives 40+22+15+259+25 = 361.
                int panelTop = rectangle.Y + rectangle.Height + gridTop + tabTop + 25;
                // Left is the cell X plus the grid's left 7 plus the tab control's left 12, so a
                // cell at X 20 puts the panel at 39.
                int panelLeft = rectangle.X + gridLeft + tabLeft;

                // Width and height are fixed at the designer size of pnlItems, 347 by 270.
                pnlItems.SetBounds(panelLeft, panelTop, 347, 270);

                pnlItems.Visible = true;
            }
            else
            {
                pnlItems.Visible = false;
            }
        }

        //Load items into DataGrid
        private void LoadItem(string Reference, int DatagridRow)
        {
            // Fills grid row DatagridRow from the catalog entry whose reference matches
            // case-insensitively, with quantity 1 and a price derived from cost and catalog
            // markup. An unknown reference changes no cells, though totals are still recomputed.
            // The loop does not stop at a match, so if several catalog rows share a reference the
            // last one wins.
            try
            {
                // When the target is the grid's last row, a row is added first so a blank row
                // remains below the one being filled.
                if (customDataGridView1.Rows.Count == DatagridRow + 1)
                {
                    customDataGridView1.Rows.Add();
                }

                for (int i = 0; i < dtItems.Rows.Count; i++)
                {
                    if (dtItems.Rows[i]["ReferenceNumber"].ToString().ToLower() == Reference.ToLower())
                    {
                        decimal cost = GF.Cdecimal(dtItems.Rows[i]["ItemCost"]);
                        decimal gp = GF.Cdecimal(dtItems.Rows[i]["GP_Percentage"]);
                        // The unit price comes from the catalog cost and GP percentage through
                        // GF.getCalculate_Markup_Price; with quantity 1 the extended price equals
                        // it.
                        decimal price = GF.getCalculate_Markup_Price(cost, gp);
                        decimal extPrice = price;

                        customDataGridView1.Rows[DatagridRow].Cells["Item"].Value = dtItems.Rows[i]["ReferenceNumber"];
                        customDataGridView1.Rows[DatagridRow].Cells["Description"].Value = dtItems.Rows[i]["ItemName"];
                        customDataGridView1.Rows[DatagridRow].Cells["Quantity"].Value = "1";
                        customDataGridView1.Rows[DatagridRow].Cells["Cost"].Value = cost.ToString("C");
                        customDataGridView1.Rows[DatagridRow].Cells["Markup"].Value = gp + "%";
                        customDataGridView1.Rows[DatagridRow].Cells["Price"].Value = price.ToString("C");
                        customDataGridView1.Rows[DatagridRow].Cells["ExtPrice"].Value = extPrice.ToString("C");

                        // Tax applies only to catalog items flagged IsTaxable "1" with a positive
                        // price, at the current TaxRate: a $20.00 item at 0.0825 gives 1.65. With
                        // no group chosen TaxRate is 0, so the amount is 0 until ReCalculateTaxes
                        // runs.
                        if (dtItems.Rows[i]["IsTaxable"].ToString() == "1" & extPrice > 0)
                        {
                            // Taxed holds the text "true" or "false" here; Convert.ToBoolean in
                            // CellEndEdit and ReCalculateTaxes parses either.
                            customDataGridView1.Rows[DatagridRow].Cells["Taxed"].Value = "true"; 
                            customDataGridView1.Rows[DatagridRow].Cells["TaxAmount"].Value = Math.Round(extPrice * TaxRate , 2);
                        }
                        else
                        {
                            customDataGridView1.Rows[DatagridRow].Cells["Taxed"].Value = "false";
                            customDataGridView1.Rows[DatagridRow].Cells["TaxAmount"].Value = "0";                               
                        }
                    }
                }

                CalculateInvoiceTotals();

            }
            catch (Exception ex)
            {
                objError oError = new objError();
                oError.Function = "LoadItem() - Invoice.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();

                ErrorManager oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "There was an error loading invoice item.",false,true);
            }


        }



        /// <summary>
        /// Handles a finished edit in two ways. In the Item column a non-empty reference is loaded
        /// from the catalog. In any other column the row's money and number cells are checked, read
        /// back as decimals, and the row's other cells are rederived from the one that changed; tax
        /// and invoice totals follow.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                Validation VFY = new Validation();

                // Row and column come from the cell captured at CellBeginEdit rather than from the
                // event arguments.
                int colIndex = dgvcell.ColumnIndex;
                int rowIndex = dgvcell.RowIndex;

                if (colIndex == 0)
                {
                    if (Convert.ToString(customDataGridView1.Rows[rowIndex].Cells["Item"].Value) != "")
                    {
                        LoadItem(Convert.ToString(customDataGridView1.Rows[rowIndex].Cells["Item"].Value), rowIndex);
                    }
                }
                else
                {
                    //Validate currency in datagrid columns
                    if (VFY.Validate_Currency(Convert.ToString(customDataGridView1.Rows[rowIndex].Cells["Cost"].Value)) == false & Convert.ToString(customDataGridView1.Rows[rowIndex].Cells["Cost"].Value) != "")
                    {
                        // A cost that fails the currency check is reported and reset to 0.00; an
                        // empty cell skips the check.
                        MessageBox.Show("Please put in a correct cost. Example: 10.59", "Confused!",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        customDataGridView1.Rows[rowIndex].Cells["Cost"].Value = GF.Cdecimal("0.00").ToString("C");
                    }
                    if (VFY.Validate_Currency(Convert.ToString(customDataGridView1.Rows[rowIndex].Cells["Price"].Value)) == false & Convert.ToString(customDataGridView1.Rows[rowIndex].Cells["Price"].Value) != "")
                    {
                        MessageBox.Show("Please put in a correct price. Example: 10.59", "Confused!",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        customDataGridView1.Rows[rowIndex].Cells["Price"].Value = GF.Cdecimal("0.00").ToString("C");
                    }
                    if (VFY.Validate_Currency(Convert.ToString(customDataGridView1.Rows[rowIndex].Cells["ExtPrice"].Value)) == false & Convert.ToString(customDataGridView1.Rows[rowIndex].Cells["ExtPrice"].Value) != "")
                    {
                        MessageBox.Show("Please put in a correct price. Example: 10.59", "Confused!",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        customDataGridView1.Rows[rowIndex].Cells["ExtPrice"].Value = GF.Cdecimal("0.00").ToString("C");
                    }
                    //Validate Decimal in datagrid column
                    if (VFY.Validate_Decimal(Convert.ToString(customDataGridView1.Rows[rowIndex].Cells["Quantity"].Value)) == true & Convert.ToString(customDataGridView1.Rows[rowIndex].Cells["Quantity"].Value) != "")
                    {
                        MessageBox.Show("Please put in a correct quantity. Example: 12", "Confused!",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        customDataGridView1.Rows[rowIndex].Cells["Quantity"].Value = "1";
                    }
                    //Validate Decimal in datagrid column
                    if (VFY.Validate_Decimal(GF.Cdecimal(customDataGridView1.Rows[rowIndex].Cells["Markup"].Value).ToString()) == true & Convert.ToString(customDataGridView1.Rows[rowIndex].Cells["Markup"].Value) != "")
                    {
                        MessageBox.Show("Please put in a correct markup. Example: 10", "Confused!",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        customDataGridView1.Rows[rowIndex].Cells["Markup"].Value = "";
                    }



                    // Quantity defaults to 1, not 0, so a blank quantity still makes ExtPrice
                    // equal Price in the branches below; the other values default to 0.
                    decimal Cost = 0, Price = 0, ExtPrice = 0, Quantity = 1, Markup = 0;
                    if (Convert.ToString(customDataGridView1.Rows[rowIndex].Cells["Cost"].Value) != "")
                    {
                        Cost = GF.Cdecimal(customDataGridView1.Rows[rowIndex].Cells["Cost"].Value.ToString());
                    }
                    if (Convert.ToString(customDataGridView1.Rows[rowIndex].Cells["Price"].Value) != "")
                    {
                        Price = GF.Cdecimal(customDataGridView1.Rows[rowIndex].Cells["Price"].Value.ToString());
                    }
                    if (Convert.ToString(customDataGridView1.Rows[rowIndex].Cells["ExtPrice"].Value) != "")
                    {
                        ExtPrice = GF.Cdecimal(Convert.ToString(customDataGridView1.Rows[rowIndex].Cells["ExtPrice"].Value));
                    }
                    if (Convert.ToString(customDataGridView1.Rows[rowIndex].Cells["Quantity"].Value) != "")
                    {
                        Quantity = GF.Cdecimal(Convert.ToString(customDataGridView1.Rows[rowIndex].Cells["Quantity"].Value));
                    }
                    if (Convert.ToString(customDataGridView1.Rows[rowIndex].Cells["Markup"].Value) != "")
                    {
                        Markup = GF.Cdecimal(Convert.ToString(customDataGridView1.Rows[rowIndex].Cells["Markup"].Value));
                    }

                    // Convert.ToBoolean accepts the text "true" or "false", the integer 1 written
                    // by Load_Datagrid, and null, which gives false.
                    bool TaxBool = Convert.ToBoolean(customDataGridView1.Rows[rowIndex].Cells["Taxed"].Value);

                    //If quantity is changed
                    if (colIndex == 2 & ExtPrice > 0)
                    {

                        // Column 2 is Quantity. The extended price is rebuilt only when the row
                        // already has one, so a row without a price keeps its blank or zero value;
                        // 4 at $12.50 gives $50.00.
                        customDataGridView1.Rows[rowIndex].Cells["ExtPrice"].Value =
                            (Quantity * Price).ToString("C");
                    }

                    //If Cost is changed
                    if (colIndex == 3)
                    {
                        // Column 3 is Cost: the cost is reformatted, the markup recomputed from
                        // cost and current price, and the extended price rebuilt only when a price
                        // exists.
                        customDataGridView1.Rows[rowIndex].Cells["Cost"].Value = Cost.ToString("C");
                        customDataGridView1.Rows[rowIndex].Cells["Markup"].Value = GF.getCalculate_Markup(Cost, Price) + "%";
                        if (Price > 0)
                        {
                            customDataGridView1.Rows[rowIndex].Cells["ExtPrice"].Value = (Quantity * Price).ToString("C");
                        }
                    }

                    //If Price is changed
                    if (colIndex == 4)
                    {
                        // Column 4 is Price: the extended price follows as quantity times price,
                        // and the markup is recomputed from cost and the new price.
                        customDataGridView1.Rows[rowIndex].Cells["Price"].Value = Price.ToString("C");
                        customDataGridView1.Rows[rowIndex].Cells["ExtPrice"].Value = (Quantity * Price).ToString("C");
                        customDataGridView1.Rows[rowIndex].Cells["Markup"].Value = GF.getCalculate_Markup(Cost, Price) + "%";
                    }

                    //If ExtPrice is changed
                    if (colIndex == 5)
                    {
                        // Column 5 is Ext. Price: the unit price is backed out by dividing by
                        // quantity, so $50.00 over 4 gives $12.50. A quantity of 0 makes the
                        // division throw, which lands in the catch below and shows the error
                        // messages.
                        customDataGridView1.Rows[rowIndex].Cells["ExtPrice"].Value = ExtPrice.ToString("C");
                        customDataGridView1.Rows[rowIndex].Cells["Price"].Value = (ExtPrice / Quantity).ToString("C");
                        customDataGridView1.Rows[rowIndex].Cells["Markup"].Value = GF.getCalculate_Markup_Ext(Cost, Quantity, ExtPrice) + "%";
                    }

                    //If Markup is changed
                    if (colIndex == 6)
                    {
                        // Column 6 is Markup: the new percentage is shown with its sign, and price
                        // and extended price are rebuilt from cost and markup only when the row
                        // already has an extended price above 0.
                        customDataGridView1.Rows[rowIndex].Cells["Markup"].Value = Markup + "%";

                        if (ExtPrice > 0)
                        {
                            Price = GF.getCalculate_Markup_Price(Cost, Markup);
                            customDataGridView1.Rows[rowIndex].Cells["Price"].Value = Price.ToString("C");
                        }

                        if (ExtPrice > 0)
                        {
                            customDataGridView1.Rows[rowIndex].Cells["ExtPrice"].Value = (Quantity * Price).ToString("C");
                        }

                    }

                    // The tax follows the extended price as the branches above left it.
                    ExtPrice = GF.Cdecimal(Convert.ToString(customDataGridView1.Rows[rowIndex].Cells["ExtPrice"].Value));
                    // Taxed rows get the current extended price times TaxRate, rounded to cents
                    // with Math.Round's default midpoint-to-even rule; a taxed row whose extended
                    // price is 0 keeps its previous tax amount.
                    if (TaxBool == true & ExtPrice > 0)
                    {
                        customDataGridView1.Rows[rowIndex].Cells["TaxAmount"].Value =
                            Math.Round(ExtPrice * TaxRate, 2);
                    }

                    // Untaxed rows get an empty tax cell, which CalculateInvoiceTotals skips.
                    if (TaxBool == false)
                    {
                        customDataGridView1.Rows[rowIndex].Cells["TaxAmount"].Value = "";

                    }
                }

                // Runs after both branches, so an Item edit sums twice, since LoadItem also calls
                // it; the second pass gives the same figures.
                CalculateInvoiceTotals();

            }
            catch (Exception ex)
            {
                objError oError = new objError();
                oError.Function = "DataGridView1_CellEndEdit - Invoice.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();

                ErrorManager oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "There was an error modifying the item.",false,false);

                MessageBox.Show("There was an error modifying the item.");
            }
        }


        //Calculate invoice totals and update label
        private void CalculateInvoiceTotals()
        {

            // Sums each row's cost times quantity, its extended price and its tax amount, skipping
            // blank cells, and writes the results as currency. One row with cost 5, quantity 3,
            // extended price 30 and tax 2.48 gives total cost 15, subtotal 30, tax 2.48 and grand
            // total 32.48; the average markup comes from GF.getCalculate_Markup on the two sums.
            decimal totalCost = 0, Markup = 0, totalPrice = 0, totalTaxes = 0, totalInvoice = 0;

            try
            {
                // A grid with at most one row counts as empty, matching the trailing blank row,
                // and gets the zero defaults below.
                if (customDataGridView1.Rows.Count > 1)
                {

                    for (int i = 0; i < customDataGridView1.Rows.Count; i++)
                    {
                        if (Convert.ToString(customDataGridView1.Rows[i].Cells["Cost"].Value) != ""
                            & Convert.ToString(customDataGridView1.Rows[i].Cells["Quantity"].Value) != "")
                        {
                            totalCost = totalCost + (GF.Cdecimal(customDataGridView1.Rows[i].Cells["Cost"].Value.ToString()) *
                                GF.Cdecimal(customDataGridView1.Rows[i].Cells["Quantity"].Value));
                        }
                        if (Convert.ToString(customDataGridView1.Rows[i].Cells["ExtPrice"].Value) != "")
                        {
                            totalPrice = totalPrice + (GF.Cdecimal(customDataGridView1.Rows[i].Cells["ExtPrice"].Value.ToString()));
                        }
                        if (Convert.ToString(customDataGridView1.Rows[i].Cells["TaxAmount"].Value) != "")
                        {
                            totalTaxes = totalTaxes + (GF.Cdecimal(customDataGridView1.Rows[i].Cells["TaxAmount"].Value));
                        }

                    }

                    // The grand total is subtotal plus tax; the save stores subtotal and tax
                    // separately and does not read this box.
                    totalInvoice = totalPrice + totalTaxes;
                    Markup = GF.getCalculate_Markup(totalCost, totalPrice);

                    txtTotalCost.Text = totalCost.ToString("C");

                    txtAverageMarkup.Text = Markup.ToString() + "%";
                    txtTotalWithoutTax.Text = totalPrice.ToString("C");
                    txtTax.Text = totalTaxes.ToString("C");
                    txtTotal.Text = totalInvoice.ToString("C");

                }
                else
                {
                    //Set Default vaules
                    txtAverageMarkup.Text = "0%";
                    txtTotalCost.Text = GF.Cdecimal("0").ToString("c");
                    txtTotal.Text = GF.Cdecimal("0").ToString("c");
                    txtTax.Text = GF.Cdecimal("0").ToString("c");
                    txtTotalWithoutTax.Text = GF.Cdecimal("0").ToString("c");
                }

            }
            catch (Exception ex)
            {
                objError oError = new objError();
                oError.Function = "CalculateInvoiceTotals() - Invoice.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();

                ErrorManager oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "There was an error calculating invoice totals!",false,false);

                MessageBox.Show("There was an error calculating invoice totals! ");
            }


        }


        //Update tracking cell value of datagrid
        private void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {

            // Remembers the cell being edited; CellEndEdit reads its row and column from here.
            dgvcell = customDataGridView1.CurrentCell;

        }

        private void customDataGridView1_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {


            // Deleting a row changes the sums and may leave no filled rows, so totals and control
            // states are both refreshed.
            CalculateInvoiceTotals();
            RefreshControls();

        }

        //Validates the form
        private bool ValidateForm()
        {
            // Checks required fields in screen order: customer, job, invoice name, date. The first
            // failure shows a message, focuses that control and returns false; PO number and notes
            // are optional.
            try
            {

                if (cbxCustomerName.SelectedIndex < 0)
                {
                    MessageBox.Show("Customer name is required.", "Required!!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cbxCustomerName.Focus();
                    return false;
                }

                if (cbxJobName.SelectedIndex < 0)
                {
                    MessageBox.Show("Job name is required.", "Required!!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cbxJobName.Focus();
                    return false;
                }

                if (txtInvoiceName.Text == string.Empty)
                {
                    MessageBox.Show("Invoice name is required.", "Required!!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvoiceName.Text = "";
                    txtInvoiceName.Focus();
                    return false;
                }

                if (dtpInvoiceDate.Text == string.Empty | dtpInvoiceDate.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Invoice date is required.", "Required!!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpInvoiceDate.Text = "";
                    dtpInvoiceDate.Focus();
                    return false;
                }

            }
            catch (Exception ex)
            {
                objError oError = new objError();
                oError.Function = "ValidateForm() - Invoice.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();

                ErrorManager oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "There was an error calculating invoice totals!",false,false);
            }

            return true;
        }

        private void cbxInvoice_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Wired to EditValueChanged, so it also runs when the Load handler sets EditValue. The
            // value is the invoice id from the lookup's value member; Guid.Empty is ignored, and
            // any other id becomes the current invoice before the form is refilled.
            if (new Guid(cbxInvoice.EditValue.ToString()) != Guid.Empty)
            {
                inInvoice_Id = new Guid(cbxInvoice.EditValue.ToString());
                Bind_Invoice_Data(new Guid(cbxInvoice.EditValue.ToString()));
            }
        }

        //Save Changes Event
        private void btnSaveChanges_Click(object sender, EventArgs e)
        {

            // Saves in a fixed sequence: validate, write the header, write the items, record the
            // sales tax group, mark imported billable rows as billed, then report. Items and the
            // tax record are written whatever Result the header write returned; only the message
            // depends on it.
            try
            {
                if (ValidateForm() == true)
                {

                    objInvoice NewInvoice = new objInvoice();
                    // ValidateForm has already ensured a job is selected, so SelectedValue is
                    // present here.
                    NewInvoice.jobID = new Guid(cbxJobName.SelectedValue.ToString());
                    NewInvoice.invoiceNumber = Convert.ToInt32(txtInvoiceNumber.Text);
                    NewInvoice.invoiceName = txtInvoiceName.Text;
                    NewInvoice.invoiceCreateDate = Convert.ToDateTime(dtpInvoiceDate.Text);
                    NewInvoice.poNumber = txtPONumber.Text;
                    NewInvoice.note = txtNote.Text;
                    NewInvoice.status = (int)InvoiceStatus.Unpaid;
                    // Header totals are read back from the read-only total boxes, so
                    // CalculateInvoiceTotals must have run after the last grid change; the percent
                    // sign is stripped from the markup text first.
                    NewInvoice.cost = GF.Cdecimal(txtTotalCost.Text);
                    NewInvoice.average_gp = GF.Cdecimal(txtAverageMarkup.Text.Replace("%", ""));
                    // The stored total is the subtotal before tax; tax is stored on its own.
                    NewInvoice.total = GF.Cdecimal(txtTotalWithoutTax.Text);
                    NewInvoice.tax = GF.Cdecimal(txtTax.Text);
                    NewInvoice.private_note = txtPrivate_Note.Text;
                    NewInvoice.details_note = txtDetails_Note.Text;
                    NewInvoice.modifiedDate = DateTime.Now;
                    NewInvoice.creationDate = DateTime.Now;
                    NewInvoice.User_Id_Number = Current_User.User_Id_Number;
                    // With no tax group selected Guid.Empty is stored, which also skips the sales
                    // tax record below.
                    if (cbxSalesTax.SelectedIndex > -1)
                    {
                        NewInvoice.Sales_Tax_Group_Id_Number = new Guid(cbxSalesTax.SelectedValue.ToString());
                    }
                    else
                    {
                        NewInvoice.Sales_Tax_Group_Id_Number = Guid.Empty;
                    }

                    int Result = 0;
                    // Create inserts under a new id. Edit updates the existing header and deletes
                    // all its items so the loop below writes the grid back as a full replacement.
                    // Any other mode writes no header and Result stays 0.
                    if (Invoice_Mode == "Create")
                    {
                        NewInvoice.invoiceID = Guid.NewGuid();
                        Result = NewInvoice.InsertInvoice(NewInvoice);
                    }
                    if (Invoice_Mode == "Edit")
                    {
                        NewInvoice.invoiceID = inInvoice_Id;
                        Result = NewInvoice.UpdateInvoice(NewInvoice);
                        invoiceitem.DeleteInvoiceItems(NewInvoice.invoiceID);
                    }

                    if (customDataGridView1.Rows.Count > 0)
                    {
                        // The loop stops one short of the last row, which the code treats as the
                        // grid's blank entry row, so that row is never saved.
                        for (int i = 0; i < customDataGridView1.Rows.Count - 1; i++)
                        {
                            // Blank cells are saved as 0, quantity included, whereas CellEndEdit
                            // treats a blank quantity as 1.
                            decimal Price = 0, Cost = 0, Tax = 0, GP = 0, Quantity = 0;

                            if (Convert.ToString(customDataGridView1.Rows[i].Cells["Price"].Value) != "")
                            {
                                Price = GF.Cdecimal(customDataGridView1.Rows[i].Cells["Price"].Value.ToString());
                            }
                            if (Convert.ToString(customDataGridView1.Rows[i].Cells["Cost"].Value) != "")
                            {
                                Cost = GF.Cdecimal(customDataGridView1.Rows[i].Cells["Cost"].Value.ToString());
                            }
                            if (Convert.ToString(customDataGridView1.Rows[i].Cells["TaxAmount"].Value) != "")
                            {
                                Tax = GF.Cdecimal(customDataGridView1.Rows[i].Cells["TaxAmount"].Value);
                            }
                            if (Convert.ToString(customDataGridView1.Rows[i].Cells["Markup"].Value) != "")
                            {
                                GP = GF.Cdecimal(customDataGridView1.Rows[i].Cells["Markup"].Value.ToString().Replace("%", ""));
                            }
                            if (Convert.ToString(customDataGridView1.Rows[i].Cells["Quantity"].Value) != "")
                            {
                                Quantity = GF.Cdecimal(customDataGridView1.Rows[i].Cells["Quantity"].Value);
                            }

                            invoiceitem.invoiceItemID = Guid.NewGuid();
                            invoiceitem.invoiceID = NewInvoice.invoiceID;
                            // Description is saved as item and the Item column as reference;
                            // Load_Datagrid reads them back as Item_Name and Reference_Number.
                            invoiceitem.item = Convert.ToString(customDataGridView1.Rows[i].Cells["Description"].Value);
                            invoiceitem.reference = Convert.ToString(customDataGridView1.Rows[i].Cells["Item"].Value);
                            invoiceitem.price = Price;
                            invoiceitem.cost = Cost;
                            invoiceitem.tax = Tax;
                            invoiceitem.gpPercentage = GP;
                            invoiceitem.quantity = Quantity;
                            invoiceitem.creationDate = DateTime.Now;
                            invoiceitem.modifiedDate = DateTime.Now;

                            invoiceitem.InsertInvoiceItem(invoiceitem);
                        }
                    }

                    // A sales tax link record is inserted with the invoice's creation time and
                    // unpaid status; the group id is read again from the list, which still holds
                    // the value checked above.
                    if (NewInvoice.Sales_Tax_Group_Id_Number != Guid.Empty)
                    {
                        objSalesTaxInvoice oSTI = new objSalesTaxInvoice();

                            oSTI.Sales_Tax_Invoice_Id_Number = Guid.NewGuid();
                            oSTI.Invoice_Id_Number = NewInvoice.invoiceID;
                            oSTI.Date = NewInvoice.creationDate;
                            oSTI.Status = (int)InvoiceStatus.Unpaid;
                            oSTI.Sales_Tax_Group_Id_Number = new Guid(cbxSalesTax.SelectedValue.ToString());
                            oSTI.InsertTaxInvoiceInfo(oSTI);
                    }

                    // Rows imported from the billable items tab carry an id and type in columns 9
                    // and 10; UpdateBillableItems marks those sources as billed to this invoice.
                    UpdateBillableItems(NewInvoice.invoiceID);

                    if (Result == 1)
                    {
                        MessageBox.Show("Save was successful!");
                    }
                    else
                    {
                        MessageBox.Show("We could not save the invoice!");
                    }

                    // The saved id becomes current so print, payment and void act on it; save is
                    // then switched off, and RefreshControls keeps it off for a created invoice
                    // because this id is no longer empty.
                    inInvoice_Id = NewInvoice.invoiceID;

                    btnSaveChanges.Enabled = false;
                    btnInvoicePayment.Enabled = true;
                    btnDeliverEstimate.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                objError oError = new objError();
                oError.Function = "btnSaveChanges_Click - Invoice.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();

                ErrorManager oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "There was an error saving changes to the invoice!",false,false);

                MessageBox.Show("There was an error saving changes to the invoice!");
            }

        }

        //Select Cell Event
        private void customDataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            // Clicking the Item column opens the catalog picker under that cell and any other
            // column closes it; ShowItemPanel ignores the request outside Create mode.
            if (customDataGridView1.CurrentCell.ColumnIndex == 0)
            {
                ShowItemPanel(true);
            }
            else
            {
                ShowItemPanel(false);
            }

        }
        //Close pnlItems (Button event)
        private void picItemClose_Click(object sender, EventArgs e)
        {
            ShowItemPanel(false);
        }

        private void customDataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Entering another column by keyboard also hides the picker, which CellClick alone
            // would not catch.
            if (customDataGridView1.CurrentCell.ColumnIndex > 0)
            {
                pnlItems.Visible = false;
            }
        }

        private void dgvPnlItems_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Takes the reference from the picked catalog row, loads it into the invoice
                // grid's current row and closes the picker. Any exception, such as no current row
                // in either grid, is dropped by the empty catch.
                LoadItem(dgvPnlItems.Rows[dgvPnlItems.CurrentRow.Index].Cells["ReferenceNumber"].Value.ToString(),
                    customDataGridView1.CurrentRow.Index);
                ShowItemPanel(false);
            }
            catch { }

        }

        //ComboBox Events

        private void cbxCustomerName_SelectionChangeCommitted(object sender, EventArgs e)
        {

            // In Create mode an entry whose value is Guid.Empty opens the Create_Customer window
            // under the same MDI parent and clears the choice, while a real customer rebinds the
            // job list, clearing the job. In other modes only control states are refreshed.
            try
            {
                if (Invoice_Mode == "Create")
                {
                    if (Convert.ToString(cbxCustomerName.SelectedValue) == Guid.Empty.ToString())
                    {
                        Create_Customer ACC = new Create_Customer();
                        ACC.MdiParent = this.MdiParent;
                        ACC.Show();
                        cbxCustomerName.SelectedIndex = -1;
                    }
                    else
                    {
                        BindJobs();
                    }
                }

                // Runs in every case so the job list and grid follow whether a customer is now
                // selected.
                RefreshControls();
            }
            catch (Exception ex)
            {
                objError oError = new objError();
                oError.Function = "cbxCustomerName_SelectionChangeCommitted - Invoice.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();

                ErrorManager oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "There was an error loading Jobs and Customer information.",false,false);

                MessageBox.Show("There was an error loading Jobs and Customer information.");
            }

        }

        /// <summary>
        /// Closing raises FormClosed, which stops the polling timer and records the usage time.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnVoidInvoice_Click(object sender, EventArgs e)
        {
            try
            {
                // Voiding needs confirmation; on No nothing changes and the form stays open.
                DialogResult VoidInvoice = MessageBox.Show("Are you sure you want to void this invoice?", "Void Invoice?!",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (VoidInvoice == DialogResult.Yes)
                {

                    // The invoice is voided first, then each payment transaction recorded against
                    // it is voided in turn, whether or not the invoice void returned 1.
                    int Result = invoice.VoidInvoice(inInvoice_Id);
                    objAccountTransaction oAT = new objAccountTransaction();
                    DataTable dtAccountPayments = oAT.getAccountPaymentTransactionByInvoiceId(inInvoice_Id);
                    foreach (DataRow r in dtAccountPayments.Rows)
                    {
                        oAT.VoidTransaction(new Guid(Convert.ToString(r["Account_Transaction_Id_Number"])));
                    }

                    if (Result == 1)
                    {
                        MessageBox.Show("Invoice was voided successfully!");
                    }
                    else
                    {
                        MessageBox.Show("There was a problem voiding this invoice.");
                    }

                    // The form closes after a confirmed void whatever the result message was.
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                objError oError = new objError();
                oError.Function = "btnVoidInvoice_Click - Invoice.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();

                ErrorManager oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "There was an error void the invoice!",false,false);

                MessageBox.Show("There was an error void the invoice!");
            }
        }
        private void cbxJobName_SelectionChangeCommitted(object sender, EventArgs e)
        {

            
            // A job entry whose value is Guid.Empty opens the Jobs_Customer window and clears the
            // choice. A real job hides the billable notice, returns to the items tab and checks
            // the job for billable hours and products.
            if (Convert.ToString(cbxJobName.SelectedValue) == Guid.Empty.ToString())
            {
                Jobs_Customer JC = new Jobs_Customer();
                JC.MdiParent = this.MdiParent;
                JC.Show();
                cbxJobName.SelectedIndex = -1;
            }
            else
            {
                lblBillableItems.Visible = false;
                xtraTabControl1.SelectedTabPageIndex = 0;
                Load_Billable_Items();
            }

            // Refreshes grid and save state for whether a job is now selected.
            RefreshControls();
        }

        /// <summary>
        /// Lists the job's billable hours, then its billable products, in dgvBillableItem, one row
        /// each. With 2 hour rows and 3 product rows the grid gets 5 rows: hours at 0 and 1,
        /// products at 2 to 4. The type text "Employee Hours" or "Product" in column 1 is what
        /// btnAddItems_Click and UpdateBillableItems later match on.
        /// </summary>
        private void Load_Billable_Items()
        {
            try
            {
                objBillableHours oBH = new objBillableHours();
                objBillableItems oBI = new objBillableItems();
                Guid jobID = new Guid(cbxJobName.SelectedValue.ToString());
                DataTable dBH = oBH.getAllBillableHoursbyJob(jobID);
                DataTable dBI = oBI.getAllBillableItemsbyJob(jobID);

                // The list is cleared even when the job has nothing billable, so a previous job's
                // rows never remain.
                dgvBillableItem.Rows.Clear();

                if (dBH.Rows.Count > 0 | dBI.Rows.Count > 0)
                {
                   

                    // The answer only decides whether the hidden tab is shown and selected; the
                    // rows and the notice label are filled either way.
                    DialogResult Result = MessageBox.Show("There are items or employee hours available for this job.\n Would you like to add these items to the invoice?", "Invoiceable Items",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (Result == DialogResult.Yes)
                    {
                        xtraTabPage4.PageVisible = true;
                        xtraTabControl1.SelectedTabPageIndex = 3;
                    }

                    int nbRows = dBH.Rows.Count + dBI.Rows.Count;

                    // dgvBillableItem does not allow user-added rows, so after this call
                    // Rows.Count equals nbRows and datagridrow walks them in order.
                    dgvBillableItem.Rows.Add(nbRows);

                    int datagridrow = 0;

                    lblBillableItems.Visible = true;

                    if (dBH.Rows.Count > 0)
                    {
                        for (int i = 0; i < dBH.Rows.Count; i++)
                        {
                            decimal qty = GF.Cdecimal(dBH.Rows[i]["Quantity"]);
                            decimal cost = GF.Cdecimal(dBH.Rows[i]["Cost"]);

                            dgvBillableItem.Rows[datagridrow].Cells[1].Value = "Employee Hours";
                            dgvBillableItem.Rows[datagridrow].Cells[2].Value = dBH.Rows[i]["Reference_Number"];
                            dgvBillableItem.Rows[datagridrow].Cells[3].Value = dBH.Rows[i]["Item_Name"];
                            dgvBillableItem.Rows[datagridrow].Cells[4].Value = qty;
                            // Column 5 holds the line total, cost times quantity, as currency
                            // text: 4 hours at 25 shows $100.00. btnAddItems_Click divides it back
                            // by the quantity.
                            dgvBillableItem.Rows[datagridrow].Cells[5].Value = (cost * qty).ToString("C");
                            // Column 6 keeps the source record id; the checkbox in column 0 is
                            // left unset, so nothing starts selected.
                            dgvBillableItem.Rows[datagridrow].Cells[6].Value = dBH.Rows[i]["Billable_Hours_Id_Number"];
                            datagridrow++;
                        }

                    }

                    if (dBI.Rows.Count > 0)
                    {
                        for (int i = 0; i < dBI.Rows.Count; i++)
                        {
                            decimal qty = GF.Cdecimal(dBI.Rows[i]["Quantity"]);
                            decimal cost = GF.Cdecimal(dBI.Rows[i]["Cost"]);

                            dgvBillableItem.Rows[datagridrow].Cells[1].Value = "Product";
                            dgvBillableItem.Rows[datagridrow].Cells[2].Value = dBI.Rows[i]["Reference_Number"];
                            dgvBillableItem.Rows[datagridrow].Cells[3].Value = dBI.Rows[i]["Item_Name"];
                            dgvBillableItem.Rows[datagridrow].Cells[4].Value = qty;
                            dgvBillableItem.Rows[datagridrow].Cells[5].Value = (cost * qty).ToString("C");
                            dgvBillableItem.Rows[datagridrow].Cells[6].Value = dBI.Rows[i]["Billable_Items_Id_Number"];
                            datagridrow++;
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                objError oError = new objError();
                oError.Function = "Load_Billable_Items - Invoice.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();

                ErrorManager oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "There was an error loading billable items.",false,false);

                MessageBox.Show("There was an error loading billable items. ");
            }

        }


        /// <summary>
        /// Copies each checked billable row into the invoice grid unless a row with the same source
        /// id and type is already there, so pressing the button twice adds nothing new. Cost and
        /// price are both set to the unit amount, markup to 0%, and the row is untaxed.
        /// </summary>
        private void btnAddItems_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvBillableItem.Rows.Count > 0)
                {
                    int dgrow = 0;

                    for (int i = 0; i < dgvBillableItem.Rows.Count; i++)
                    {
                        // An unchecked box holds null and a checked one holds true, which
                        // Convert.ToString turns into "True".
                        if (Convert.ToString(dgvBillableItem.Rows[i].Cells[0].Value) == "True")
                        {
                            decimal qty = GF.Cdecimal(dgvBillableItem.Rows[i].Cells[4].Value);
                            decimal cost = GF.Cdecimal(dgvBillableItem.Rows[i].Cells[5].Value.ToString());
                            Guid ItemId = new Guid(dgvBillableItem.Rows[i].Cells[6].Value.ToString());
                            string type = dgvBillableItem.Rows[i].Cells[1].Value.ToString();
                            bool found = false;

                            for (int x = 0; x < customDataGridView1.Rows.Count; x++)
                            {
                                // Columns 9 and 10 are the hidden BillableId and BillableItemType;
                                // rows typed by hand or loaded from the catalog leave them blank
                                // and are skipped.
                                if (Convert.ToString(customDataGridView1.Rows[x].Cells[9].Value) != "")
                                {
                                    Guid BID = new Guid(Convert.ToString(customDataGridView1.Rows[x].Cells[9].Value));
                                    string BType = Convert.ToString(customDataGridView1.Rows[x].Cells[10].Value);

                                    if (BID == ItemId && BType == type)
                                    {
                                        found = true;
                                        break;
                                    }
                                }
                            }

                            if (!found)
                            {
                                // Values are written at Rows.Count - 1 as counted before the add,
                                // the slot the code expects the added row to take ahead of the
                                // trailing blank row.
                                dgrow = customDataGridView1.Rows.Count - 1;
                                customDataGridView1.Rows.Add(1);
                                customDataGridView1.Rows[dgrow].Cells[0].Value = dgvBillableItem.Rows[i].Cells[2].Value;
                                customDataGridView1.Rows[dgrow].Cells[1].Value = dgvBillableItem.Rows[i].Cells[3].Value;
                                customDataGridView1.Rows[dgrow].Cells[2].Value = qty;
                                // Column 5 held the line total, so dividing by quantity gives the
                                // unit amount: $50.00 over 4 is $12.50 for both Cost and Price,
                                // while Ext. Price keeps $50.00. A quantity of 0 throws here and
                                // the catch reports it.
                                customDataGridView1.Rows[dgrow].Cells[3].Value = (cost / qty).ToString("C");
                                customDataGridView1.Rows[dgrow].Cells[4].Value = (cost / qty).ToString("C");
                                customDataGridView1.Rows[dgrow].Cells[5].Value = cost.ToString("C");
                                customDataGridView1.Rows[dgrow].Cells[6].Value = "0%";
                                customDataGridView1.Rows[dgrow].Cells[7].Value = "0";
                                // Taxed is false, so ReCalculateTaxes later clears this row's tax
                                // amount whichever tax group is chosen.
                                customDataGridView1.Rows[dgrow].Cells[8].Value = "false";
                                customDataGridView1.Rows[dgrow].Cells[9].Value = ItemId;
                                customDataGridView1.Rows[dgrow].Cells[10].Value = type;
                                dgrow++;
                            }
                        }
                    }
                }

                // Returns to the items tab and refreshes totals even when nothing was checked.
                xtraTabControl1.SelectedTabPageIndex = 0;
                CalculateInvoiceTotals();

            }
            catch (Exception ex)
            {
                objError oError = new objError();
                oError.Function = "btnAddItems_Click - Invoice.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();

                ErrorManager oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "There was an error adding your billable items.",false,false);
                
                MessageBox.Show("There was an error adding your billable items. ");
            }

        }

        /// <summary>
        /// Marks each imported source as billed to BilledInvoice by calling UpdatebillableItem with
        /// 1 on the hours or items object chosen by the type text in column 10. Rows whose type is
        /// neither text, or whose id is Guid.Empty, are passed over. The save calls this after the
        /// items are written.
        /// </summary>
        private void UpdateBillableItems(Guid BilledInvoice)
        {
            try
            {
                objBillableHours oBH = new objBillableHours();
                objBillableItems oBI = new objBillableItems();

                if (customDataGridView1.Rows.Count > 0)
                {
                    for (int x = 0; x < customDataGridView1.Rows.Count; x++)
                    {
                        // Unlike the item save loop this one includes the last row, which has no
                        // id and is skipped here.
                        if (Convert.ToString(customDataGridView1.Rows[x].Cells[9].Value) != "")
                        {
                            Guid BID = new Guid(customDataGridView1.Rows[x].Cells[9].Value.ToString());
                            string BType = Convert.ToString(customDataGridView1.Rows[x].Cells[10].Value);

                            if (BID != Guid.Empty && BType == "Employee Hours")
                            {
                                oBH.UpdatebillableItem(BID, 1, BilledInvoice);
                            }

                            if (BID != Guid.Empty && BType == "Product")
                            {
                                oBI.UpdatebillableItem(BID, 1, BilledInvoice);
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                objError oError = new objError();
                oError.Function = "UpdateBillableItems - Invoice.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();

                ErrorManager oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "There was an error saving information on the billable items.",false,false);

                MessageBox.Show("There was an error saving information on the billable items.");
            }

        }

        /// <summary>
        /// Adds a Print_Invoice control for the current invoice onto this form, placed so its
        /// bottom-right corner meets the form's: a form 967 wide and a control 400 wide give x 567.
        /// Each click adds another control.
        /// </summary>
        private void btnDeliverEstimate_Click(object sender, EventArgs e)
        {

            Print_Invoice PE = new Print_Invoice(inInvoice_Id);

            int x = this.Width - PE.Width;
            int y = this.Height - PE.Height;

            PE.Location = new Point(x, y);

            this.Controls.Add(PE);
            PE.BringToFront();
            PE.Visible = true;
        }

        /// <summary>
        /// Rederives TaxRate and every row's tax when the user picks another tax group.
        /// </summary>
        private void cbxSalesTax_SelectionChangeCommitted_1(object sender, EventArgs e)
        {
            SalesTaxChanged();
        }

        /// <summary>
        /// Enables payment when the invoice has no payments yet or they sum to less than the grand
        /// total. With a total of $100.00 and payments of 40 and 60 the sum is not less, so the
        /// button stays as the caller left it, disabled in View. The total is read from txtTotal,
        /// so the invoice must be loaded first.
        /// </summary>
        private void Check_Invoice_Payment()
        {
            objInvoicePayment IP = new objInvoicePayment();
            DataTable dt = IP.getInvoicePaymentInformation(inInvoice_Id);

            decimal Invoice_Total = GF.Cdecimal(txtTotal.Text);
            decimal Total_Paid = 0;

            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Total_Paid += GF.Cdecimal(dt.Rows[i]["Amount"]);
                }

                if (Total_Paid < Invoice_Total)
                {
                    btnInvoicePayment.Enabled = true;
                }
            }
            else
            {
                btnInvoicePayment.Enabled = true; 
            }
        }

        private void btnInvoicePayment_Click(object sender, EventArgs e)
        {
            // Adds an Invoice_Payment control for the current invoice, docked to the form's right
            // edge and brought above the other controls.
            Invoice_Payment IP = new Invoice_Payment(inInvoice_Id);

            this.Controls.Add(IP);

            IP.Dock = DockStyle.Right;

            IP.BringToFront();
            IP.Visible = true;
        }

        /// <summary>
        /// Loads the chosen group's combined percentage and recomputes row taxes; with no
        /// selection, or a null value while the list is rebinding, it does nothing and TaxRate
        /// keeps its old value.
        /// </summary>
        private void SalesTaxChanged()
        {
            try
            {
                objSalesTaxGroup oSTG = new objSalesTaxGroup();

                if (cbxSalesTax.SelectedIndex > -1 && cbxSalesTax.SelectedValue != null)
                {
                    Guid SalesTaxGroupId = new Guid(cbxSalesTax.SelectedValue.ToString());

                    // The group total is a percent, so dividing by 100 gives the multiplier: 8.25
                    // becomes 0.0825.
                    TaxRate = (oSTG.getSalesTaxGroupPercentageTotal(SalesTaxGroupId) / 100);

                    ReCalculateTaxes();
                }
            }
            catch (Exception ex)
            {
                objError oError = new objError();
                oError.Function = "SalesTaxChanged() - Invoice.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();

                ErrorManager oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "There was an error changing the tax group.",false,false);

                MessageBox.Show("There was an error changing the tax group.");
            }
        }
        /// <summary>
        /// Applies the current TaxRate to every row but the trailing blank one: taxed rows with a
        /// positive extended price get it times the rate, rounded to cents, and untaxed rows are
        /// cleared. At 0.0825 a $45.00 row gives 3.7125, shown as 3.71; a midpoint such as 0.125
        /// rounds to 0.12 under the default to-even rule. Totals refresh only when the grid has
        /// rows.
        /// </summary>
        private void ReCalculateTaxes()
        {
            try
            {
                if (customDataGridView1.Rows.Count > 0)
                {
                    for (int i = 0; i < customDataGridView1.Rows.Count - 1; i++)
                    {

                        bool TaxBool = Convert.ToBoolean(customDataGridView1.Rows[i].Cells["Taxed"].Value);
                        decimal ExtPrice = GF.Cdecimal(customDataGridView1.Rows[i].Cells["ExtPrice"].Value);

                        if (TaxBool == true & ExtPrice > 0)
                        {
                            customDataGridView1.Rows[i].Cells["TaxAmount"].Value =
                                Math.Round(ExtPrice * TaxRate, 2);
                        }

                        if (TaxBool == false)
                        {
                            customDataGridView1.Rows[i].Cells["TaxAmount"].Value = "";
                        }

                    }

                    CalculateInvoiceTotals();
                }
            }
            catch (Exception ex)
            {
                objError oError = new objError();
                oError.Function = "ReCalculateTaxes() - Invoice.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();

                ErrorManager oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "There was an error recalculating the taxes.",false,false);

                MessageBox.Show("There was an error recalculating the taxes.");
            }

        }

        /// <summary>
        /// Enables controls step by step: the job list once a customer is chosen, then the grid and
        /// save once a job is chosen. View mode is left alone because its controls are set
        /// read-only at load. A Create-mode invoice once saved keeps save off, since a second
        /// save would insert it again.
        /// </summary>
        private void RefreshControls()
        {
            //Unless in view mode, disable job and datagrid control until customer and job name are selected
            if (Invoice_Mode != "View")
            {
                // Everything is switched off first so that losing a customer or job selection
                // turns the dependent controls back off.
                cbxJobName.Enabled = false;
                btnSaveChanges.Enabled = false;
                customDataGridView1.Enabled = false;

                if (cbxCustomerName.SelectedIndex != -1)
                {
                    cbxJobName.Enabled = true;
                }

                if (cbxJobName.SelectedIndex != -1)
                {
                    customDataGridView1.Enabled = true;
                    btnSaveChanges.Enabled = Invoice_Mode != "Create" || inInvoice_Id == Guid.Empty;
                }
            }
        }

        //SPOCK

        private void MonitorDatabaseChanges()
        {
            // A Windows Forms timer ticks on the UI thread, so the handler can rebind controls
            // directly; it checks once a second, and the FormClosed handler stops and disposes it
            // with the form.
            System.Windows.Forms.Timer myTimer = new System.Windows.Forms.Timer();
            myTimer.Tick += new EventHandler(DatabaseChangeEvent);
            myTimer.Interval = 1000;
            myTimer.Start();
            this.FormClosed += delegate { myTimer.Stop(); myTimer.Dispose(); };
        }

        /// <summary>
        /// Compares the global last-change time with the copy taken when the form was created or
        /// last rebound; only a difference triggers the rebind, and the copy is updated at the end
        /// so each change is handled once.
        /// </summary>
        public void DatabaseChangeEvent(Object source, EventArgs e)
        {
            DateTime LastChange = gblSystem.LastDatabaseChange;

            if (DBMonitor != LastChange)
            {
                // The binds clear the chosen customer, job and tax group, so each is restored
                // after its bind. A list with nothing chosen has a null value and stays cleared.
                object CustomerId = cbxCustomerName.SelectedValue;
                object JobId = cbxJobName.SelectedValue;
                object SalesTaxId = cbxSalesTax.SelectedValue;

                BindCustomers();
                if (CustomerId != null) { cbxCustomerName.SelectedValue = CustomerId; }
                BindJobs();
                if (JobId != null) { cbxJobName.SelectedValue = JobId; }
                BindSalesTax();
                if (SalesTaxId != null) { cbxSalesTax.SelectedValue = SalesTaxId; }
                // BindItems replaces dtItems and the picker's source, so LoadItem sees new catalog
                // entries after this tick.
                BindItems();

                DBMonitor = LastChange;
            }
        }

        /// <summary>
        /// Records how long the window was open, from Usage_Start taken at construction to now,
        /// both as text, under the name "Invoice".
        /// </summary>
        private void Invoice_FormClosed(object sender, FormClosedEventArgs e)
        {
            ReportingDatabase RD = new ReportingDatabase();
            RD.StartRecordUsage(Usage_Start, DateTime.Now.ToString(),"Invoice");
        }
    }
}
