/*
 * Runs a form that either creates a customer credit invoice or shows a saved one, as chosen by the
 * mode string given to the constructor. In Create mode the user picks a customer and a job, then
 * fills the item grid from the catalog or from ticked lines of one of that customer's earlier
 * invoices; every edit reworks the line values, the tax and the totals boxes. Saving writes the
 * invoice, its lines and an optional sales-tax record, stores the new id in inInvoice_Id and opens
 * the refund panel for it. In View mode the fields are locked, and picking a credit loads it;
 * inInvoice_Id then drives voiding and printing.
 */
#region

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Cyrofen.Backend;
using Cyrofen.Backend.Database;
using Cyrofen.Backend.General;
using Cyrofen.Backend.Objects;
using Cyrofen.Helpers;
using Cyrofen.Helpers.Help.MessageSystem;
using Cyrofen.Jobs;

#endregion

namespace Cyrofen.Customers.Credits
{
    public partial class Credit : Form
    {
        #region constructors and variables

        /// <summary>
        /// One item object serves every line saved in btnCreateCredit_Click. Each pass overwrites
        /// all of its fields and gives it a fresh id before inserting, so no values carry over from
        /// the previous line.
        /// </summary>
        private objInvoiceItems invoiceitem = new objInvoiceItems();
        private objCustomer oCustomer = new objCustomer();
        private objCustomerCredit oCustomerCredit = new objCustomerCredit();
        private objInvoice invoice = new objInvoice();
        /// <summary>
        /// Compared against "Create", "View" and "Edit". Credit_Load sets up only Create and View,
        /// while the save path and RefreshControls also act on Edit.
        /// </summary>
        private string Invoice_Mode;
        /// <summary>
        /// Starts as the id passed in. It is replaced when a credit is picked in View mode or after
        /// a save, and it is the id used by printing, the refund panel and voiding.
        /// </summary>
        private Guid inInvoice_Id;
        /// <summary>
        /// Catalog reference numbers offered as autocomplete while the Item column is being edited.
        /// </summary>
        private AutoCompleteStringCollection ACSCItems = new AutoCompleteStringCollection();
        /// <summary>
        /// Catalog table loaded by BindItems. LoadItem searches it by reference number, and the
        /// item panel grid displays it.
        /// </summary>
        private DataTable dtItems;
        /// <summary>
        /// Cell captured when an edit begins. CellEndEdit takes its row and column from here rather
        /// than from its own event arguments.
        /// </summary>
        private DataGridViewCell dgvcell;
        /// <summary>
        /// Held as a fraction, not a percentage: a group total of 7.5 is stored as 0.075. It stays
        /// 0 until a sales tax group is chosen, so lines priced before then get no tax.
        /// </summary>
        private decimal TaxRate;
        private readonly General_Functions GF = new General_Functions();
        /// <summary>
        /// Time the form was opened, kept as text and sent with the close time to the usage record
        /// in Credit_FormClosed.
        /// </summary>
        private string Usage_Start = DateTime.Now.ToString();
        /// <summary>
        /// Last database change time this form has seen. DatabaseChangeEvent rebinds the lists
        /// whenever the global value differs from it.
        /// </summary>
        private DateTime DBMonitor = gblSystem.LastDatabaseChange;

        /// <summary>
        /// Mode decides how Credit_Load sets up the form. Invoice_Id may be Guid.Empty; View mode
        /// then waits for the user to pick a credit from the list.
        /// </summary>
        public Credit(string Mode, Guid Invoice_Id)
        {
            InitializeComponent();
            Invoice_Mode = Mode;
            inInvoice_Id = Invoice_Id;
        }

        #endregion

        #region PageEvents

