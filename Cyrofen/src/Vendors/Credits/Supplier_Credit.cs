/*
 * Runs a Windows Forms screen that either builds a new supplier credit invoice or shows an
 * existing one, depending on the mode string given to the constructor. In Create mode, Credit_Load
 * binds the supplier, tax-group and item-catalogue lists. Choosing a supplier then enables the
 * item grid, whose cell edits recompute price, markup, extension and per-row tax before
 * CalculateInvoiceTotals refreshes the read-only summary boxes. Saving reads those summary boxes
 * and the grid rows back into an invoice, a supplier bill, item rows and an optional sales-tax
 * record, then docks a refund panel on the form. In View mode, picking a credit in the lookup
 * loads its header and lines into read-only controls. A one-second timer rebinds the lists
 * whenever the global last-database-change timestamp moves.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Cyrofen.Backend;
using Cyrofen.Backend.General;
using Cyrofen.Backend.Objects;
using Cyrofen.Backend.Database;
using Cyrofen.Vendors;
using ShadowPanel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System.Text.RegularExpressions;

namespace Cyrofen.Vendors.Credits
{
    /// <summary>
    /// Creates and views supplier credit invoices
    /// </summary>
    public partial class Supplier_Credit : System.Windows.Forms.Form
    {
        // create business objects
        objInvoiceItems invoiceitem = new objInvoiceItems();
        /// <summary>
        /// Holds the chosen supplier's id, which cbxCustomer_SelectionChangeCommitted sets.
        /// </summary>
        objSupplier oSupplier = new objSupplier();
        /// <summary>
        /// Used by Credit_Load to turn an invoice id into a supplier-credit id, and by
        /// BindCreditInvoices to list existing credits.
        /// </summary>
        objSupplierCredit oSupplierCredit = new objSupplierCredit();
        /// <summary>
        /// Supplies the next invoice number in Create mode and the stored item lines in
        /// Load_Datagrid.
        /// </summary>
        objInvoice invoice = new objInvoice();

        /// <summary>
        /// Compared as plain strings. Credit_Load acts only on "Create" and "View", RefreshControls
        /// skips "View", and btnCreateCredit also handles "Edit" by updating instead of inserting.
        /// </summary>
        private string Invoice_Mode;
        /// <summary>
        /// Starts as the id passed in. The lookup selection in View mode replaces it, and so does
        /// the new id after a save. Print, void, the refund panel and RefreshControls all read it,
        /// and Guid.Empty means nothing has been saved yet.
        /// </summary>
        private Guid inInvoice_Id;
        /// <summary>
        /// Autocomplete source for the Item column. BindItems appends to it each time it runs and
        /// does not clear it first.
        /// </summary>
        private AutoCompleteStringCollection ACSCItems = new AutoCompleteStringCollection();
        /// <summary>
        /// Item catalogue from GetAllItems. LoadItem reads ReferenceNumber, ItemName, ItemCost,
        /// GP_Percentage and IsTaxable from it, and the popup grid shows it.
        /// </summary>
        private DataTable dtItems;
        /// <summary>
        /// Cell captured in CellBeginEdit. CellEndEdit takes its row and column from here rather
        /// than from its own event arguments, so it depends on CellBeginEdit having run first.
        /// </summary>
        private DataGridViewCell dgvcell;
        private General_Functions GF = new General_Functions();
        /// <summary>
        /// Tax as a fraction, not a percent. SalesTaxChanged sets it; until a group is chosen it
        /// stays 0, so taxable rows get a tax of 0.
        /// </summary>
        private decimal TaxRate;
        /// <summary>
        /// Open time as text, reported with the close time when the form closes.
        /// </summary>
        private string Usage_Start = DateTime.Now.ToString();
        /// <summary>
        /// Last-change timestamp already seen; DatabaseChangeEvent rebinds only when the global
        /// value differs from it.
        /// </summary>
        private DateTime DBMonitor = gblSystem.LastDatabaseChange;

        public Supplier_Credit(string Mode, Guid Invoice_Id)
        {
            // The timer starts before the controls exist. That is harmless because a Windows Forms
            // timer ticks only through the message loop, after this constructor has returned.
            MonitorDatabaseChanges();
            InitializeComponent();

            // Stored for Credit_Load, which runs when the form is first shown.
            Invoice_Mode = Mode;
            inInvoice_Id = Invoice_Id;
        }

        private void Credit_Load(object sender, EventArgs e)
        {
            try
            {
                // Runs before any supplier is chosen. In Create mode this leaves editing and
                // saving disabled; in View mode it does nothing.
                RefreshControls();
                // Seeds the summary boxes with zero so they show currency text before any row
                // exists.
                txtAverageMarkup.Text = "0%";
                txtTotalCost.Text = GF.Cdecimal("0").ToString("c");
                txtTotal.Text = GF.Cdecimal("0").ToString("c");
                txtTax.Text = GF.Cdecimal("0").ToString("c");
                txtTotalWithoutTax.Text = GF.Cdecimal("0").ToString("c");

                if (Invoice_Mode == "Create")
                {
                    this.Text = "Create Credit Invoice";
                    pnlSelectInvoice.Visible = false;
                    dtpDate.Text = DateTime.Now.ToShortDateString();
                    // Next number from the invoice store. It is shown read-only and parsed back
                    // with Convert.ToInt32 when saving.
                    txtInvoiceNumber.Text = Convert.ToString(invoice.getInvoiceNumber());
                    BindSupplier();
                    // BindSalesTax leaves no group selected, so the SalesTaxChanged call that
                    // follows changes nothing until the user picks a group.
                    BindSalesTax();
                    SalesTaxChanged();
                    // Loads the catalogue before the user can type into the Item column, so
                    // autocomplete and LoadItem have data.
                    BindItems();
                    btnVoidInvoice.Visible = false;
                }
                if (Invoice_Mode == "View")
                {
                    this.Text = "View Invoice";
                    pnlSelectInvoice.Visible = true;
                    dgvItems.ReadOnly = true;
                    txtInvoiceName.ReadOnly = true;
                    txtPONumber.ReadOnly = true;
                    cbxCustomer.Enabled = false;
                    dtpDate.Enabled = false;
                    // Fills the lookup of existing credits that the user picks from in this mode.
                    BindCreditInvoices();
                    BindSalesTax();
                    cbxSalesTax.Enabled = false;
                    BindItems();

                    objInvoice oInv = new objInvoice();
                    objSupplierCreditUse oSCU = new objSupplierCreditUse();
                    // Turns the invoice id into its supplier-credit id, then sums every recorded
                    // use of that credit.
                    decimal CreditUse = oSCU.GetCreditUsesSUMBySupplierCreditID(oSupplierCredit.GetSupplierCreditIdFromInvoiceId(inInvoice_Id));
                    decimal invoicetotal = oInv.getInvoiceAmount(inInvoice_Id);
                    if (CreditUse > 0)
                    {
                        // Shows what remains. For example, an invoice of 500 with uses of 120
                        // shows an amount left of 380, formatted as currency.
                        lblCreditUsed2.Text = "Amount left: " + (invoicetotal - CreditUse).ToString("C");
                        lblCreditUsed.Visible = true;
                        lblCreditUsed2.Visible = true;
                    }
                    if (inInvoice_Id != Guid.Empty)
                    {
                        // Assigning EditValue raises lueInvoice_EditValueChanged, which loads the
                        // chosen credit into the controls.
                        lueInvoice.EditValue = inInvoice_Id;
                    }
                }
            }
            catch (Exception ex)
            {
                // Packs the exception details and a screenshot into objError, then hands it to
                // ErrorManager for display.
                objError oError = new objError();
                oError.Function = "Credit_Load - Supplier_Credit.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();
                Cyrofen.Helpers.Help.MessageSystem.ErrorManager err = new Cyrofen.Helpers.Help.MessageSystem.ErrorManager();
                err.DisplayError(oError, "There was an error try to open the Credit Invoice Screen.", false, true);
            }
        }

        private void BindItems()
        {
            // Reloads the full catalogue each time. Each reference number goes to autocomplete,
            // and the table becomes the popup grid's data source.
            objManageItems ManageItems = new objManageItems();
            dtItems = ManageItems.GetAllItems();
            for (int i = 0; i < dtItems.Rows.Count; i++)
            {
                ACSCItems.Add(dtItems.Rows[i]["ReferenceNumber"].ToString());
            }
            dgvPnlItems.DataSource = dtItems;
        }

        private void ShowItemPanel(bool Display)
        {
            try
            {
                // Only Create mode ever shows the catalogue popup; every other call hides it.
                if (Display && Invoice_Mode == "Create")
                {
                    int GridY = dgvItems.Location.Y;
                    int GridX = dgvItems.Location.X;
                    int TabControlY = xtraTabControl2.Location.Y;
                    int TabControlX = xtraTabControl2.Location.X;
                    // Gets the first cell of the current row relative to the grid. A null
                    // CurrentRow throws here and ends in the message below.
                    Rectangle rectangle = this.dgvItems.GetCellDisplayRectangle(0, this.dgvItems.CurrentRow.Index, false);
                    // Converts grid-relative coordinates to form coordinates by adding the grid's
                    // offset inside the tab page and the tab control's position, plus 25 more. For
                    // example, with rectangle Y 22 and height 22, GridY 15 and TabControlY 238,
                    // the result is 22+22+15+238+25 = 322.
                    int intPnlItemsY = rectangle.Y + rectangle.Height + GridY + TabControlY + 25;
                    int intPnlItemsX = rectangle.X + GridX + TabControlX;
                    // Keeps the designer's 347 by 270 size while moving the panel under the
                    // current row.
                    pnlItems.SetBounds(intPnlItemsX, intPnlItemsY, 347, 270);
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

        private void CalculateInvoiceTotals()
        {
            decimal totalCost = 0;
            decimal dMarkup = 0;
            decimal dTotal = 0;
            decimal dTax = 0;
            decimal dGrandTotal = 0;

            try
            {
                // A count of one or fewer is treated as an empty grid and every box is zeroed. The
                // loop itself visits every row, including the last.
                if (dgvItems.Rows.Count > 1)
                {
                    //calculate various totals
                    for (int i = 0; i < dgvItems.Rows.Count; i++)
                    {
                        // Cost counts only when both cost and quantity are non-empty. For example,
                        // a cost of 4.00 and a quantity of 3 add 12.00.
                        if (Convert.ToString(dgvItems.Rows[i].Cells["Cost"].Value) != "" && Convert.ToString(dgvItems.Rows[i].Cells["Quantity"].Value) != "")
                        {
                            totalCost += GF.Cdecimal(dgvItems.Rows[i].Cells["Cost"].Value.ToString()) * GF.Cdecimal(dgvItems.Rows[i].Cells["Quantity"].Value);
                        }
                        if (Convert.ToString(dgvItems.Rows[i].Cells["ExtPrice"].Value) != "")
                        {
                            // Sums the extension column, which becomes the pre-tax subtotal.
                            dTotal += GF.Cdecimal(dgvItems.Rows[i].Cells["ExtPrice"].Value.ToString());
                        }
                        if (Convert.ToString(dgvItems.Rows[i].Cells["TaxAmount"].Value) != "")
                        {
                            // Tax comes from the hidden TaxAmount column that LoadItem,
                            // CellEndEdit and ReCalculateTaxes keep up to date.
                            dTax += GF.Cdecimal(dgvItems.Rows[i].Cells["TaxAmount"].Value);
                        }
                    }

                    // For example, a subtotal of 100.00 plus tax of 8.25 gives a grand total of
                    // 108.25.
                    dGrandTotal = dTotal + dTax;
                    // Average markup is computed once from the summed cost and subtotal, not
                    // averaged row by row.
                    dMarkup = GF.getCalculate_Markup(totalCost, dTotal);

                    txtTotalCost.Text = totalCost.ToString("C");
                    txtAverageMarkup.Text = dMarkup.ToString() + "%";
                    txtTotalWithoutTax.Text = dTotal.ToString("C");
                    txtTax.Text = dTax.ToString("C");
                    txtTotal.Text = dGrandTotal.ToString("C");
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
                objError oError = new objError();
                oError.Function = "CalculateInvoiceTotals - Supplier_Credit.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();
                Cyrofen.Helpers.Help.MessageSystem.ErrorManager err = new Cyrofen.Helpers.Help.MessageSystem.ErrorManager();
                err.DisplayError(oError, "", false, false);
                MessageBox.Show("There was an error calculating invoice totals! ");
            }
        }

        private void LoadItem(string Reference, int DatagridRow)
        {
            try
            {
                // When the target row is the grid's last row, a row is appended first so another
                // row follows it.
                if (dgvItems.Rows.Count == DatagridRow + 1)
                {
                    dgvItems.Rows.Add();
                }

                // Scans the whole catalogue, ignoring case. If no reference matches, the row is
                // left as typed. If several match, each one writes the row and the last match
                // wins.
                for (int i = 0; i < dtItems.Rows.Count; i++)
                {
                    if (dtItems.Rows[i]["ReferenceNumber"].ToString().ToLower() == Reference.ToLower())
                    {
                        decimal dCost = GF.Cdecimal(dtItems.Rows[i]["ItemCost"]);
                        decimal dMarkup = GF.Cdecimal(dtItems.Rows[i]["GP_Percentage"]);
                        // Extension for a quantity of 1, which is the quantity written below.
                        decimal extPrice = GF.getCalculate_Markup_ExtPrice(dCost, 1, dMarkup);
                        decimal dPrice = GF.getCalculate_Markup_Price(dCost, dMarkup);

                        dgvItems.Rows[DatagridRow].Cells["Item"].Value = dtItems.Rows[i]["ReferenceNumber"];
                        dgvItems.Rows[DatagridRow].Cells["Description"].Value = dtItems.Rows[i]["ItemName"];
                        // Picking an item always resets the quantity to 1.
                        dgvItems.Rows[DatagridRow].Cells["Quantity"].Value = "1";
                        dgvItems.Rows[DatagridRow].Cells["Cost"].Value = dCost.ToString("C");
                        dgvItems.Rows[DatagridRow].Cells["Markup"].Value = dMarkup + "%";
                        dgvItems.Rows[DatagridRow].Cells["Price"].Value = dPrice.ToString("C");
                        dgvItems.Rows[DatagridRow].Cells["ExtPrice"].Value = extPrice.ToString("C");
                        // Both conditions are evaluated, since & does not short-circuit. Tax
                        // applies only when IsTaxable reads "1" and the extension is positive. For
                        // example, 20.00 at a rate of 0.0825 gives 1.65.
                        if (dtItems.Rows[i]["IsTaxable"].ToString() == "1" & extPrice > 0)
                        {
                            // Stored as the text "true", which Convert.ToBoolean reads back in
                            // CellEndEdit and ReCalculateTaxes.
                            dgvItems.Rows[DatagridRow].Cells["Taxed"].Value = "true";
                            dgvItems.Rows[DatagridRow].Cells["TaxAmount"].Value = Math.Round(extPrice * TaxRate, 2);
                        }
                        else
                        {
                            dgvItems.Rows[DatagridRow].Cells["Taxed"].Value = "false";
                            dgvItems.Rows[DatagridRow].Cells["TaxAmount"].Value = "0";
                        }
                    }
                }

                // Runs even when no catalogue row matched, so the totals always reflect the grid.
                CalculateInvoiceTotals();
            }
            catch (Exception ex)
            {
                objError oError = new objError();
                oError.Function = "LoadItem - Supplier_Credit.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();
                Cyrofen.Helpers.Help.MessageSystem.ErrorManager err = new Cyrofen.Helpers.Help.MessageSystem.ErrorManager();
                err.DisplayError(oError, "", false, false);
                MessageBox.Show("There was an error loading invoice item.");
            }
        }

        private void dgvItems_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Remembers which cell is being edited, for dgvIteml_CellEndEdit.
            dgvcell = dgvItems.CurrentCell;
        }

        private void dgvItems_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 0 is Item. Clicking it opens the catalogue popup below the row, and clicking
            // any other column hides it.
            if (dgvItems.CurrentCell.ColumnIndex == 0)
            {
                ShowItemPanel(true);
            }
            else
            {
                ShowItemPanel(false);
            }
        }

        private void dgvIteml_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Accepts an optional dollar sign, then digits (plain or in comma groups of
                // three), then an optional part of three characters such as ".59". "10.59" and
                // "$1,234.00" match; "10.5" does not.
                Regex currencyregex = new Regex(@"^\$?([0-9]{1,3},([0-9]{3},)*[0-9]{3}|[0-9]+)(.[0-9][0-9])?$");
                // Accepts an optional sign and a decimal number, with trailing line breaks
                // allowed. "12", "-3" and ".5" all match.
                Regex quantityregex = new Regex(@"^[+-]?(?:\d+\.?\d*|\d*\.?\d+)[\r\n]*$");

                int columnIndex = dgvcell.ColumnIndex;
                int RowIndex = dgvcell.RowIndex;

                // Editing the Item column looks the reference up in the catalogue and refills the
                // whole row.
                if (columnIndex == 0)
                {
                    if (Convert.ToString(dgvItems.Rows[RowIndex].Cells["Item"].Value) != "")
                    {
                        LoadItem(Convert.ToString(dgvItems.Rows[RowIndex].Cells["Item"].Value), RowIndex);
                    }
                }
                else
                {
                    // Each check runs on the row's cells whatever column was edited. Empty cells
                    // pass, and non-empty invalid values are replaced with a default before any
                    // arithmetic.
                    if (!currencyregex.IsMatch(Convert.ToString(dgvItems.Rows[RowIndex].Cells["Cost"].Value)) && Convert.ToString(dgvItems.Rows[RowIndex].Cells["Cost"].Value) != "")
                    {
                        MessageBox.Show("Please put in a correct cost. Example: 10.59", "Confused!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        dgvItems.Rows[RowIndex].Cells["Cost"].Value = GF.Cdecimal("0.00").ToString("C");
                    }
                    if (!currencyregex.IsMatch(Convert.ToString(dgvItems.Rows[RowIndex].Cells["Price"].Value)) && Convert.ToString(dgvItems.Rows[RowIndex].Cells["Price"].Value) != "")
                    {
                        MessageBox.Show("Please put in a correct price. Example: 10.59", "Confused!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        dgvItems.Rows[RowIndex].Cells["Price"].Value = GF.Cdecimal("0.00").ToString("C");
                    }
                    if (!currencyregex.IsMatch(Convert.ToString(dgvItems.Rows[RowIndex].Cells["ExtPrice"].Value)) && Convert.ToString(dgvItems.Rows[RowIndex].Cells["ExtPrice"].Value) != "")
                    {
                        MessageBox.Show("Please put in a correct price. Example: 10.59", "Confused!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        dgvItems.Rows[RowIndex].Cells["ExtPrice"].Value = GF.Cdecimal("0.00").ToString("C");
                    }
                    if (!quantityregex.IsMatch(Convert.ToString(dgvItems.Rows[RowIndex].Cells["Quantity"].Value)) && Convert.ToString(dgvItems.Rows[RowIndex].Cells["Quantity"].Value) != "")
                    {
                        MessageBox.Show("Please put in a correct quantity. Example: 12", "Confused!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        dgvItems.Rows[RowIndex].Cells["Quantity"].Value = "1";
                    }
                    // Markup is tested after conversion through GF.Cdecimal, so the percent sign
                    // in stored values does not reach the pattern.
                    if (!quantityregex.IsMatch(GF.Cdecimal(dgvItems.Rows[RowIndex].Cells["Markup"].Value).ToString()) && Convert.ToString(dgvItems.Rows[RowIndex].Cells["Markup"].Value) != "")
                    {
                        MessageBox.Show("Please put in a correct markup. Example: 10", "Confused!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        dgvItems.Rows[RowIndex].Cells["Markup"].Value = "";
                    }
                    // Quantity defaults to 1 when its cell is empty. An entered quantity of 0
                    // makes the division in the ExtPrice branch throw, and the catch reports it.
                    decimal Cost = 0, Price = 0, ExtPrice = 0, Quantity = 1, Markup = 0;

                    if (Convert.ToString(dgvItems.Rows[RowIndex].Cells["Cost"].Value) != "") { Cost = GF.Cdecimal(dgvItems.Rows[RowIndex].Cells["Cost"].Value.ToString()); }
                    if (Convert.ToString(dgvItems.Rows[RowIndex].Cells["Price"].Value) != "") { Price = GF.Cdecimal(dgvItems.Rows[RowIndex].Cells["Price"].Value.ToString()); }
                    if (Convert.ToString(dgvItems.Rows[RowIndex].Cells["ExtPrice"].Value) != "") { ExtPrice = GF.Cdecimal(Convert.ToString(dgvItems.Rows[RowIndex].Cells["ExtPrice"].Value)); }
                    if (Convert.ToString(dgvItems.Rows[RowIndex].Cells["Quantity"].Value) != "") { Quantity = GF.Cdecimal(Convert.ToString(dgvItems.Rows[RowIndex].Cells["Quantity"].Value)); }
                    if (Convert.ToString(dgvItems.Rows[RowIndex].Cells["Markup"].Value) != "") { Markup = GF.Cdecimal(Convert.ToString(dgvItems.Rows[RowIndex].Cells["Markup"].Value)); }
                    // Reads "true"/"false" text from LoadItem or the integer 1 from Load_Datagrid;
                    // an empty cell reads as false.
                    bool Taxed = Convert.ToBoolean(dgvItems.Rows[RowIndex].Cells["Taxed"].Value);

                    // The indices follow the designer's column order: 2 Qty, 3 Cost, 4 Price, 5
                    // Ext. Price, 6 Markup. A quantity change reprices the extension only when it
                    // is already positive, so a quantity of 3 at a price of 4.00 gives 12.00.
                    if (columnIndex == 2)
                    {
                        if (ExtPrice > 0) { dgvItems.Rows[RowIndex].Cells["ExtPrice"].Value = (Quantity * Price).ToString("C"); }
                    }
                    // Cost edit: the cost is reformatted, markup is recomputed from cost and
                    // price, and the extension follows when the price is positive.
                    if (columnIndex == 3)
                    {
                        dgvItems.Rows[RowIndex].Cells["Cost"].Value = Cost.ToString("C");
                        dgvItems.Rows[RowIndex].Cells["Markup"].Value = GF.getCalculate_Markup(Cost, Price) + "%";
                        if (Price > 0) { dgvItems.Rows[RowIndex].Cells["ExtPrice"].Value = (Quantity * Price).ToString("C"); }
                    }
                    // Price edit: the extension is quantity times price, so 2 at 7.50 gives 15.00,
                    // and markup is recomputed.
                    if (columnIndex == 4)
                    {
                        dgvItems.Rows[RowIndex].Cells["Price"].Value = Price.ToString("C");
                        dgvItems.Rows[RowIndex].Cells["ExtPrice"].Value = (Quantity * Price).ToString("C");
                        dgvItems.Rows[RowIndex].Cells["Markup"].Value = GF.getCalculate_Markup(Cost, Price) + "%";
                    }
                    // Extension edit works backwards to a unit price. For example, 30.00 over a
                    // quantity of 4 gives a price of 7.50, and markup comes from cost, quantity
                    // and extension.
                    if (columnIndex == 5)
                    {
                        dgvItems.Rows[RowIndex].Cells["ExtPrice"].Value = ExtPrice.ToString("C");
                        dgvItems.Rows[RowIndex].Cells["Price"].Value = (ExtPrice / Quantity).ToString("C");
                        dgvItems.Rows[RowIndex].Cells["Markup"].Value = GF.getCalculate_Markup_Ext(Cost, Quantity, ExtPrice) + "%";
                    }
                    // Markup edit rebuilds price and extension only when the row already has a
                    // positive extension.
                    if (columnIndex == 6)
                    {
                        dgvItems.Rows[RowIndex].Cells["Markup"].Value = Markup + "%";
                        if (ExtPrice > 0)
                        {
                            Price = GF.getCalculate_Markup_Price(Cost, Markup);
                            dgvItems.Rows[RowIndex].Cells["Price"].Value = Price.ToString("C");
                        }
                        if (ExtPrice > 0) { dgvItems.Rows[RowIndex].Cells["ExtPrice"].Value = (Quantity * Price).ToString("C"); }
                    }

                    // The tax follows the extension as the branches above left it.
                    ExtPrice = GF.Cdecimal(Convert.ToString(dgvItems.Rows[RowIndex].Cells["ExtPrice"].Value));
                    // A taxed row with a zero or negative extension keeps whatever TaxAmount it
                    // had.
                    if (Taxed && ExtPrice > 0)
                    {
                        dgvItems.Rows[RowIndex].Cells["TaxAmount"].Value = Math.Round(ExtPrice * TaxRate, 2);
                    }
                    if (!Taxed)
                    {
                        // Untaxed rows carry an empty tax, which CalculateInvoiceTotals skips.
                        dgvItems.Rows[RowIndex].Cells["TaxAmount"].Value = "";
                    }
                }

                // Runs after every edit, including item lookups, so the summary boxes match the
                // grid.
                CalculateInvoiceTotals();
            }
            catch (Exception ex)
            {
                objError oError = new objError();
                oError.Function = "dgvIteml_CellEndEdit - Supplier_Credit.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();
                Cyrofen.Helpers.Help.MessageSystem.ErrorManager err = new Cyrofen.Helpers.Help.MessageSystem.ErrorManager();
                err.DisplayError(oError, "", false, false);
                MessageBox.Show("There was an error modifying the item.");
            }
        }

        private void dgvItems_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Moving into any column other than Item hides the popup. Showing it is left to
            // CellClick.
            if (dgvItems.CurrentCell.ColumnIndex > 0)
            {
                pnlItems.Visible = false;
            }
        }

        private void dgvItems_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Tells the grid not to throw on its own data errors, so those errors are dropped
            // silently.
            e.ThrowException = false;
        }

        private void dgvItems_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Autocomplete is attached only when the text editor opens in the Item column. Append
            // mode fills in the rest of a matching reference inline.
            if (e.Control is DataGridViewTextBoxEditingControl & dgvItems.CurrentCell.ColumnIndex == 0)
            {
                TextBox tb = e.Control as TextBox;
                tb.AutoCompleteMode = AutoCompleteMode.Append;
                tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                tb.AutoCompleteCustomSource = ACSCItems;
            }
        }

        private void dgvItems_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Deleting rows changes the sums, so the totals are recomputed.
            CalculateInvoiceTotals();
        }

        private void BindCreditInvoices()
        {
            // Lists existing credit invoices for the lookup.
            DataTable dtJobCreditInvoices = oSupplierCredit.GetCreditInvoiceBySupplier();

            lueInvoice.Properties.PopupWidth = 450;
            // Searching happens only inside the popup, on the first column (Number).
            lueInvoice.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.OnlyInPopup;
            lueInvoice.Properties.AutoSearchColumnIndex = 0;

            lueInvoice.Properties.DisplayMember = "Invoice_Number";
            // The value is the invoice id, which lueInvoice_EditValueChanged parses as a Guid.
            lueInvoice.Properties.ValueMember = "Invoice_Id_Number";
            lueInvoice.Properties.DataSource = dtJobCreditInvoices;
        }

        private void BindSupplier()
        {
            try
            {
                // Binds the supplier list and then clears the selection, so nothing is chosen
                // afterwards. Any exception here is dropped without a message.
                cbxCustomer.DataSource = oSupplier.SupplierComboBox();
                cbxCustomer.DisplayMember = "Name";
                cbxCustomer.ValueMember = "Supplier_Id_Number";
                cbxCustomer.SelectedIndex = -1;
            }
            catch (Exception)
            {
            }
        }

        private void cbxCustomer_SelectionChangeCommitted(object sender, EventArgs e)
        {
            String value = Convert.ToString(cbxCustomer.SelectedValue);
            // A supplier entry whose value is Guid.Empty opens the vendor-creation form as a child
            // of the same MDI parent and clears the selection.
            if (value == Guid.Empty.ToString())
            {
                Create_Vendor CreateVendor = new Create_Vendor();
                CreateVendor.MdiParent = MdiParent;
                CreateVendor.Show();
                cbxCustomer.SelectedIndex = -1;
            }
            else
            {
                // Records the chosen supplier and fills the read-only billing address.
                oSupplier.Supplier_Id_Number = new Guid(cbxCustomer.SelectedValue.ToString());
                BindSupplierInformation();
            }
            // Re-enables or disables editing to match the new selection.
            RefreshControls();
        }

        private void BindSupplierInformation()
        {
            try
            {
                // With no supplier selected, the address fields are left untouched.
                if (cbxCustomer.SelectedIndex >= 0)
                {
                    objSupplier Supplier = new objSupplier();
                    Supplier = Supplier.Load_Supplier(new Guid(cbxCustomer.SelectedValue.ToString()));

                    txtAddress.Text = Supplier.Address;
                    txtCity.Text = Supplier.City;
                    txtZip.Text = Supplier.Zip;
                    // The address controls are disabled in the designer, so these values are for
                    // display only.
                    cbxState.SelectedValue = Supplier.State;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("There was an error loading customer information.");
            }
        }

        private void BindSalesTax()
        {
            try
            {
                objSalesTaxGroup SalesTax = new objSalesTaxGroup();
                DataTable salestax = SalesTax.getAllTaxGroupsSimple();
                // Binds the groups and then clears the selection, so TaxRate stays as it was until
                // a group is committed.
                cbxSalesTax.DataSource = salestax;
                cbxSalesTax.DisplayMember = "Group_Name";
                cbxSalesTax.ValueMember = "Sales_Tax_Group_Id_Number";
                cbxSalesTax.SelectedIndex = -1;
            }
            catch (Exception)
            {
                MessageBox.Show("There was an error loading Sales Tax.");
            }
        }

        private void dgvPnlItems_DoubleClick(object sender, EventArgs e)
        {
            // Copies the reference of the picked catalogue row into the grid's current row,
            // reusing the same lookup as typing a reference.
            LoadItem(dgvPnlItems.Rows[dgvPnlItems.CurrentRow.Index].Cells["ReferenceNumber"].Value.ToString(), dgvItems.CurrentRow.Index);
            ShowItemPanel(false);
        }

        private void Bind_Invoice_Data(Guid Invoice_Id)
        {
            try
            {
                // Clears the grid so Load_Datagrid's row indexes start at 0.
                dgvItems.Rows.Clear();
                txtInvoiceNumber.SelectedText = Convert.ToString(invoice.getInvoiceNumber());
                // Rebinds suppliers before SelectedValue is set below, so the stored supplier id
                // can be found.
                BindSupplier();

                objSupplierInvoices Supplierinvoice = new objSupplierInvoices();
                DataTable dtInvoice = new DataTable();
                dtInvoice = Supplierinvoice.getSupplierInvoiceDetailed(Invoice_Id);

                // Uses the first row only; an empty result throws here and ends in the catch.
                cbxCustomer.SelectedValue = dtInvoice.Rows[0]["Supplier_Id_Number"];
                BindSupplierInformation();
                txtInvoiceName.Text = Convert.ToString(dtInvoice.Rows[0]["Description"]);

                // Replaces the number written above with the stored invoice's own number.
                txtInvoiceNumber.Text = dtInvoice.Rows[0]["Invoice_Number"].ToString();
                txtPONumber.Text = Convert.ToString(dtInvoice.Rows[0]["PONumber"]);
                dtpDate.Text = Convert.ToDateTime(dtInvoice.Rows[0]["Creation_Date"]).ToShortDateString();
                txtNote.Text = Convert.ToString(dtInvoice.Rows[0]["Note"]);
                txtPrivate_Note.Text = Convert.ToString(dtInvoice.Rows[0]["Private_Note"]);
                txtDetails_Note.Text = Convert.ToString(dtInvoice.Rows[0]["Details_Note"]);
                // Shows the stored tax group. TaxRate is not recomputed, and the loaded rows keep
                // their stored tax.
                cbxSalesTax.SelectedValue = dtInvoice.Rows[0]["Sales_Tax_Group_Id_Number"];
                this.Text = "Credit: " + txtInvoiceNumber.Text;

                Load_Datagrid(Invoice_Id);
                // A loaded credit cannot be saved again from this screen.
                btnCreateCredit.Enabled = false;
            }
            catch (Exception ex)
            {
                objError oError = new objError();
                oError.Function = "bind_Invoice_data - Supplier_Credit.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();
                Cyrofen.Helpers.Help.MessageSystem.ErrorManager err = new Cyrofen.Helpers.Help.MessageSystem.ErrorManager();
                err.DisplayError(oError, "", false, false);
                MessageBox.Show("There was an error loading the invoice.");
            }
        }

        private void Load_Datagrid(Guid Invoice_Id)
        {
            // Fetched outside the try, so a failure here reaches the caller's catch instead.
            DataTable dtInvoiceItems = invoice.getInvoiceItems(Invoice_Id);

            try
            {
                for (int i = 0; i < dtInvoiceItems.Rows.Count; i++)
                {
                    // Fields start empty, so missing database values show as blank cells.
                    string cost = "", extprice = "", price = "", quantity = "", markup = "", tax = "";

                    if (Convert.ToString(dtInvoiceItems.Rows[i]["Cost"]) != "")
                    {
                        cost = GF.Cdecimal(dtInvoiceItems.Rows[i]["Cost"]).ToString("C");
                    }
                    if (Convert.ToString(dtInvoiceItems.Rows[i]["Price"]) != "")
                    {
                        price = GF.Cdecimal(dtInvoiceItems.Rows[i]["Price"]).ToString("C");
                    }
                    if (Convert.ToString(dtInvoiceItems.Rows[i]["Quantity"]) != "")
                    {
                        quantity = Convert.ToString(dtInvoiceItems.Rows[i]["Quantity"]);
                    }
                    if (Convert.ToString(dtInvoiceItems.Rows[i]["GP_Percentage"]) != "")
                    {
                        // GP_Percentage is shown as the row's markup with a percent sign appended.
                        markup = Convert.ToString(dtInvoiceItems.Rows[i]["GP_Percentage"]) + "%";
                    }
                    if (Convert.ToString(dtInvoiceItems.Rows[i]["Tax"]) != "")
                    {
                        tax = Convert.ToString(dtInvoiceItems.Rows[i]["Tax"]);
                    }
                    if (Convert.ToString(dtInvoiceItems.Rows[i]["Quantity"]) != "" && Convert.ToString(dtInvoiceItems.Rows[i]["Price"]) != "")
                    {
                        // The extension is rebuilt from quantity times price rather than read from
                        // storage. For example, 2 at 9.99 gives 19.98.
                        extprice = (GF.Cdecimal(dtInvoiceItems.Rows[i]["Quantity"]) * GF.Cdecimal(dtInvoiceItems.Rows[i]["Price"])).ToString("c");
                    }

                    // The new row is then addressed by i, which relies on the grid having been
                    // cleared first.
                    dgvItems.Rows.Add();

                    // The literal text "NULL" is treated as having no reference.
                    if (Convert.ToString(dtInvoiceItems.Rows[i]["Reference_Number"]) != "NULL")
                    {
                        dgvItems.Rows[i].Cells["Item"].Value = Convert.ToString(dtInvoiceItems.Rows[i]["Reference_Number"]);
                    }
                    else
                    {
                        dgvItems.Rows[i].Cells["Item"].Value = "";
                    }
                    dgvItems.Rows[i].Cells["Description"].Value = Convert.ToString(dtInvoiceItems.Rows[i]["Item_Name"]);
                    dgvItems.Rows[i].Cells["Quantity"].Value = quantity;
                    dgvItems.Rows[i].Cells["Cost"].Value = cost;
                    dgvItems.Rows[i].Cells["Price"].Value = price;
                    dgvItems.Rows[i].Cells["ExtPrice"].Value = extprice;
                    dgvItems.Rows[i].Cells["Markup"].Value = markup;
                    dgvItems.Rows[i].Cells["TaxAmount"].Value = tax;
                    // Rows with any stored tax are marked taxed with 1, which Convert.ToBoolean
                    // reads as true.
                    if (tax != "") { dgvItems.Rows[i].Cells["Taxed"].Value = 1; }
                }

                CalculateInvoiceTotals();
            }
            catch (Exception ex)
            {
                objError oError = new objError();
                oError.Function = "Load_Datagrid - Supplier_Credit.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();
                Cyrofen.Helpers.Help.MessageSystem.ErrorManager err = new Cyrofen.Helpers.Help.MessageSystem.ErrorManager();
                err.DisplayError(oError, "", false, false);
                MessageBox.Show("There was an error loading the datagrid!");
            }
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // The close picture on the popup panel only hides it.
            pnlItems.Visible = false;
        }

        private void btnCreateCredit_Click(object sender, EventArgs e)
        {
            try
            {
                // Calls this class's own Validate, which shows a message and returns false on the
                // first failed check.
                if (Validate())
                {
                    objInvoice CreditInvoice = new objInvoice();
                    CreditInvoice.invoiceID = Guid.NewGuid();
                    CreditInvoice.jobID = Guid.Empty;
                    // The read-only number box must hold an integer text, or the conversion throws
                    // into the catch.
                    CreditInvoice.invoiceNumber = Convert.ToInt32(txtInvoiceNumber.Text);
                    CreditInvoice.invoiceName = txtInvoiceName.Text;
                    CreditInvoice.invoiceCreateDate = Convert.ToDateTime(dtpDate.Text);
                    CreditInvoice.poNumber = txtPONumber.Text;
                    CreditInvoice.note = txtNote.Text;
                    CreditInvoice.status = (int)InvoiceStatus.Credit;
                    // The money fields are parsed back from the summary text boxes, so they are
                    // only as current as the last CalculateInvoiceTotals run.
                    CreditInvoice.cost = GF.Cdecimal(txtTotalCost.Text);
                    CreditInvoice.average_gp = GF.Cdecimal(txtAverageMarkup.Text.Replace("%", ""));
                    // total is the pre-tax subtotal; tax is stored separately on the next line.
                    CreditInvoice.total = GF.Cdecimal(txtTotalWithoutTax.Text);
                    CreditInvoice.tax = GF.Cdecimal(txtTax.Text);
                    CreditInvoice.private_note = txtPrivate_Note.Text;
                    CreditInvoice.details_note = txtDetails_Note.Text;
                    CreditInvoice.modifiedDate = DateTime.Now;
                    CreditInvoice.creationDate = DateTime.Now;
                    CreditInvoice.User_Id_Number = Current_User.User_Id_Number;
                    // With no group chosen the invoice gets Guid.Empty and no tax record is
                    // written below.
                    if (cbxSalesTax.SelectedIndex > -1)
                    {
                        CreditInvoice.Sales_Tax_Group_Id_Number = new Guid(cbxSalesTax.SelectedValue.ToString());
                    }
                    else
                    {
                        CreditInvoice.Sales_Tax_Group_Id_Number = Guid.Empty;
                    }

                    // Links the supplier to the new invoice as a bill dated now, due now, with
                    // terms of 0.
                    objSupplierInvoices SupplierBill = new objSupplierInvoices();
                    SupplierBill.Supplier_Invoice_Id_Number = Guid.NewGuid();
                    SupplierBill.Supplier_Id_Number = new Guid(cbxCustomer.SelectedValue.ToString());
                    SupplierBill.Invoice_Id_Number = CreditInvoice.invoiceID;
                    SupplierBill.Bill_Date = DateTime.Now;
                    SupplierBill.Due_Date = DateTime.Now;
                    SupplierBill.Billing_Terms = 0;
                    SupplierBill.Memo = "Credit Invoice";
                    SupplierBill.Status = (int)InvoiceStatus.Credit;

                    int ins = 0, insitm = 0;
                    if (Invoice_Mode == "Create")
                    {
                        // Create inserts both the invoice and the bill. ins keeps the invoice
                        // insert's result for the success check.
                        ins = CreditInvoice.InsertInvoice(CreditInvoice); // credit invoice
                        SupplierBill.InsertBill(SupplierBill);
                    }
                    if (Invoice_Mode == "Edit")
                    {
                        // Edit keeps the original id, updates the header, deletes the old lines
                        // and reinserts them below. No bill is written in this mode.
                        CreditInvoice.invoiceID = inInvoice_Id;
                        ins = CreditInvoice.UpdateInvoice(CreditInvoice);
                        invoiceitem.DeleteInvoiceItems(CreditInvoice.invoiceID);
                    }
                    if (dgvItems.Rows.Count > 0)
                    {
                        // Stops before the last grid row.
                        for (int i = 0; i < dgvItems.Rows.Count - 1; i++)
                        {
                            decimal dPrice = 0, dCost = 0, dTax = 0, dMarkup = 0, dQuantity = 0;

                            if (Convert.ToString(dgvItems.Rows[i].Cells["Price"].Value) != "") { dPrice = GF.Cdecimal(dgvItems.Rows[i].Cells["Price"].Value.ToString()); }
                            if (Convert.ToString(dgvItems.Rows[i].Cells["Cost"].Value) != "") { dCost = GF.Cdecimal(dgvItems.Rows[i].Cells["Cost"].Value.ToString()); }
                            if (Convert.ToString(dgvItems.Rows[i].Cells["TaxAmount"].Value) != "") { dTax = GF.Cdecimal(dgvItems.Rows[i].Cells["TaxAmount"].Value); }
                            if (Convert.ToString(dgvItems.Rows[i].Cells["Markup"].Value) != "") { dMarkup = GF.Cdecimal(dgvItems.Rows[i].Cells["Markup"].Value.ToString().Replace("%", "")); }
                            if (Convert.ToString(dgvItems.Rows[i].Cells["Quantity"].Value) != "") { dQuantity = GF.Cdecimal(dgvItems.Rows[i].Cells["Quantity"].Value); }

                            // The same invoiceitem object is refilled for every row, with a fresh
                            // id each time.
                            invoiceitem.invoiceItemID = Guid.NewGuid();
                            invoiceitem.invoiceID = CreditInvoice.invoiceID;
                            invoiceitem.item = Convert.ToString(dgvItems.Rows[i].Cells["Description"].Value);
                            invoiceitem.reference = Convert.ToString(dgvItems.Rows[i].Cells["Item"].Value);
                            invoiceitem.price = dPrice;
                            invoiceitem.cost = dCost;
                            invoiceitem.tax = dTax;
                            invoiceitem.gpPercentage = dMarkup;
                            invoiceitem.quantity = dQuantity;
                            invoiceitem.creationDate = DateTime.Now;
                            invoiceitem.modifiedDate = DateTime.Now;
                            // insitm holds only the last row's result, and stays 0 when there are
                            // no rows to save.
                            insitm = invoiceitem.InsertInvoiceItem(invoiceitem);
                        }
                    }
                    // Writes a tax record only when a group was chosen, stamped with the invoice's
                    // creation time.
                    if (CreditInvoice.Sales_Tax_Group_Id_Number != Guid.Empty)
                    {
                        objSalesTaxInvoice SalesTax = new objSalesTaxInvoice();
                        SalesTax.Sales_Tax_Invoice_Id_Number = Guid.NewGuid();
                        SalesTax.Invoice_Id_Number = CreditInvoice.invoiceID;
                        SalesTax.Date = CreditInvoice.creationDate;
                        SalesTax.Status = (int)InvoiceStatus.Credit;
                        SalesTax.Sales_Tax_Group_Id_Number = new Guid(cbxSalesTax.SelectedValue.ToString());
                        SalesTax.InsertTaxInvoiceInfo(SalesTax);
                    }
                    // Both flags are compared, since & does not short-circuit. Success is shown
                    // only when the header and the last item each returned 1.
                    if (ins == 1 & insitm == 1)
                    {
                        MessageBox.Show("Save was successful!");
                    }
                    else
                    {
                        MessageBox.Show("We could not save the credit invoice!");
                    }

                    // Keeps the saved id so printing, the refund panel and RefreshControls refer
                    // to this credit.
                    inInvoice_Id = CreditInvoice.invoiceID;
                    // Docks the refund panel on the right for the new credit, then saving is
                    // turned off.
                    LaunchRefundDialog();
                    btnCreateCredit.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                objError oError = new objError();
                oError.Function = "btnCreateCredit - Supplier_Credit.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();
                Cyrofen.Helpers.Help.MessageSystem.ErrorManager err = new Cyrofen.Helpers.Help.MessageSystem.ErrorManager();
                err.DisplayError(oError, "There was an error saving credit.", false, true);
            }
        }

        private Boolean Validate()
        {
            try
            {
                Validation validate = new Validation();

                // Checks run in order and stop at the first failure: supplier, invoice number,
                // name, date, then items.
                if (cbxCustomer.SelectedIndex < 0)
                {
                    MessageBox.Show("A supplier needs to be selected.", "Confused!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                if (txtInvoiceNumber.Text == "")
                {
                    MessageBox.Show("We must have an invoice number.", "Confused!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                if (txtInvoiceName.Text == "")
                {
                    MessageBox.Show("We need to have an invoice name.", "Confused!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                if (dtpDate.Text == "")
                {
                    MessageBox.Show("We need to know when this credit was created.", "Confused!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                // The grid counts as empty when it has at most one row and that row's Item cell is
                // blank.
                if (dgvItems.Rows.Count <= 1 && Convert.ToString(dgvItems.Rows[0].Cells[0].Value) == "")
                {
                    MessageBox.Show("We need to know what items you are crediting.", "Confused!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            catch (Exception)
            {
            }

            // Any exception inside the checks is caught, and the method then returns true.
            return true;
        }

        private void btnDeliverEstimate_Click(object sender, EventArgs e)
        {
            // Docks a print panel on the right for inInvoice_Id, which is Guid.Empty before
            // anything is saved or loaded.
            Cyrofen.Helpers.Print_Supplier_Credit_Invoice Print_Credit = new Cyrofen.Helpers.Print_Supplier_Credit_Invoice(inInvoice_Id);
            this.Controls.Add(Print_Credit);
            Print_Credit.Dock = DockStyle.Right;
            Print_Credit.BringToFront();
            Print_Credit.Visible = true;
        }

        private void LaunchRefundDialog()
        {
            // Passes the saved credit's id and false to the refund panel, then docks it on the
            // right.
            Cyrofen.Helpers.Credit_Supplier Credit = new Cyrofen.Helpers.Credit_Supplier(inInvoice_Id, false);
            this.Controls.Add(Credit);
            Credit.Dock = DockStyle.Right;
            Credit.BringToFront();
            Credit.Visible = true;
        }

        private void lueInvoice_EditValueChanged(object sender, EventArgs e)
        {
            // The comparison is against the empty string set in the designer.
            if (lueInvoice.EditValue != "")
            {
                // The chosen credit is the one Void and Deliver Invoice act on.
                inInvoice_Id = new Guid(lueInvoice.EditValue.ToString());
                // Loads the chosen credit's header and lines into the read-only controls.
                Bind_Invoice_Data(new Guid(lueInvoice.EditValue.ToString()));
            }
        }

        private void btnVoidInvoice_Click(object sender, EventArgs e)
        {
            objSupplierCredit SupplierCredit = new objSupplierCredit();
            // Finds the supplier-credit id before asking, so the lookup runs even if the user says
            // No.
            Guid Supplier_Credit_Id_Number = SupplierCredit.GetSupplierCreditIdFromInvoiceId(inInvoice_Id);
            DialogResult dialogResult = MessageBox.Show("Are you sure you want to void this invoice?", "Void Invoice?!", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (dialogResult == DialogResult.Yes)
            {
                objSupplierCreditUse SupplierCreditUse = new objSupplierCreditUse();
                DataTable dtSupplierCreditUse = SupplierCreditUse.GetSupplierCreditUses(Supplier_Credit_Id_Number);
                // Any recorded use blocks voiding; only an unused credit is voided.
                if (dtSupplierCreditUse.Rows.Count > 0)
                {
                    MessageBox.Show("This credit has been used. You cannot void this credit.");
                    return;
                }

                SupplierCredit.VoidSupplierCredit(Supplier_Credit_Id_Number);
                MessageBox.Show("Credit voided successfully!");
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void SalesTaxChanged()
        {
            try
            {
                objSalesTaxGroup SalesTax = new objSalesTaxGroup();
                // Does nothing when no group is selected, so TaxRate keeps its previous value.
                if (cbxSalesTax.SelectedIndex > -1 && cbxSalesTax.SelectedValue != null)
                {
                    Guid Group_Id = new Guid(cbxSalesTax.SelectedValue.ToString());
                    // The group's summed percentage becomes a fraction. For example, 6 plus 2.25
                    // gives 8.25, so TaxRate is 0.0825.
                    TaxRate = SalesTax.getSalesTaxGroupPercentageTotal(Group_Id) / 100;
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
                    // Stops before the last grid row, like the save loop.
                    for (int i = 0; i < dgvItems.Rows.Count - 1; i++)
                    {
                        bool taxed = Convert.ToBoolean(dgvItems.Rows[i].Cells["Taxed"].Value);
                        decimal ext = GF.Cdecimal(dgvItems.Rows[i].Cells["ExtPrice"].Value);

                        // Uses the same rules as CellEndEdit. For example, an extension of 40.00
                        // at 0.0825 gives 3.30, and untaxed rows get an empty tax.
                        if (taxed && ext > 0)
                        {
                            dgvItems.Rows[i].Cells["TaxAmount"].Value = Math.Round(ext * TaxRate, 2);
                        }
                        if (!taxed)
                        {
                            dgvItems.Rows[i].Cells["TaxAmount"].Value = "";
                        }
                    }
                    // The totals are refreshed only when the grid has rows.
                    CalculateInvoiceTotals();
                }
            }
            catch (Exception ex)
            {
                objError oError = new objError();
                oError.Function = "ReCalulateTaxes - Supplier_Credit.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();
                Cyrofen.Helpers.Help.MessageSystem.ErrorManager err = new Cyrofen.Helpers.Help.MessageSystem.ErrorManager();
                err.DisplayError(oError, "", false, false);
                MessageBox.Show("There was an error recalculating the taxes.");
            }
        }

        private void cbxSalesTax_SelectionChangeCommitted_1(object sender, EventArgs e)
        {
            SalesTaxChanged();
        }

        private void RefreshControls()
        {
            // View mode skips this so the read-only settings from Credit_Load stay in place.
            // Otherwise editing and saving stay off until a supplier is chosen, and saving stays
            // off once a Create-mode credit is saved.
            if (Invoice_Mode != "View")
            {
                // Everything starts disabled, so each call recomputes the enabled state from the
                // current selection.
                txtInvoiceName.Enabled = false;
                dtpDate.Enabled = false;
                txtPONumber.Enabled = false;
                dgvItems.Enabled = false;
                btnCreateCredit.Enabled = false;
                btnDeliverEstimate.Enabled = false;
                btnVoidInvoice.Enabled = false;

                if (cbxCustomer.SelectedIndex != -1)
                {
                    dgvItems.Enabled = true;
                    txtInvoiceName.Enabled = true;
                    dtpDate.Enabled = true;
                    txtPONumber.Enabled = true;
                    btnCreateCredit.Enabled = Invoice_Mode != "Create" || inInvoice_Id == Guid.Empty;
                }
            }
        }

        private void MonitorDatabaseChanges()
        {
            System.Windows.Forms.Timer DBChangesTimer = new System.Windows.Forms.Timer();
            DBChangesTimer.Tick += new EventHandler(DatabaseChangeEvent);
            // The timer checks once per second.
            DBChangesTimer.Interval = 1000;
            DBChangesTimer.Start();
            // The anonymous handler stops and disposes the timer when the form closes, so ticks
            // end with the form.
            this.FormClosed += delegate { DBChangesTimer.Stop(); DBChangesTimer.Dispose(); };
        }

        /// <summary>
        /// Rebinding runs BindSupplier and BindSalesTax, which clear the supplier and tax
        /// selections, so each is restored after its bind. A list with nothing chosen has a null
        /// value and stays cleared.
        /// </summary>
        public void DatabaseChangeEvent(Object source, EventArgs e)
        {
            // The global timestamp is read once and used for both the comparison and the new
            // snapshot.
            DateTime LastChange = gblSystem.LastDatabaseChange;
            if (DBMonitor != LastChange)
            {
                Object SupplierId = cbxCustomer.SelectedValue;
                Object SalesTaxId = cbxSalesTax.SelectedValue;
                BindSupplier();
                if (SupplierId != null) { cbxCustomer.SelectedValue = SupplierId; }
                BindSalesTax();
                if (SalesTaxId != null) { cbxSalesTax.SelectedValue = SalesTaxId; }
                // Refreshes the catalogue and autocomplete list too, though rows already in the
                // grid are unchanged.
                BindItems();
                // Updating the snapshot means each change causes only one rebind.
                DBMonitor = LastChange;
            }
        }

        private void Supplier_Credit_FormClosed(object sender, FormClosedEventArgs e)
        {
            ReportingDatabase Reporting = new ReportingDatabase();
            // Reports the open and close times under this screen's name.
            Reporting.StartRecordUsage(Usage_Start, DateTime.Now.ToString(), "Supplier_Credit");
        }
    }
}