        private void Credit_Load(object sender, EventArgs e)
        {
            try
            {
                // RefreshControls runs first. In Create mode nothing is selected yet, so the job
                // list, the item grid and the save button all start disabled.
                RefreshControls();
                MonitorDatabaseChanges();

                // The totals boxes start at zero in the current culture's currency format, the
                // same display CalculateInvoiceTotals gives an empty grid.
                txtAverageMarkup.Text = "0%";
                txtTotalCost.Text = GF.Cdecimal("0").ToString("c");
                txtTotal.Text = GF.Cdecimal("0").ToString("c");
                txtTax.Text = GF.Cdecimal("0").ToString("c");
                txtTotalWithoutTax.Text = GF.Cdecimal("0").ToString("c");
                if (Invoice_Mode == "Create")
                {
                    Text = "Create Credit Invoice";
                    pnlSelectInvoice.Visible = false;
                    dtpDate.Text = DateTime.Now.ToShortDateString();
                    // The proposed number comes from invoice.getInvoiceNumber and is shown
                    // read-only. The save later converts this text with Convert.ToInt32, so it
                    // must stay plain digits.
                    txtInvoiceNumber.Text = Convert.ToString(invoice.getInvoiceNumber());
                    txtDetails_Note.Text =
                        "Customer acknowledges receipt of credit for the above goods or services in the quantities and prices shown. In receipt of said credit, Customer holds "
                        + objCompany.Company_Name + " free and clear of any debt or obligation for items covered in this invoice.";
                    BindCustomers();
                    // BindSalesTax leaves no group selected, so SalesTaxChanged changes nothing at
                    // this point and TaxRate keeps its starting value of 0.
                    BindSalesTax();
                    SalesTaxChanged();
                    // BindItems also fills the autocomplete list, which has to be in place before
                    // the first edit of an Item cell.
                    BindItems();
                    btnVoidInvoice.Visible = false;
                }
                if (Invoice_Mode == "View")
                {
                    Text = "View Invoice";
                    pnlSelectInvoice.Visible = true;
                    dgvItems.ReadOnly = true;
                    txtInvoiceName.ReadOnly = true;
                    txtPONumber.ReadOnly = true;
                    cbxCustomer.Enabled = false;
                    dtpDate.Enabled = false;
                    cbxJob.Enabled = false;
                    txtInvoiceNumber.ReadOnly = true;
                    txtNote.ReadOnly = true;
                    txtPrivate_Note.Properties.ReadOnly = true;
                    txtDetails_Note.Properties.ReadOnly = true;
                    // The credit list is bound before EditValue is set further down, so the lookup
                    // has rows that can match the id.
                    BindCreditInvoices();
                    txtPONumber.ReadOnly = true;
                    BindSalesTax();
                    cbxSalesTax.Enabled = false;
                    BindItems();
                    btnVoidInvoice.Visible = true;
                    if (inInvoice_Id != Guid.Empty)
                    {
                        // Setting EditValue raises EditValueChanged on lueInvoice. Its handler
                        // loads the credit through Bind_Invoice_Data, so this is the path that
                        // opens a given credit on load.
                        lueInvoice.EditValue = inInvoice_Id;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is logged with a screenshot and shown through ErrorManager. The form
                // stays open in whatever state it had reached when the exception was thrown.
                var oError = new objError();
                oError.Function = "Credit_Load - Credit.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();
                var oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "There was an error try to open the Credit Invoice Screen!", false, true);
            }
        }

        #endregion

        #region Items

        /// <summary>
        /// Loads the full catalog, appends every reference number to the autocomplete list and
        /// shows the table in the item panel grid. ACSCItems is not cleared first, so each call
        /// adds the numbers again.
        /// </summary>
        private void BindItems()
        {
            //load all items
            var ManageItems = new objManageItems();
            dtItems = ManageItems.GetAllItems();
            for (var j = 0; j < dtItems.Rows.Count; j++)
            {
                ACSCItems.Add(dtItems.Rows[j]["ReferenceNumber"].ToString());
            }
            dgvPnlItems.DataSource = dtItems;
        }


        /// <summary>
        /// Shows the catalog panel just under the current Item cell, and only in Create mode. Any
        /// other call, including Display true in View mode, hides the panel.
        /// </summary>
        private void ShowItemPanel(bool Display)
        {
            try
            {
                if (Display && Invoice_Mode == "Create")
                {
                    int top = dgvItems.Location.Y;
                    int left = dgvItems.Location.X;
                    int tab_top = xtraTabControl2.Location.Y;
                    int tab_left = xtraTabControl2.Location.X;
                    Rectangle rec;
                    // Column 0 is Item. Its rectangle is relative to the grid, so the grid and
                    // tab-control offsets are added, plus 25 pixels. Example: rec.Y 22, height 22,
                    // grid Y 15 and tab Y 238 give y = 22+22+15+238+25 = 322.
                    rec = dgvItems.GetCellDisplayRectangle(0, dgvItems.CurrentRow.Index, false);
                    int y = rec.Y + rec.Height + top + tab_top + 25;
                    int x = rec.X + left + tab_left;
                    pnlItems.SetBounds(x, y, 347, 270);
                    pnlItems.Visible = true;
                }
                else
                {
                    pnlItems.Visible = false;
                }
            }
            catch
            {
                MessageBox.Show("There was an error showing the item panel.");
            }
        }

        /// <summary>
        /// Sums the grid rows: cost times quantity goes into total cost, extended prices into the
        /// subtotal and tax amounts into the tax. The grand total is subtotal plus tax. Cells hold
        /// currency-formatted text, so they are read through GF.Cdecimal.
        /// </summary>
        private void CalculateInvoiceTotals()
        {
            decimal totalCost = 0;
            decimal Markup = 0;
            decimal extTotal = 0;
            decimal taxTotal = 0;
            decimal Grand = 0;

            try
            {
                // A count of 1 is treated as empty, since the last grid row is the blank entry
                // row. Example: one row with cost $4.00, quantity 3, extended $20.00 and tax 1.50
                // gives total cost $12.00, subtotal $20.00, tax $1.50 and grand total $21.50.
                if (dgvItems.Rows.Count > 1)
                {
                    for (var i = 0; i < dgvItems.Rows.Count; i++)
                    {
                        // A row counts toward the cost total only when both its cost and its
                        // quantity cells are filled.
                        if (Convert.ToString(dgvItems.Rows[i].Cells["Cost"].Value) != ""
                            && Convert.ToString(dgvItems.Rows[i].Cells["Quantity"].Value) != "")
                        {
                            //do not change it to Convert.ToDecimal, u keep getting an error for no reason
                            totalCost = totalCost + GF.Cdecimal(dgvItems.Rows[i].Cells["Cost"].Value.ToString())
                                 * GF.Cdecimal(dgvItems.Rows[i].Cells["Quantity"].Value);
                        }
                        if (Convert.ToString(dgvItems.Rows[i].Cells["ExtPrice"].Value) != "")
                        {
                            //do not change it to Convert.ToDecimal, u keep getting an error for no reason
                            extTotal = extTotal + GF.Cdecimal(dgvItems.Rows[i].Cells["ExtPrice"].Value.ToString());
                        }
                        if (Convert.ToString(dgvItems.Rows[i].Cells["TaxAmount"].Value) != "")
                        {
                            //do not change it to Convert.ToDecimal, u keep getting an error for no reason
                            taxTotal = taxTotal + GF.Cdecimal(dgvItems.Rows[i].Cells["TaxAmount"].Value);
                        }
                    }
                    Grand = extTotal + taxTotal;
                    // This markup is the whole-invoice figure, worked out from total cost and
                    // subtotal. It is not an average of the line markups.
                    Markup = GF.getCalculate_Markup(totalCost, extTotal);
                    txtTotalCost.Text = totalCost.ToString("C");
                    txtAverageMarkup.Text = Markup + "%";
                    txtTotalWithoutTax.Text = extTotal.ToString("C");
                    txtTax.Text = taxTotal.ToString("C");
                    txtTotal.Text = Grand.ToString("C");
                }
                else
                {
                    txtAverageMarkup.Text = "0%";
                    txtTotalCost.Text = GF.Cdecimal(0).ToString("c");
                    txtTotal.Text = GF.Cdecimal(0).ToString("c");
                    txtTax.Text = GF.Cdecimal(0).ToString("c");
                    txtTotalWithoutTax.Text = GF.Cdecimal(0).ToString("c");
                }
            }
            catch (Exception ex)
            {
                var oError = new objError();
                oError.Function = "CalculateInvoiceTotals - Credit.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();
                var oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "", false, false);
                MessageBox.Show("There was an error calculating invoice totals! ");
            }
        }

        /// <summary>
        /// Runs after any cell edit. An Item edit looks the reference up in the catalog. Any other
        /// column validates the money cells, rereads the row, recomputes the cells that depend on
        /// the edited column, resets the tax and finally recalculates the invoice totals.
        /// </summary>
        private void dgvIteml_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                var cv = new Validation();
                // Indexes come from dgvcell, set in CellBeginEdit. Columns run 0 Item, 1
                // Description, 2 Quantity, 3 Cost, 4 Price, 5 ExtPrice, 6 Markup, 7 TaxAmount and
                // 8 Taxed.
                var curColIndex = dgvcell.ColumnIndex;
                var curRowIndex = dgvcell.RowIndex;

                //validations
                if (curColIndex == 0)
                {
                    // An empty Item cell leaves the row as it is, but the totals are still
                    // recalculated below.
                    if (Convert.ToString(dgvItems.Rows[curRowIndex].Cells["Item"].Value) != "")
                    {
                        LoadItem(Convert.ToString(dgvItems.Rows[curRowIndex].Cells["Item"].Value), curRowIndex);
                    }
                }
                else
                {
                    //check for cost fields
                    if ((!cv.Validate_Currency(Convert.ToString(dgvItems.Rows[curRowIndex].Cells["Cost"].Value))) &&
                        Convert.ToString(dgvItems.Rows[curRowIndex].Cells["Cost"].Value) != "")
                    {
                        // A cost that fails currency validation is reset to $0.00 after the
                        // message. An empty cost is allowed and read as 0 further down.
                        MessageBox.Show("Please put in a correct cost. Example: 10.59", "Confused!",
                                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        dgvItems.Rows[curRowIndex].Cells["Cost"].Value = GF.Cdecimal("0.00").ToString("C");
                    }

                    //check for Price fields
                    if ((!cv.Validate_Currency(Convert.ToString(dgvItems.Rows[curRowIndex].Cells["Price"].Value))) &&
                        Convert.ToString(dgvItems.Rows[curRowIndex].Cells["Price"].Value) != "")
                    {
                        MessageBox.Show("Please put in a correct price. Example: 10.59", "Confused!",
                                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        dgvItems.Rows[curRowIndex].Cells["Price"].Value = GF.Cdecimal("0.00").ToString("C");
                    }
                    //check for ExtPrice fields
                    if ((!cv.Validate_Currency(Convert.ToString(dgvItems.Rows[curRowIndex].Cells["ExtPrice"].Value))) &&
                        Convert.ToString(dgvItems.Rows[curRowIndex].Cells["ExtPrice"].Value) != "")
                    {
                        MessageBox.Show("Please put in a correct price. Example: 10.59", "Confused!",
                                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        dgvItems.Rows[curRowIndex].Cells["ExtPrice"].Value = GF.Cdecimal("0.00").ToString("C");
                    }
                    //quantity
                    if ((cv.Validate_Decimal(Convert.ToString(dgvItems.Rows[curRowIndex].Cells["Quantity"].Value))) &&
                        Convert.ToString(dgvItems.Rows[curRowIndex].Cells["Quantity"].Value) != "")
                    {
                        MessageBox.Show("Please put in a correct quantity. Example: 12", "Confused!",
                                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        dgvItems.Rows[curRowIndex].Cells["Quantity"].Value = "1";
                    }

                    //markup
                    if ((cv.Validate_Decimal(GF.Cdecimal(dgvItems.Rows[curRowIndex].Cells["Markup"].Value).ToString()))
                        && Convert.ToString(dgvItems.Rows[curRowIndex].Cells["Markup"].Value) != "")
                    {
                        MessageBox.Show("Please put in a correct markup. Example: 10", "Confused!",
                                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        dgvItems.Rows[curRowIndex].Cells["Markup"].Value = "";
                    }

                    // Defaults used when a cell is empty: quantity 1, every other value 0.
                    decimal Cost = 0;
                    decimal Price = 0;
                    decimal ExtPrice = 0;
                    decimal Quantity = 1;
                    decimal Markup = 0;
                    //set each field correctly
                    if (Convert.ToString(dgvItems.Rows[curRowIndex].Cells["Cost"].Value) != "")
                    {
                        Cost = GF.Cdecimal(dgvItems.Rows[curRowIndex].Cells["Cost"].Value.ToString());
                    }
                    if (Convert.ToString(dgvItems.Rows[curRowIndex].Cells["Price"].Value) != "")
                    {
                        Price = GF.Cdecimal(dgvItems.Rows[curRowIndex].Cells["Price"].Value.ToString());
                    }
                    if (Convert.ToString(dgvItems.Rows[curRowIndex].Cells["ExtPrice"].Value) != "")
                    {
                        ExtPrice = GF.Cdecimal(Convert.ToString(dgvItems.Rows[curRowIndex].Cells["ExtPrice"].Value));
                    }
                    if (Convert.ToString(dgvItems.Rows[curRowIndex].Cells["Quantity"].Value) != "")
                    {
                        Quantity = GF.Cdecimal(Convert.ToString(dgvItems.Rows[curRowIndex].Cells["Quantity"].Value));
                    }
                    if (Convert.ToString(dgvItems.Rows[curRowIndex].Cells["Markup"].Value) != "")
                    {
                        Markup = GF.Cdecimal(Convert.ToString(dgvItems.Rows[curRowIndex].Cells["Markup"].Value));
                    }

                    // Reads "true"/"True" text or 1 as taxed. An unset cell is null, which counts
                    // as untaxed.
                    var bTaxed = Convert.ToBoolean(dgvItems.Rows[curRowIndex].Cells["Taxed"].Value);

                    //calculate the fields
                    //quantity
                    if (curColIndex == 2 && ExtPrice > 0)
                    {
                        // Quantity edit: the extended price becomes quantity times price, so 3 ×
                        // $5.00 = $15.00. This only happens when the row already had a positive
                        // extended price.
                        dgvItems.Rows[curRowIndex].Cells["ExtPrice"].Value = (Quantity * Price).ToString("C");
                    }

                    //cost
                    if (curColIndex == 3)
                    {
                        // Cost edit: reformats the cost and recomputes the markup from cost and
                        // price. The extended price is refreshed only when a price exists.
                        dgvItems.Rows[curRowIndex].Cells["Cost"].Value = Cost.ToString("C");
                        dgvItems.Rows[curRowIndex].Cells["Markup"].Value = GF.getCalculate_Markup(Cost, Price) + "%";
                        if (Price > 0)
                        {
                            dgvItems.Rows[curRowIndex].Cells["ExtPrice"].Value = (Quantity * Price).ToString("C");
                        }
                    }

                    //price
                    if (curColIndex == 4)
                    {
                        // Price edit always reformats the price and recomputes both the extended
                        // price and the markup.
                        dgvItems.Rows[curRowIndex].Cells["Price"].Value = Price.ToString("C");
                        dgvItems.Rows[curRowIndex].Cells["ExtPrice"].Value = (Quantity * Price).ToString("C");
                        dgvItems.Rows[curRowIndex].Cells["Markup"].Value = GF.getCalculate_Markup(Cost, Price) + "%";
                    }

                    //extended price
                    if (curColIndex == 5)
                    {
                        // Extended price edit works back to the unit price: $30.00 over quantity 3
                        // gives $10.00. The markup then comes from cost, quantity and extended
                        // price.
                        dgvItems.Rows[curRowIndex].Cells["ExtPrice"].Value = ExtPrice.ToString("C");
                        dgvItems.Rows[curRowIndex].Cells["Price"].Value = (ExtPrice / Quantity).ToString("C");
                        dgvItems.Rows[curRowIndex].Cells["Markup"].Value =
                            GF.getCalculate_Markup_Ext(Cost, Quantity, ExtPrice) + "%";
                    }

                    //markup
                    if (curColIndex == 6)
                    {
                        // Markup edit derives the price from cost and markup, and the extended
                        // price from that price. Both happen only when the row already has a
                        // positive extended price.
                        dgvItems.Rows[curRowIndex].Cells["Markup"].Value = Markup + "%";
                        if (ExtPrice > 0)
                        {
                            Price = GF.getCalculate_Markup_Price(Cost, Markup);
                            //remember to set the price with 2 decimal places or else you'll end up with a grand total that doesn't make sense
                            dgvItems.Rows[curRowIndex].Cells["Price"].Value = Price.ToString("C");
                        }
                        if (ExtPrice > 0)
                        {
                            dgvItems.Rows[curRowIndex].Cells["ExtPrice"].Value = (Quantity * Price).ToString("C");
                        }
                    }

                    // Tax is only written when the row is taxed and has a positive extended price,
                    // as the branches above left it. A taxed row at zero keeps whatever tax it had.
                    ExtPrice = GF.Cdecimal(Convert.ToString(dgvItems.Rows[curRowIndex].Cells["ExtPrice"].Value));
                    if (bTaxed && ExtPrice > 0)
                    {
                        dgvItems.Rows[curRowIndex].Cells["TaxAmount"].Value = Math.Round(ExtPrice*TaxRate, 2);
                    }
                    if (!bTaxed)
                    {
                        // An untaxed row gets an empty tax cell, which CalculateInvoiceTotals and
                        // the save both skip.
                        dgvItems.Rows[curRowIndex].Cells["TaxAmount"].Value = "";
                    }
                }
                //recalculate the invoice
                CalculateInvoiceTotals();
            }
            catch (Exception ex)
            {
                var oError = new objError();
                oError.Function = "dgvIteml_CellEndEdit - Credit.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();
                var oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "", false, false);
                MessageBox.Show("There was an error modifying the item.");
            }
        }

        /// <summary>
        /// This loads the items after u add a item to the invoice from an item panel or from typing in a Reference #
        /// </summary>
        /// <param name="Reference"></param>
        /// <param name="DatagridRow"></param>
        private void LoadItem(string Reference, int DatagridRow)
        {
            try
            {
                // When DatagridRow is the last grid row, a row is added first so another row stays
                // below the one being filled.
                if (dgvItems.Rows.Count == DatagridRow + 1)
                {
                    dgvItems.Rows.Add();
                }
                for (var i = 0; i < dtItems.Rows.Count; i++)
                {
                    // The reference match ignores case. If several catalog rows match, the values
                    // of the last one stay. With no match the row gets no values, but the totals
                    // are still recalculated.
                    if (dtItems.Rows[i]["ReferenceNumber"].ToString().ToLower() == Reference.ToLower())
                    {
                        var Cost = GF.Cdecimal(dtItems.Rows[i]["ItemCost"]);
                        var Markup = GF.Cdecimal(dtItems.Rows[i]["GP_Percentage"]);
                        // The price comes from the catalog cost and GP percentage. Quantity starts
                        // at 1, so the extended price equals the price.
                        var Price = GF.getCalculate_Markup_Price(Cost, Markup);
                        var ExtPrice = Price;
                        //this loads the item after the user has found it on the lookup
                        dgvItems.Rows[DatagridRow].Cells["Item"].Value = dtItems.Rows[i]["ReferenceNumber"];
                        dgvItems.Rows[DatagridRow].Cells["Description"].Value = dtItems.Rows[i]["ItemName"];
                        dgvItems.Rows[DatagridRow].Cells["Quantity"].Value = "1";
                        dgvItems.Rows[DatagridRow].Cells["Cost"].Value = Cost.ToString("C");
                        dgvItems.Rows[DatagridRow].Cells["Markup"].Value = Markup + "%";
                        dgvItems.Rows[DatagridRow].Cells["Price"].Value = Price.ToString("C");
                        dgvItems.Rows[DatagridRow].Cells["ExtPrice"].Value = ExtPrice.ToString("C");
                        // IsTaxable is compared as the text "1". Example: extended price $20.00
                        // with TaxRate 0.075 stores a tax of 1.50. Untaxed lines get "0" rather
                        // than empty.
                        if (dtItems.Rows[i]["IsTaxable"].ToString() == "1" & ExtPrice > 0)
                        {
                            dgvItems.Rows[DatagridRow].Cells["Taxed"].Value = "true";
                            dgvItems.Rows[DatagridRow].Cells["TaxAmount"].Value = Math.Round(ExtPrice*TaxRate, 2);
                        }
                        else
                        {
                            dgvItems.Rows[DatagridRow].Cells["Taxed"].Value = "false";
                            dgvItems.Rows[DatagridRow].Cells["TaxAmount"].Value = "0";
                        }
                    }
                }
                CalculateInvoiceTotals();
            }
            catch (Exception ex)
            {
                var oError = new objError();
                oError.Function = "LoadItem - Credit.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();
                var oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "", false, false);
                MessageBox.Show("There was an error loading invoice item.");
            }
        }

        #endregion

        #region Datagrid Functions

        private void dgvItems_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // CellEndEdit needs the cell that was being edited and reads it from dgvcell, so the
            // capture has to happen here, before the edit ends.
            dgvcell = dgvItems.CurrentCell;
        }

        /// <summary>
        /// Clicking an Item cell opens the catalog panel; clicking any other cell closes it.
        /// </summary>
        private void dgvItems_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvItems.CurrentCell.ColumnIndex == 0)
            {
                ShowItemPanel(true);
            }
            else
            {
                ShowItemPanel(false);
            }
        }

        private void dgvItems_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Moving into any non-Item cell, by keyboard as well as by mouse, hides the catalog
            // panel.
            if (dgvItems.CurrentCell.ColumnIndex > 0)
            {
                pnlItems.Visible = false;
            }
        }

        private void dgvItems_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Suppresses the exception the grid would raise when a cell value cannot be formatted
            // or parsed, since the money cells are filled with currency text.
            e.ThrowException = false;
        }

        private void dgvItems_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only the Item column's text editor gets the catalog autocomplete. Appended
            // suggestions come from ACSCItems.
            if (e.Control is DataGridViewTextBoxEditingControl & dgvItems.CurrentCell.ColumnIndex == 0)
            {
                var tb = e.Control as TextBox;
                tb.AutoCompleteMode = AutoCompleteMode.Append;
                tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                tb.AutoCompleteCustomSource = ACSCItems;
            }
        }

        /// <summary>
        /// Removing rows changes the totals, and RefreshControls works out again which controls
        /// should be enabled.
        /// </summary>
        private void dgvItems_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            CalculateInvoiceTotals();
            RefreshControls();
        }

        #endregion

        #region Front End Stuff

        /// <summary>
        /// Fills the View-mode credit picker. Its value is the invoice id and its display is the
        /// invoice number; typing searches only inside the popup, on the first column.
        /// </summary>
        private void BindCreditInvoices()
        {
            var dt = oCustomerCredit.GetCreditInvoiceByCustomers();
            lueInvoice.Properties.PopupWidth = 450;
            lueInvoice.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.OnlyInPopup;
            lueInvoice.Properties.AutoSearchColumnIndex = 0;
            lueInvoice.Properties.DisplayMember = "Invoice_Number";
            lueInvoice.Properties.ValueMember = "Invoice_Id_Number";
            lueInvoice.Properties.DataSource = dt;
        }

        /// <summary>
        /// The customer's invoices, for copying lines on the Customer Invoices tab.
        /// </summary>
        private void BindCustomerInvoices()
        {
            // Clears the copy grid so that lines from the previous customer's invoice don't
            // remain, then points the lookup at the newly chosen customer's invoices.
            dgvSelectInvoiceItems.Rows.Clear();
            lueCustomerInvoice.Properties.DisplayMember = "Invoice_Number";
            lueCustomerInvoice.Properties.ValueMember = "Invoice_Id_Number";
            // cbxCustomer.SelectedValue must parse as a Guid. The only caller runs this after a
            // real customer has been picked.
            lueCustomerInvoice.Properties.DataSource = invoice.getAllInvoicesByCustomer(new Guid(Convert.ToString(cbxCustomer.SelectedValue)));
        }

        /// <summary>
        /// Rebinds the customer list. Create mode clears the selection so the user has to choose a
        /// customer.
        /// </summary>
        private void BindCustomers()
        {
            try
            {
                var c = new objCustomer();
                cbxCustomer.DataSource = c.CustomerComboBox();
                cbxCustomer.DisplayMember = "Company_Name";
                cbxCustomer.ValueMember = "Customer_Id_Number";
                if (Invoice_Mode == "Create")
                {
                    cbxCustomer.SelectedIndex = -1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("There was an error loading customers.");
            }
        }

        private void BindJobs()
        {
            try
            {
                // Jobs depend on the chosen customer; without one the job list is left as it was.
                // A new list starts with nothing selected.
                if (cbxCustomer.SelectedIndex >= 0)
                {
                    var j = new objJob();
                    cbxJob.DataSource = j.JobsComboBox(new Guid(Convert.ToString(cbxCustomer.SelectedValue)));
                    cbxJob.DisplayMember = "JobName";
                    cbxJob.ValueMember = "Job_Id_Number";
                    cbxJob.SelectedIndex = -1;
                }
            }
            catch (Exception)
            {
            }
        }

        private void BindSalesTax()
        {
            try
            {
                var oST = new objSalesTaxGroup();
                var dt = oST.getAllTaxGroupsSimple();
                cbxSalesTax.DataSource = dt;
                cbxSalesTax.DisplayMember = "Group_Name";
                cbxSalesTax.ValueMember = "Sales_Tax_Group_Id_Number";
                // No group is preselected, so TaxRate changes only when SalesTaxChanged runs with
                // a group chosen.
                cbxSalesTax.SelectedIndex = -1;
            }
            catch (Exception)
            {
                MessageBox.Show("There was an error loading Sales Tax.");
            }
        }

        /// <summary>
        /// this binds the customer information to the invoice
        /// </summary>
        private void cbxCustomer_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                if (Invoice_Mode == "Create")
                {
                    // An entry whose value is the empty Guid opens the new-customer form instead
                    // of being selected, and the list goes back to no selection.
                    if (Convert.ToString(cbxCustomer.SelectedValue) == Guid.Empty.ToString())
                    {
                        var c = new Create_Customer();
                        c.MdiParent = MdiParent;
                        c.Show();
                        cbxCustomer.SelectedIndex = -1;
                    }
                    else
                    {
                        // The jobs and the customer's invoices are loaded only in Create mode.
                        BindJobs();
                        BindCustomerInvoices();
                    }
                }
                // Runs in every mode so that the job list becomes enabled once a customer is
                // chosen.
                RefreshControls();
            }
            catch (Exception)
            {
                MessageBox.Show("There was an error loading Jobs and Customer information.");
            }
        }

        /// <summary>
        /// Fills the billing tab's disabled address fields from the customer record. That tab is
        /// set not to show.
        /// </summary>
        private void BindCustomerInformation()
        {
            try
            {
                if (cbxCustomer.SelectedIndex >= 0)
                {
                    var c = new objCustomer();
                    c = c.Load_Customer(new Guid(cbxCustomer.SelectedValue.ToString()));
                    txtAddress.Text = c.Address;
                    txtCity.Text = c.City;
                    txtZip.Text = c.Zip;
                    cbxState.SelectedValue = c.State;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("There was an error loading customer information.");
            }
        }

        private void dgvPnlItems_DoubleClick(object sender, EventArgs e)
        {
            // Loads the double-clicked catalog row into the current row of the item grid, then
            // hides the panel.
            LoadItem(dgvPnlItems.Rows[dgvPnlItems.CurrentRow.Index].Cells["ReferenceNumber"].Value.ToString(),
                     dgvItems.CurrentRow.Index);
            ShowItemPanel(false);
        }

        /// <summary>
        /// Wired to lueInvoice, the View-mode credit picker. The value must parse as a Guid, and an
        /// empty id loads nothing.
        /// </summary>
        private void lueCustomerInvoice_EditValueChanged(object sender, EventArgs e)
        {
            if (new Guid(lueInvoice.EditValue.ToString()) != Guid.Empty)
            {
                // The chosen credit is the one Void and Deliver Invoice act on.
                inInvoice_Id = new Guid(lueInvoice.EditValue.ToString());
                Bind_Invoice_Data(new Guid(lueInvoice.EditValue.ToString()));
            }
        }

        /// <summary>
        /// Lists the lines of the invoice chosen on the Customer Invoices tab, unticked, in the
        /// columns btnSelectInvoices_Click copies. A line without tax gets DBNull as its tax, so it
        /// is copied untaxed.
        /// </summary>
        private void lueCustomerInvoice_EditValueChanged_1(object sender, EventArgs e)
        {
            try
            {
                // The rows are cleared first, so an empty pick leaves the copy grid empty.
                dgvSelectInvoiceItems.Rows.Clear();
                if (Convert.ToString(lueCustomerInvoice.EditValue) == "")
                {
                    return;
                }
                DataTable dt = invoice.getInvoiceItems(new Guid(lueCustomerInvoice.EditValue.ToString()));
                for (var i = 0; i < dt.Rows.Count; i++)
                {
                    // Example: a tax of 0 becomes DBNull and the copied line is untaxed, while a
                    // tax of 1.50 is kept.
                    var tax = GF.Cdecimal(dt.Rows[i]["Tax"]) != 0 ? dt.Rows[i]["Tax"] : DBNull.Value;
                    // Values go in column order: tick, reference, name, quantity, cost, price,
                    // extended price, GP percentage and tax. The extended price is worked out as
                    // quantity times price, so 2 at $7.00 gives 14.
                    dgvSelectInvoiceItems.Rows.Add(false, dt.Rows[i]["Reference_Number"], dt.Rows[i]["Item_Name"], dt.Rows[i]["Quantity"],
                        dt.Rows[i]["Cost"], dt.Rows[i]["Price"], GF.Cdecimal(dt.Rows[i]["Quantity"]) * GF.Cdecimal(dt.Rows[i]["Price"]),
                        dt.Rows[i]["GP_Percentage"], tax);
                }
                lblInvoiceNumber.Text = "Invoice " + lueCustomerInvoice.Text;
            }
            catch (Exception ex)
            {
                var oError = new objError();
                oError.Function = "lueCustomerInvoice_EditValueChanged_1 - Credit.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();
                var oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "There was an error loading the invoice's items.", false, true);
            }
        }

        /// <summary>
        /// this binds the selected invoice from another invoice
        /// </summary>
        /// <param name="Invoice_Id"></param>
        private void Bind_Invoice_Data(Guid Invoice_Id)
        {
            try
            {
                dgvItems.Rows.Clear();
                // Puts the next number in the box; txtInvoiceNumber.Text is set further down to
                // the credit's own number.
                txtInvoiceNumber.SelectedText = Convert.ToString(invoice.getInvoiceNumber());
                // Customers are rebound before selecting. Jobs are bound only after the customer
                // is set, because BindJobs reads cbxCustomer.SelectedValue.
                BindCustomers();
                //get the invoice
                var dtInvoice = new DataTable();
                // Only the first row of the result is read. An empty result throws and ends in the
                // catch.
                dtInvoice = invoice.getInvoiceInformation(Invoice_Id);
                cbxCustomer.SelectedValue = dtInvoice.Rows[0]["Customer_Id_Number"];
                BindCustomerInformation();
                BindJobs();
                cbxJob.SelectedValue = dtInvoice.Rows[0]["Job_Id_Number"];
                txtInvoiceName.Text = Convert.ToString(dtInvoice.Rows[0]["Description"]);
                txtInvoiceNumber.Text = Convert.ToString(dtInvoice.Rows[0]["Invoice_Number"]);
                txtPONumber.Text = Convert.ToString(dtInvoice.Rows[0]["PONumber"]);
                dtpDate.Text = Convert.ToDateTime(dtInvoice.Rows[0]["Creation_Date"]).ToShortDateString();
                txtNote.Text = Convert.ToString(dtInvoice.Rows[0]["Note"]);
                txtPrivate_Note.Text = Convert.ToString(dtInvoice.Rows[0]["Private_Note"]);
                txtDetails_Note.Text = Convert.ToString(dtInvoice.Rows[0]["Details_Note"]);

                // Only selects the group; TaxRate is not recomputed here, and the line taxes come
                // from the saved items.
                cbxSalesTax.SelectedValue = dtInvoice.Rows[0]["Sales_Tax_Group_Id_Number"];

                Text = "Credit: " + txtInvoiceNumber.Text;

                // Load_Datagrid fills row i from result row i and assumes an empty grid, which the
                // Clear at the top of this method ensures.
                Load_Datagrid(Invoice_Id);

                var useCk = new objCustomerCreditUse();
                var useTotal = useCk.GetCreditUsesSUMByInvoiceID(Invoice_Id);
                var invTotal = invoice.getInvoiceAmount(Invoice_Id);
                // Example: an invoice amount of $100.00 and uses of $40.00 show "Amount left:
                // $60.00". Both labels appear only when some use exists.
                lblCreditUsed2.Text = "Amount left: " + (invTotal - useTotal).ToString("C");
                lblCreditUsed.Visible = useTotal > 0;
                lblCreditUsed2.Visible = useTotal > 0;

                // A credit loaded here can't be saved again from this form.
                btnCreateCredit.Enabled = false;
            }
            catch (Exception ex)
            {
                var oError = new objError();
                oError.Function = "Bind_Invoice_Data - Credit.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();
                var oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "There was an error loading the invoice.", false, true);
            }
        }

        /// <summary>
        /// This loads all the items from the invoice
        /// </summary>
        /// <param name="Invoice_Id"></param>
        private void Load_Datagrid(Guid Invoice_Id)
        {
            //load the items of the estimate
            DataTable dt = invoice.getInvoiceItems(Invoice_Id);
            try
            {
                // Each line is converted to display text: money in currency format, the GP
                // percentage with a % sign, and empty columns left as empty strings.
                for (var i = 0; i < dt.Rows.Count; i++)
                {
                    var cost = "";
                    var extPrice = "";
                    var Price = "";
                    var Quantity = "";
                    var gp = "";
                    var Tax = "";
                    if (Convert.ToString(dt.Rows[i]["Cost"]) != "")
                    {
                        cost = GF.Cdecimal(dt.Rows[i]["Cost"]).ToString("C");
                    }
                    if (Convert.ToString(dt.Rows[i]["Price"]) != "")
                    {
                        Price = GF.Cdecimal(dt.Rows[i]["Price"]).ToString("C");
                    }
                    if (Convert.ToString(dt.Rows[i]["Quantity"]) != "")
                    {
                        Quantity = Convert.ToString(dt.Rows[i]["Quantity"]);
                    }
                    if (Convert.ToString(dt.Rows[i]["GP_Percentage"]) != "")
                    {
                        gp = Convert.ToString(dt.Rows[i]["GP_Percentage"]) + "%";
                    }
                    if (Convert.ToString(dt.Rows[i]["Tax"]) != "")
                    {
                        Tax = Convert.ToString(dt.Rows[i]["Tax"]);
                    }

                    // The extended price is worked out, not read: quantity 2 at price 7 gives
                    // $14.00.
                    if (Convert.ToString(dt.Rows[i]["Quantity"]) != "" && Convert.ToString(dt.Rows[i]["Price"]) != "")
                    {
                        extPrice = (GF.Cdecimal(dt.Rows[i]["Quantity"])
                                    * GF.Cdecimal(dt.Rows[i]["Price"])).ToString("c");
                    }

                    // Add an empty row to the datagrid
                    dgvItems.Rows.Add();

                    // Assign the values into the datagrid
                    if (Convert.ToString(dt.Rows[i]["Reference_Number"]) != "NULL")
                    {
                        // A reference stored as the text "NULL" is shown as blank.
                        dgvItems.Rows[i].Cells["Item"].Value = Convert.ToString(dt.Rows[i]["Reference_Number"]);
                    }
                    else
                    {
                        dgvItems.Rows[i].Cells["Item"].Value = "";
                    }
                    dgvItems.Rows[i].Cells["Description"].Value = Convert.ToString(dt.Rows[i]["Item_Name"]);
                    dgvItems.Rows[i].Cells["Quantity"].Value = Quantity;
                    dgvItems.Rows[i].Cells["Cost"].Value = cost;
                    dgvItems.Rows[i].Cells["Price"].Value = Price;
                    dgvItems.Rows[i].Cells["ExtPrice"].Value = extPrice;
                    dgvItems.Rows[i].Cells["Markup"].Value = gp;
                    dgvItems.Rows[i].Cells["TaxAmount"].Value = Tax;
                    // Any non-empty tax, including "0", ticks Taxed, so a later tax recalculation
                    // treats the row as taxed.
                    if (Tax != "")
                    {
                        dgvItems.Rows[i].Cells["Taxed"].Value = 1;
                    }
                }
                // Recalculate the Invoice
                CalculateInvoiceTotals();
            }
            catch (Exception ex)
            {
                var oError = new objError();
                oError.Function = "Load_Datagrid - Credit.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();
                var oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "There was an error loading the datagrid.", false, true);
            }
        }

        /// <summary>
        /// This loads the items selected from the invoice selected
        /// </summary>
        private void btnSelectInvoices_Click(object sender, EventArgs e)
        {
            try
            {
                // Copies each ticked line of the Customer Invoices grid onto a new row of the item
                // grid.
                if (dgvItems.Rows.Count > 0)
                {
                    for (var i = 0; i < dgvSelectInvoiceItems.Rows.Count; i++)
                    {
                        // A ticked checkbox cell reads as "True" when converted to text.
                        if (Convert.ToString(dgvSelectInvoiceItems.Rows[i].Cells[0].Value) == "True")
                        {
                            // The index is taken before Rows.Add. When the last row is the blank
                            // entry row, the added row goes in at that index, so i2 points at the
                            // new row.
                            var i2 = dgvItems.Rows.Count - 1;
                            dgvItems.Rows.Add(1);
                            var qty = GF.Cdecimal(dgvSelectInvoiceItems.Rows[i].Cells[3].Value);
                            var costp = GF.Cdecimal(dgvSelectInvoiceItems.Rows[i].Cells[4].Value.ToString());
                            var sellingp = GF.Cdecimal(dgvSelectInvoiceItems.Rows[i].Cells[5].Value.ToString());
                            var extp = GF.Cdecimal(dgvSelectInvoiceItems.Rows[i].Cells[6].Value.ToString());
                            var markup = GF.Cdecimal(dgvSelectInvoiceItems.Rows[i].Cells[7].Value.ToString());

                            // Copy-grid columns 1–7 map to item-grid columns 0–6: reference,
                            // description, quantity, cost, price, extended price and markup.
                            dgvItems.Rows[i2].Cells[0].Value = dgvSelectInvoiceItems.Rows[i].Cells[1].Value;
                            dgvItems.Rows[i2].Cells[1].Value = dgvSelectInvoiceItems.Rows[i].Cells[2].Value;
                            dgvItems.Rows[i2].Cells[2].Value = qty;
                            dgvItems.Rows[i2].Cells[3].Value = costp.ToString("C");
                            dgvItems.Rows[i2].Cells[4].Value = sellingp.ToString("C");
                            dgvItems.Rows[i2].Cells[5].Value = extp.ToString("C");
                            dgvItems.Rows[i2].Cells[6].Value = markup + "%";

                            // A DBNull tax marks the line untaxed with a tax of 0. Any other tax
                            // value is copied and Taxed is set.
                            if (dgvSelectInvoiceItems.Rows[i].Cells[8].Value != DBNull.Value)
                            {
                                dgvItems.Rows[i2].Cells[8].Value = "True";
                                dgvItems.Rows[i2].Cells[7].Value = dgvSelectInvoiceItems.Rows[i].Cells[8].Value;
                            }
                            else
                            {
                                dgvItems.Rows[i2].Cells[8].Value = "False";
                                dgvItems.Rows[i2].Cells[7].Value = 0;
                            }
                            i2++;
                        }
                    }
                }

                // Appends a heading line to the invoice note every time the button is pressed,
                // even when no line was ticked.
                string orignalInvoice = txtNote.Text;
                orignalInvoice += "Orignal Invoice: \r\n";
                txtNote.Text = orignalInvoice;

                //re-calculate invoice
                CalculateInvoiceTotals();
                //go to invoice items page
                xtraTabControl2.SelectedTabPageIndex = 0;
            }
            catch (Exception ex)
            {
                var oError = new objError();
                oError.Function = "btnSelectInvoices_Click - Credit.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();
                var oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "There was an error trying to load invoice items.", false, true);
            }
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            pnlItems.Visible = false;
        }


        #endregion

        #region InvoiceFunctions

        /// <summary>
        /// This is the create credit button.
        /// This allows you to start modifying the invoice. In addition, it allows you to create invoice items, estimate and other things
        /// </summary>
        private void btnCreateCredit_Click(object sender, EventArgs e)
        {
            try
            {
                if (Validate())
                {
                    //invoice
                    //generate a guid
                    var objInvoice = new objInvoice();
                    // cbxJob.SelectedValue must be set and parse as a Guid. Validate checks first
                    // that a job is selected.
                    objInvoice.jobID = new Guid(cbxJob.SelectedValue.ToString());
                    // Convert.ToInt32 needs the number box to hold plain digits.
                    objInvoice.invoiceNumber = Convert.ToInt32(txtInvoiceNumber.Text);
                    objInvoice.invoiceName = txtInvoiceName.Text;
                    objInvoice.invoiceCreateDate = Convert.ToDateTime(dtpDate.Text);
                    objInvoice.poNumber = txtPONumber.Text;
                    objInvoice.note = txtNote.Text;
                    objInvoice.status = (int)InvoiceStatus.Credit;
                    // Totals are read back from the display boxes, so CalculateInvoiceTotals must
                    // have run first. The markup drops its % sign before conversion.
                    objInvoice.cost = GF.Cdecimal(txtTotalCost.Text);
                    objInvoice.average_gp = GF.Cdecimal(txtAverageMarkup.Text.Replace("%", ""));
                    objInvoice.total = GF.Cdecimal(txtTotalWithoutTax.Text);
                    objInvoice.tax = GF.Cdecimal(txtTax.Text);
                    objInvoice.private_note = txtPrivate_Note.Text;
                    objInvoice.details_note = txtDetails_Note.Text;
                    objInvoice.modifiedDate = DateTime.Now;
                    objInvoice.creationDate = DateTime.Now;
                    objInvoice.User_Id_Number = Current_User.User_Id_Number;
                    //it will save the sales tax
                    if (cbxSalesTax.SelectedIndex > -1)
                    {
                        objInvoice.Sales_Tax_Group_Id_Number = new Guid(cbxSalesTax.SelectedValue.ToString());
                    }
                    else
                    {
                        objInvoice.Sales_Tax_Group_Id_Number = Guid.Empty;
                    }
                    var iRows = 0;
                    var iITRows = 0;

                    // Create inserts the invoice under a fresh id. Edit updates the existing id
                    // and deletes its old lines, which the loop below inserts again.
                    if (Invoice_Mode == "Create")
                    {
                        objInvoice.invoiceID = Guid.NewGuid();
                        iRows = objInvoice.InsertInvoice(objInvoice);
                    }

                    if (Invoice_Mode == "Edit")
                    {
                        objInvoice.invoiceID = inInvoice_Id;
                        iRows = objInvoice.UpdateInvoice(objInvoice);
                        //delete the current invoice items since we are modifying the invoice
                        invoiceitem.DeleteInvoiceItems(objInvoice.invoiceID);
                    }

                    //save the items if there are any
                    if (dgvItems.Rows.Count > 0)
                    {
                        // Stops before the last grid row, the blank entry row. Any empty cell is
                        // saved as 0.
                        for (var i = 0; i < dgvItems.Rows.Count - 1; i++)
                        {
                            decimal Price = 0;
                            decimal Cost = 0;
                            decimal Tax = 0;
                            decimal Gp_Percentage = 0;
                            decimal Quantity = 0;

                            if (Convert.ToString(dgvItems.Rows[i].Cells["Price"].Value) != "")
                            {
                                Price = GF.Cdecimal(dgvItems.Rows[i].Cells["Price"].Value.ToString());
                            }
                            if (Convert.ToString(dgvItems.Rows[i].Cells["Cost"].Value) != "")
                            {
                                Cost = GF.Cdecimal(dgvItems.Rows[i].Cells["Cost"].Value.ToString());
                            }
                            if (Convert.ToString(dgvItems.Rows[i].Cells["TaxAmount"].Value) != "")
                            {
                                Tax = GF.Cdecimal(dgvItems.Rows[i].Cells["TaxAmount"].Value);
                            }
                            if (Convert.ToString(dgvItems.Rows[i].Cells["Markup"].Value) != "")
                            {
                                Gp_Percentage =
                                    GF.Cdecimal(dgvItems.Rows[i].Cells["Markup"].Value.ToString().Replace("%", ""));
                            }
                            if (Convert.ToString(dgvItems.Rows[i].Cells["Quantity"].Value) != "")
                            {
                                Quantity = GF.Cdecimal(dgvItems.Rows[i].Cells["Quantity"].Value);
                            }
                            //generate a guid
                            invoiceitem.invoiceItemID = Guid.NewGuid();
                            invoiceitem.invoiceID = objInvoice.invoiceID;
                            invoiceitem.item = Convert.ToString(dgvItems.Rows[i].Cells["Description"].Value);
                            invoiceitem.reference = Convert.ToString(dgvItems.Rows[i].Cells["Item"].Value);
                            invoiceitem.price = Price;
                            invoiceitem.cost = Cost;
                            invoiceitem.tax = Tax;
                            invoiceitem.gpPercentage = Gp_Percentage;
                            invoiceitem.quantity = Quantity;
                            invoiceitem.creationDate = DateTime.Now;
                            invoiceitem.modifiedDate = DateTime.Now;
                            iITRows = invoiceitem.InsertInvoiceItem(invoiceitem);
                        }
                    }
                    //save the Sales Tax of the invoice
                    if (objInvoice.Sales_Tax_Group_Id_Number != Guid.Empty)
                    {
                        // A sales-tax record is written only when a group was chosen. It is dated
                        // with the invoice's creation time and marked with the credit status.
                        var oST = new objSalesTaxInvoice();
                        oST.Sales_Tax_Invoice_Id_Number = Guid.NewGuid();
                        oST.Invoice_Id_Number = objInvoice.invoiceID;
                        oST.Date = objInvoice.creationDate;
                        oST.Status = (int)InvoiceStatus.Credit;
                        oST.Sales_Tax_Group_Id_Number = new Guid(cbxSalesTax.SelectedValue.ToString());
                        oST.InsertTaxInvoiceInfo(oST);
                    }

                    // iRows is the result of the invoice write, and iITRows is the result of the
                    // most recent line insert. With no lines, iITRows stays 0.
                    if (iRows == 1 & iITRows == 1)
                    {
                        MessageBox.Show("Save was successful!");
                    }
                    else
                    {
                        MessageBox.Show("We could not save the credit invoice!");
                    }
                    // Storing the id makes RefreshControls keep save off in Create mode. It also
                    // gives the refund panel and the print button their invoice.
                    inInvoice_Id = objInvoice.invoiceID;
                    LaunchRefundDialog();
                    btnCreateCredit.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                var oError = new objError();
                oError.Function = "btnCreditCredit_click - Credit.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();
                var oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "", false, false);
                MessageBox.Show("There was an error saving credit. " + ex.Message);
            }
        }

        /// <summary>
        /// This validates the invoice fields
        /// </summary>
        /// <returns></returns>
        private bool Validate()
        {
            try
            {
                // Checks run in order: customer, job, name, date. The first failure shows a
                // message, focuses its control and returns false.
                if (cbxCustomer.SelectedIndex < 0)
                {
                    MessageBox.Show("Customer is required.", "Required!!", MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                    cbxCustomer.Focus();
                    return false;
                }
                if (cbxJob.SelectedIndex < 0)
                {
                    MessageBox.Show("Job is required.", "Required!!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cbxJob.Focus();
                    return false;
                }
                if (txtInvoiceName.Text == string.Empty)
                {
                    MessageBox.Show("Invoice name is required.", "Required!!", MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                    txtInvoiceName.Text = "";
                    txtInvoiceName.Focus();
                    return false;
                }

                if (dtpDate.Text == string.Empty || dtpDate.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Invoice date is required.", "Required!!", MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                    dtpDate.Text = "";
                    dtpDate.Focus();
                    return false;
                }
            }
            catch (Exception ex)
            {
                var oError = new objError();
                oError.Function = "Validate() - Credit.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();
                var oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "", false, false);
            }
            return true;
        }

        /// <summary>
        /// this creates and runs the delivery img on the invoice
        /// </summary>
        private void btnDeliverEstimate_Click(object sender, EventArgs e)
        {
            // Adds the print control to this form at the bottom right. A form width of 800 and a
            // control width of 300 put it at x 500; the same rule gives y.
            var crImg = new Print_Credit_Invoice(inInvoice_Id);
            var MaxWidth = Width - crImg.Width;
            var MaxHeight = Height - crImg.Height;
            crImg.Location = new System.Drawing.Point(MaxWidth, MaxHeight);
            this.Controls.Add(crImg);
            crImg.BringToFront();
            crImg.Visible = true;
        }

        private void LaunchRefundDialog()
        {
            // Docks the refund panel on the right side of the form, for the invoice id just
            // stored.
            var RefundDialog = new Credit_Customer(inInvoice_Id, false);
            this.Controls.Add(RefundDialog);
            RefundDialog.Dock = DockStyle.Right;
            RefundDialog.BringToFront();
            RefundDialog.Visible = true;
        }

        /// <summary>
        /// this voids the invoice if there are no payments made to the invoice
        /// </summary>
        private void btnVoidInvoice_Click(object sender, EventArgs e)
        {
            var oCredit = new objCustomerCredit();
            var d = MessageBox.Show("Are you sure you want to void this invoice?", "Void Invoice?!",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            // Nothing happens unless the user answers Yes.
            if (d == DialogResult.Yes)
            {
                var oCreditUse = new objCustomerCreditUse();
                // Voiding is refused once any use is recorded against the credit. A zero or
                // negative sum allows it.
                // The uses and the void are keyed by the credit's own id, found from its invoice.
                var Customer_Credit_Id = oCredit.GetCustomerCreditIdByInvoiceId(inInvoice_Id);
                var total = oCreditUse.GetCreditUsesSUMByCustomerCreditID(Customer_Credit_Id);
                if (total > 0)
                {
                    MessageBox.Show("This credit has been used. You cannot void this credit.");
                    return;
                }
                oCredit.VoidCustomerCredit(Customer_Credit_Id);
                MessageBox.Show("Credit voided successfully!");
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region SalesTax Functions

        /// <summary>
        /// Reads the chosen group's total percentage, turns it into a fraction, then redoes every
        /// line's tax and the totals. With no group selected, nothing changes.
        /// </summary>
        private void SalesTaxChanged()
        {
            try
            {
                var oSt = new objSalesTaxGroup();
                if (cbxSalesTax.SelectedIndex > -1 && cbxSalesTax.SelectedValue != null)
                {
                    var id = new Guid(cbxSalesTax.SelectedValue.ToString());
                    // Example: 7.5 becomes 0.075, and a taxed $20.00 line then gets $1.50.
                    TaxRate = (oSt.getSalesTaxGroupPercentageTotal(id)/100);
                    ReCalculateTaxes();
                }
            }
            catch
            {
                MessageBox.Show("There was an error changing the tax group.");
            }
        }


        private void ReCalculateTaxes()
        {
            try
            {
                if (dgvItems.Rows.Count > 0)
                {
                    // Follows the same tax rule as a cell edit. Taxed rows with a positive
                    // extended price are recomputed, untaxed rows are cleared, and taxed rows at
                    // zero are left alone; the blank entry row is skipped.
                    for (var i = 0; i < dgvItems.Rows.Count - 1; i++)
                    {
                        var Taxed = Convert.ToBoolean(dgvItems.Rows[i].Cells["Taxed"].Value);
                        var ExtPrice =
                            GF.Cdecimal(dgvItems.Rows[i].Cells["ExtPrice"].Value);
                        if (Taxed && ExtPrice > 0)
                        {
                            dgvItems.Rows[i].Cells["TaxAmount"].Value = Math.Round(ExtPrice * TaxRate, 2);
                        }


                        if (!Taxed)
                        {
                            dgvItems.Rows[i].Cells["TaxAmount"].Value = "";
                        }
                    }
                    // Totals are recalculated only when the grid has rows.
                    CalculateInvoiceTotals();
                }
            }
            catch (Exception ex)
            {
                var oError = new objError();
                oError.Function = "ReCalculateTaxes - Credit.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();
                var oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "", false, false);
                MessageBox.Show("There was an error recalculating the taxes.");
            }
        }

        private void cbxSalesTax_SelectionChangeCommitted_1(object sender, EventArgs e)
        {
            SalesTaxChanged();
        }

        #endregion

        #region RefreshControls

        /// <summary>
        /// this refreshes all the controls
        /// </summary>
        private void RefreshControls()
        {
            // This enabling chain applies in Create and Edit. A job needs a customer, and the grid
            // and save button need a job; a Create-mode credit once saved keeps save off. View
            // mode keeps the states set in Credit_Load.
            if (Invoice_Mode != "View")
            {
                cbxJob.Enabled = false;
                dgvItems.Enabled = false;
                btnCreateCredit.Enabled = false;
                if (cbxCustomer.SelectedIndex != -1)
                {
                    cbxJob.Enabled = true;
                }
                if (cbxJob.SelectedIndex != -1)
                {
                    dgvItems.Enabled = true;
                    btnCreateCredit.Enabled = Invoice_Mode != "Create" || inInvoice_Id == Guid.Empty;
                }
            }
        }

        private void cbxJob_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // An entry whose value is the empty Guid opens the job form and clears the selection.
            // The refresh below then disables the grid and the save button again.
            if (Convert.ToString(cbxJob.SelectedValue) == Guid.Empty.ToString())
            {
                var f = new Jobs_Customer();
                f.MdiParent = MdiParent;
                f.Show();
                cbxJob.SelectedIndex = -1;
            }
            RefreshControls();
        }

        private void MonitorDatabaseChanges()
        {
            // A WinForms timer ticks on the UI thread, so its handler can rebind controls
            // directly. The handler added below stops and disposes it when the form closes.
            var Monitor = new System.Windows.Forms.Timer();
            Monitor.Tick += DatabaseChangeEvent;
            Monitor.Interval = 1000;
            Monitor.Start();
            this.FormClosed += delegate { Monitor.Stop(); Monitor.Dispose(); };
        }

        /// <summary>
        /// Runs every second but does nothing until gblSystem.LastDatabaseChange differs from the
        /// time last seen.
        /// </summary>
        public void DatabaseChangeEvent(object source, EventArgs e)
        {
            var LastChange = gblSystem.LastDatabaseChange;
            if (DBMonitor != LastChange)
            {
                // These rebinds clear the customer, job and sales tax selections, so each is
                // restored after its bind. A list with nothing chosen has a null value and stays
                // cleared.
                var CustomerId = cbxCustomer.SelectedValue;
                var JobId = cbxJob.SelectedValue;
                var SalesTaxId = cbxSalesTax.SelectedValue;
                BindCustomers();
                if (CustomerId != null) { cbxCustomer.SelectedValue = CustomerId; }
                BindJobs();
                if (JobId != null) { cbxJob.SelectedValue = JobId; }
                BindSalesTax();
                if (SalesTaxId != null) { cbxSalesTax.SelectedValue = SalesTaxId; }
                BindItems();
                // Recording the new time stops the same change from triggering another rebind on
                // the next tick.
                DBMonitor = LastChange;
            }
        }

        #endregion

        private void Credit_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Records the form's open and close times under the name "Credit - Customer".
            var db = new ReportingDatabase();
            db.StartRecordUsage(Usage_Start, DateTime.Now.ToString(), "Credit - Customer");
        }
    }
}
