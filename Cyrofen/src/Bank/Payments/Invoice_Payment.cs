/*
 * Lets a user choose a customer and job, lists that customer's unpaid invoices in a grid, spreads
 * a typed payment over them and writes the payment records when accepted. Control runs from Load
 * (bind lists, optionally preselect one invoice) to the customer handler (BindJobs), then to the
 * job handler, which fills the grid and calls Calculate_Totals. Typing an amount runs
 * Automatically_Apply_Payment, which also ends in Calculate_Totals, and Calculate_Totals can write
 * txtAmount back. Grid edits go through CellBeginEdit, which saves the cell, and CellEndEdit,
 * which formats it and recalculates. Grid cells hold currency strings that GF.Cdecimal parses
 * back, and each row's Tag carries its earlier payments. Accept validates, writes one record per
 * ticked row, then turns any unapplied money into a credit invoice.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using Cyrofen.Backend;
using Cyrofen.Backend.General;
using Cyrofen.Helpers.Help.MessageSystem;
using Cyrofen.Backend.Objects;
using Cyrofen.Backend.Database;
using Cyrofen.Helpers;

namespace Cyrofen.Bank.Payments
{
    public partial class Invoice_Payment : Form
    {
        /// <summary>
        /// Shared by every invoice payment written on accept, by the overpayment invoice's note and
        /// memo, and by the receipt; set in the constructor according to the mode.
        /// </summary>
        Int32 Payment_Number;
        /// <summary>
        /// Compared with "Create" and "View". Only "Create" lets Set_Controls enable the job list
        /// and payment fields, and any mode other than those two leaves Payment_Number at zero.
        /// </summary>
        string Screen_Mode;
        /// <summary>
        /// Taken when the form is built, as text in the current culture's format, and passed with
        /// the accept time to the usage record at the end of btnAcceptPayment_Click.
        /// </summary>
        string Usage_Start = System.DateTime.Now.ToString();
        /// <summary>
        /// Used by Select_Invoice and the job handler for lookups; the accept handler makes its own
        /// objInvoice instances for its writes.
        /// </summary>
        objInvoice invoice = new objInvoice();
        General_Functions GF = new General_Functions();
        /// <summary>
        /// Read only in Calculate_Totals, where it decides whether unticked rows count toward the
        /// totals.
        /// </summary>
        Boolean Manual_Applied;
        /// <summary>
        /// Set by dgvInvoices_CellBeginEdit so dgvInvoices_CellEndEdit knows which row and column
        /// were edited; null until the first edit begins.
        /// </summary>
        DataGridViewCell dgvcell;
        /// <summary>
        /// The invoice this screen was opened from, or Guid.Empty from the main window.
        /// </summary>
        Guid Invoice_Id;

        public Invoice_Payment(string Mode, int inPayment_Number)
        {
            InitializeComponent();
            Screen_Mode = Mode;

            objInvoicePayment py = new objInvoicePayment();
            if (Screen_Mode == "Create")
            {
                // The new payment number is fetched before anything is shown, so every record
                // written on accept and the later receipt share it.
                Payment_Number = py.getPaymentIdNumber();
            }
            if (Screen_Mode == "View")
            {
                Payment_Number = inPayment_Number;
                // The receipt button is enabled at once, so a receipt for the given number can be
                // printed without accepting anything.
                this.btnDeliverReceipt.Enabled = true;
            }
        }

        /// <summary>
        /// Takes a payment for one invoice, shown inside the invoice form that opened it. The
        /// invoice's customer, job and row are chosen at load.
        /// </summary>
        public Invoice_Payment(Guid inInvoice_Id) : this("Create", 0)
        {
            Invoice_Id = inInvoice_Id;
            // A form that is not top level can be added to another control's Controls collection,
            // which WinForms refuses for a top-level form.
            this.TopLevel = false;
        }

        // ---------- Layout ----------
        private void Invoice_PaymentRev2_Load(object sender, EventArgs e)
        {
            // Customers must be bound before Select_Invoice sets cbxCustomer.SelectedValue. Bank
            // accounts must be bound before any accept, since every transaction reads
            // cbxBankAccount.SelectedValue.
            this.BindCustomers();
            this.BindBankAccount();
            // Short-date text of today; the accept handler parses it back with Convert.ToDateTime.
            this.dtpDate.Text = System.DateTime.Now.ToShortDateString();
            // Index 1 is "Check" in the designer's list of Cash, Check and Credit Card. Setting it
            // raises cbxMethod_SelectedIndexChanged, and the accept handler stores this index as
            // the method.
            cbxMethod.SelectedIndex = 1;
            // No customer is chosen yet, so only the customer list ends up enabled.
            Set_Controls();            

            // Guid.Empty means the plain constructor was used and nothing is preselected.
            if (Invoice_Id != Guid.Empty)
            {
                Select_Invoice();
            }
        }

        /// <summary>
        /// Chooses the customer and job of Invoice_Id as the user would, then ticks its row.
        /// </summary>
        private void Select_Invoice()
        {
            // Row 0 must exist: an empty table throws here, and with no try block the exception
            // leaves the Load handler.
            DataTable dt = invoice.getInvoiceInformation(Invoice_Id);

            this.cbxCustomer.SelectedValue = dt.Rows[0]["Customer_Id_Number"];
            // Setting SelectedValue in code does not raise SelectionChangeCommitted, which fires
            // only for user choices, so the handler is called directly to bind the jobs and enable
            // the job list.
            cbxCustomer_SelectionChangeCommitted(this, EventArgs.Empty);
            this.cbxJob.SelectedValue = dt.Rows[0]["Job_Id_Number"];
            // The job handler fills the grid with this customer and job's open invoices, which the
            // loop below searches.
            cbxJob_SelectionChangeCommitted(this, EventArgs.Empty);

            for (int i = 0; i < dgvInvoices.Rows.Count; i++)
            {
                // The hidden InvoiceID column holds the raw database value, so both sides are
                // compared as strings. An invoice marked paid in full got no row, so nothing is
                // ticked for it.
                if (Convert.ToString(dgvInvoices.Rows[i].Cells["InvoiceID"].Value) == Invoice_Id.ToString())
                {
                    dgvInvoices.Rows[i].Cells["InvoiceCheckbox"].Value = true;
                    // Puts the focus cell on Payment for this invoice without starting an edit.
                    dgvInvoices.CurrentCell = dgvInvoices.Rows[i].Cells["Payment"];
                }
            }
        }

        private void Set_Controls()
        {
            // Every control starts disabled and is then unlocked stage by stage: a chosen customer
            // unlocks the job list, and a chosen job unlocks the payment fields and the grid.
            cbxCustomer.Enabled = true;
            cbxJob.Enabled = false;
            txtAmount.Enabled = false;
            cbxMethod.Enabled = false;
            txtReference.Enabled = false;
            dtpDate.Enabled = false;
            txtMemo.Enabled = false;
            dgvInvoices.Enabled = false;
            // Only Automatically_Apply_Payment enables accept again, once a positive amount is
            // typed, so each call here disables it.
            btnAcceptPayment.Enabled = false;

            if (Screen_Mode == "Create")
            {
                if (this.cbxCustomer.SelectedIndex > -1)
                {
                    cbxJob.Enabled = true;
                }

                // Index 0, the "All Jobs" row, counts as a chosen job.
                if (this.cbxJob.SelectedIndex > -1)
                {
                    txtAmount.Enabled = true;
                    cbxMethod.Enabled = true;
                    txtReference.Enabled = true;
                    dtpDate.Enabled = true;
                    txtMemo.Enabled = true;
                    dgvInvoices.Enabled = true;
                    
                }
            }
        }

        // ---------- Load Customer ----------
        private void BindCustomers()
        {
            try
            {
                objCustomer cust = new objCustomer();
                this.cbxCustomer.DataSource = cust.Load_All_Customers_List();
                this.cbxCustomer.DisplayMember = "Company_Name";
                // The customer id is the value, which later code reads from SelectedValue and
                // wraps in a Guid.
                this.cbxCustomer.ValueMember = "Customer_Id_Number";
                // Starts with no customer so that Set_Controls keeps the job list disabled until
                // the user picks one.
                this.cbxCustomer.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
            }
        }

        // ---------- Load Jobs ----------
        private void BindJobs()
        {
            try
            {
                // With no chosen customer the job list keeps whatever source it had before.
                if (this.cbxCustomer.SelectedIndex >= 0)
                {
                    objJob j = new objJob();
                    DataTable dt = j.GetJobsByCustomerID(new Guid(cbxCustomer.SelectedValue.ToString()));
                    DataRow dr = dt.NewRow();
                    dr["JobName"] = "All Jobs";
                    // The added first row has only a name and no Job_Id_Number. Later code
                    // therefore treats index 0 by position: the job handler sends Guid.Empty, and
                    // the accept handler looks up a job named "General".
                    dt.Rows.InsertAt(dr, 0);

                    this.cbxJob.DataSource = dt;
                    this.cbxJob.DisplayMember = "JobName";
                    this.cbxJob.ValueMember = "Job_Id_Number";
                    // -1 makes the user choose a job before the payment fields open.
                    this.cbxJob.SelectedIndex = -1;
                }
            }
            catch (Exception ex)
            {
            }
        }

        // --------  Method  --------
        private void cbxMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reference Field Name
            if (cbxMethod.SelectedIndex == 2)
            {
                layoutControlItem2.Text = "Last 4 Digits:";
            }
            if (cbxMethod.SelectedIndex == 1)
            {
                layoutControlItem2.Text = "Check Number:";
            }
            if (cbxMethod.SelectedIndex == 0)
            {
                layoutControlItem2.Text = "Reference:";
                layoutControlItem2.Text = "Cash Sale";
            }
        }

        // --------  Customer  --------
        private void cbxCustomer_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Jobs are rebound first, so Set_Controls sees cbxJob at -1 and keeps the payment
            // fields disabled until a job is committed.
            this.BindJobs();
            Set_Controls();
        }

        // --------  Select All  --------
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Every row gets the same tick. Unticking also empties Credit, which for rows
                // loaded with earlier payments removes the shown sum, while the row's Tag still
                // holds it.
                for (int i = 0; i < dgvInvoices.Rows.Count; i++)
                {
                    dgvInvoices.Rows[i].Cells["InvoiceCheckbox"].Value = chkSelectAll.Checked;
                    if (!chkSelectAll.Checked)
                    {
                        dgvInvoices.Rows[i].Cells["Credit"].Value = "";
                        dgvInvoices.Rows[i].Cells["Payment"].Value = "";
                    }
                }

                // Recomputes the due, credit and payment boxes from the changed cells.
                Calculate_Totals();
            }
            catch (Exception ex)
            {
                // The error is packaged with its message, source, stack trace and a screenshot and
                // handed to ErrorManager, then a short message box follows; the other handlers
                // repeat this pattern.
                objError er = new objError();
                er.Function = "chkSelectAll_CheckedChanged() - Invoice_Payment.cs";
                er.ExceptionMessage = ex.Message;
                er.ExceptionSource = ex.Source;
                er.ExceptionStackTrace = ex.StackTrace;
                er.GetScreenShot();

                ErrorManager em = new ErrorManager();
                em.DisplayError(er, "", false, false);
                MessageBox.Show("There was an error selecting the invoice.");
            }
        }

        // --------  Job  --------
        private void cbxJob_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Runs before loading, so the enabled fields match the new selection even if the
            // loading below throws.
            Set_Controls();

            try
            {
                if (cbxCustomer.SelectedIndex >= 0 & cbxJob.SelectedIndex >= 0)
                {
                    // Both boxes are reset first. Calculate_Totals runs only when invoices are
                    // found, so for a customer with none they stay at zero.
                    txtAccountBalance.Text = GF.Cdecimal(0).ToString("C");
                    txtBalanceAfterPayment1.Text = GF.Cdecimal(0).ToString("C");

                    // The rows are cleared before Select All is unticked, so if its handler fires,
                    // its loop has no rows to change.
                    dgvInvoices.Rows.Clear();
                    chkSelectAll.Checked = false;

                    // Bold Font
                    Font fnt = new Font(dgvInvoices.Font, FontStyle.Bold);

                    // Job
                    Guid JobID;
                    // Index 0 is the "All Jobs" row, which has no id, so Guid.Empty is sent in its
                    // place.
                    if (cbxJob.SelectedIndex > 0)
                    {
                        JobID = new Guid(cbxJob.SelectedValue.ToString());
                    }
                    else
                    {
                        JobID = System.Guid.Empty;
                    }

                    // Credits
                    objCustomerCredit CC = new objCustomerCredit();
                    // Fetched once per job selection and copied to both tabs; grid edits do not
                    // change it.
                    txtAvailableCredits1.Text = CC.GetAvailableCustomerCredits(new Guid(cbxCustomer.SelectedValue.ToString())).ToString("C");
                    txtAvailableCredits2.Text = txtAvailableCredits1.Text;

                    // Invoices
                    objInvoicePayment py = new objInvoicePayment();
                    DataTable dt = invoice.getCustomerWithInvoices(false, null, null, new Guid(cbxCustomer.SelectedValue.ToString()), JobID);

                    if (dt.Rows.Count > 0)
                    {
                        Int32 r;
                        for (r = 0; r < dt.Rows.Count; r++)
                        {
                            // Each invoice yields at most one grid row.
                            Guid InvoiceID = new Guid(dt.Rows[r]["Invoice_Id_Number"].ToString());
                            // If the first payment row says Paid_In_Full, the invoice is left
                            // out. Otherwise the payments' sum fills the Credit column (and the
                            // row's Tag, so it is not spent as customer credit) and the row starts
                            // checked.
                            DataTable dtPMTS = py.getInvoicePaymentInformation(InvoiceID);

                            // No payments
                            if (dtPMTS.Rows.Count == 0)
                            {
                                // Add(1) appends one empty row. AllowUserToAddRows is off, so
                                // there is no placeholder row and the new row's index is Count -
                                // 1.
                                this.dgvInvoices.Rows.Add(1);
                                Int32 rowpos = this.dgvInvoices.Rows.Count - 1;

                                // Calculate Due Date
                                DateTime dtmDueDate = GF.getDueDate(Convert.ToDateTime(dt.Rows[r]["Creation_Date"]), Convert.ToInt16(dt.Rows[r]["Billing_Terms"]));
                                // Amount is Total plus Tax; for example Total 200.00 and Tax 16.00
                                // give 216.00. It is shown as both Amount and Total Due until
                                // Calculate_Totals subtracts any Credit.
                                decimal amt = GF.Cdecimal(dt.Rows[r]["Total"].ToString()) + GF.Cdecimal(dt.Rows[r]["Tax"].ToString());

                                this.dgvInvoices.Rows[rowpos].Cells["InvoiceDate"].Value = dtmDueDate.ToShortDateString();
                                this.dgvInvoices.Rows[rowpos].Cells["InvoiceNumber"].Value = dt.Rows[r]["Invoice_Number"];
                                this.dgvInvoices.Rows[rowpos].Cells["JobName"].Value = dt.Rows[r]["JobName"];
                                this.dgvInvoices.Rows[rowpos].Cells["InvoiceAmount"].Value = amt.ToString("C");
                                this.dgvInvoices.Rows[rowpos].Cells["InvoiceTotalDue"].Value = amt.ToString("C");
                                this.dgvInvoices.Rows[rowpos].Cells["InvoiceID"].Value = dt.Rows[r]["Invoice_Id_Number"];

                                // Check if past due
                                if (dtmDueDate < System.DateTime.Now)
                                {
                                    // A bold due date marks an invoice whose due date is earlier
                                    // than now.
                                    this.dgvInvoices.Rows[rowpos].Cells["InvoiceDate"].Style.Font = fnt;
                                }
                            }


                            // Existing payment(s)
                            if (dtPMTS.Rows.Count > 0)
                            {
                                // Not paid in full
                                if (!Convert.ToBoolean(dtPMTS.Rows[0]["Paid_In_Full"]))
                                {
                                    this.dgvInvoices.Rows.Add(1);
                                    Int32 rowpos = this.dgvInvoices.Rows.Count - 1;

                                    // Calculate Due Date
                                    DateTime dtmDueDate = GF.getDueDate(Convert.ToDateTime(dt.Rows[r]["Creation_Date"]), Convert.ToInt16(dt.Rows[r]["Billing_Terms"]));
                                    decimal amt = GF.Cdecimal(dt.Rows[r]["Total"]) + GF.Cdecimal(dt.Rows[r]["Tax"]);
                                    decimal paid = 0;
                                    // Every payment row is summed, not only the first. Earlier
                                    // payments of 50.00 and 30.00 give 80.00 in Credit and Tag,
                                    // and Calculate_Totals then shows Total Due as 216.00 − 80.00
                                    // = 136.00.
                                    foreach (DataRow p in dtPMTS.Rows)
                                    {
                                        paid = paid + GF.Cdecimal(p["Amount"]);
                                    }


                                    // These rows start ticked, so they count in the totals, and on
                                    // accept their Credit alone qualifies them for a record.
                                    this.dgvInvoices.Rows[rowpos].Cells["InvoiceCheckbox"].Value = true;
                                    this.dgvInvoices.Rows[rowpos].Cells["InvoiceDate"].Value = dtmDueDate.ToShortDateString();
                                    this.dgvInvoices.Rows[rowpos].Cells["InvoiceNumber"].Value = dt.Rows[r]["Invoice_Number"];
                                    this.dgvInvoices.Rows[rowpos].Cells["JobName"].Value = dt.Rows[r]["JobName"];
                                    this.dgvInvoices.Rows[rowpos].Cells["InvoiceAmount"].Value = amt.ToString("C");
                                    this.dgvInvoices.Rows[rowpos].Cells["InvoiceTotalDue"].Value = amt.ToString("C");
                                    this.dgvInvoices.Rows[rowpos].Cells["Credit"].Value = paid.ToString("C");
                                    this.dgvInvoices.Rows[rowpos].Tag = paid;
                                    this.dgvInvoices.Rows[rowpos].Cells["InvoiceID"].Value = dt.Rows[r]["Invoice_Id_Number"];

                                    // Check if past due
                                    if (dtmDueDate < System.DateTime.Now)
                                    {
                                        this.dgvInvoices.Rows[rowpos].Cells["InvoiceDate"].Style.Font = fnt;
                                    }
                                }

                                
                            }

                        }
                        // Totals are recalculated only when invoices were found.
                        Calculate_Totals();
                    }
                }
            }
            catch (Exception ex)
            {
                objError er = new objError();
                er.Function = "cbxJob_SelectionChangeCommitted() - Invoice_Payment.cs";
                er.ExceptionMessage = ex.Message;
                er.ExceptionSource = ex.Source;
                er.ExceptionStackTrace = ex.StackTrace;
                er.GetScreenShot();

                ErrorManager em = new ErrorManager();
                em.DisplayError(er, "", false, false);
                MessageBox.Show("There was an error loading the customer's job information.");
            }
        }


        // --------  accept payment  --------
        private void btnAcceptPayment_Click(object sender, EventArgs e)
        {
            try
            {
                // One payment object is reused for every row and for the overpayment record. Each
                // write sets its fields again, while Payment_Number is set once below, so all
                // records share it.
                objInvoicePayment PMT = new objInvoicePayment();
                // Find out how many invoices
                int howManyInvoices = dgvInvoices.Rows.Count;
                // Counts the row records written; zero at the end gives the failure message.
                int howManyPMTS = 0;
                decimal Payment_Amount = 0;

                // Validate Fields
                if (ValidateForm())
                {
                    // Payment Amount
                    if ((Convert.ToString(txtAmount.Text) != "") || (GF.Cdecimal(txtAmount.Text) != 0))
                    {
                        // An empty box leaves Payment_Amount at 0.
                        Payment_Amount = GF.Cdecimal(Convert.ToString(txtAmount.Text));
                    }
                    
                    // Payment
                    PMT.Payment_Number = this.Payment_Number;
                    // An exception partway through stops the loop and goes to the catch; records
                    // already written for earlier rows are not undone here.
                    for (int i = 0; i < howManyInvoices; i++)
                    {
                        ////  PAY INVOICE
                        if (Convert.ToBoolean(dgvInvoices.Rows[i].Cells["InvoiceCheckbox"].Value))
                        {
                            // Apply Payment?
                            if (GF.Cdecimal(dgvInvoices.Rows[i].Cells["Payment"].Value) != 0 || Convert.ToString(dgvInvoices.Rows[i].Cells["Payment"].Value) != "" || GF.Cdecimal(dgvInvoices.Rows[i].Cells["Credit"].Value) != 0)
                            {
                                PMT.Invoice_Id_Number = new Guid(Convert.ToString(dgvInvoices.Rows[i].Cells["InvoiceID"].Value));

                                decimal Payment = 0;
                                // A blank Payment counts as zero.
                                if (Convert.ToString(dgvInvoices.Rows[i].Cells["Payment"].Value) != "")
                                {
                                    Payment = GF.Cdecimal(Convert.ToString(dgvInvoices.Rows[i].Cells["Payment"].Value));
                                }
                                PMT.Amount = Payment;

                                decimal Credit = 0;
                                if (Convert.ToString(dgvInvoices.Rows[i].Cells["Credit"].Value) != "")
                                {
                                    Credit = GF.Cdecimal(Convert.ToString(dgvInvoices.Rows[i].Cells["Credit"].Value));
                                }

                                // The row's Total Due is already less the Credit (Calculate_Totals), so
                                // Payment reaching it marks the invoice paid in full. Anything less
                                // marks it partly paid below.
                                if (PMT.Amount >= GF.Cdecimal(dgvInvoices.Rows[i].Cells["InvoiceTotalDue"].Value.ToString()))
                                {
                                    PMT.Paid_In_Full = true;
                                    PMT.updatePaidInFullStatus(PMT.Invoice_Id_Number);
                                }
                                else
                                {
                                    PMT.Paid_In_Full = false;
                                }

                                // Each record gets a new id; Payment_Number is what groups them.
                                PMT.Invoice_Payment_Id_Number = System.Guid.NewGuid();
                                PMT.Memo = txtMemo.Text;
                                // The list index is stored: 0 Cash, 1 Check, 2 Credit Card, in the
                                // designer's order.
                                PMT.Method = cbxMethod.SelectedIndex;
                                PMT.Reference = txtReference.Text;
                                // The typed date becomes the payment's creation date, and the
                                // modified date is now.
                                PMT.CreationDate = Convert.ToDateTime(dtpDate.Text);
                                PMT.ModifiedDate = DateTime.Now;
                                PMT.User_Id_Number = Current_User.User_Id_Number;
                                PMT.InsertInvoicePayment(PMT);
                                howManyPMTS = howManyPMTS + 1;

                                // Record the account transaction
                                objAccountTransaction at = new objAccountTransaction();                                
                                at.Account_Transaction_Id_Number = System.Guid.NewGuid();
								// Each row's deposit goes to the account chosen in cbxBankAccount,
								// for the row's Payment amount only; Credit is not deposited.
								at.Account_Id_Number = new Guid(cbxBankAccount.SelectedValue.ToString());
								at.Transaction_Type = 0;
								// The transaction points back to the paid invoice.
								at.Referral_Id = PMT.Invoice_Id_Number;
								at.Referral_Type = 3;
								at.Method = cbxMethod.SelectedIndex;
                                at.Ref_Number = txtReference.Text;
                                at.Memo = txtMemo.Text;
                                at.Amount = PMT.Amount;
                                at.CreationDate = System.DateTime.Now;
                                at.ModifiedDate = System.DateTime.Now;
                                at.User_Id_Number = Current_User.User_Id_Number;
                                at.Reconcile_Status = 0;
                                at.InsertAccountTransaction(at);
                                

                                // Update if payment or partial payment
                                if (PMT.Paid_In_Full)
                                {
                                    objInvoice INV = new objInvoice();
                                    // The invoice's status follows the Paid_In_Full decision
                                    // above.
                                    INV.UpdatedToPaid(PMT.Invoice_Id_Number);
                                }
                                else
                                {
                                    objInvoice INV = new objInvoice();
                                    INV.UpdatedToPartialPaid(PMT.Invoice_Id_Number);
                                }

                                // Update if credit; the earlier payments in the row's Tag are not credit
                                Credit = Credit - GF.Cdecimal(dgvInvoices.Rows[i].Tag);
                                // Only Credit above the earlier payments is spent from customer
                                // credit. For example, Credit 100.00 with Tag 80.00 spends 20.00,
                                // and Credit equal to Tag spends nothing.
                                if (Credit > 0)
                                {
                                    objCustomerCreditUse UCC = new objCustomerCreditUse();
                                    UCC.SpendCredit(new Guid(Convert.ToString(cbxCustomer.SelectedValue)), PMT.Invoice_Id_Number, Credit);
                                }
                                
                            }

                            // No payment amount
                            else if (Convert.ToString(dgvInvoices.Rows[i].Cells["Credit"].Value) == "" || GF.Cdecimal(dgvInvoices.Rows[i].Cells["Credit"].Value) == 0)
                            {
                                MessageBox.Show("You have checked an invoice to pay but have not entered the payment amount.\r\nPlease enter a payment amount.");
                                dgvInvoices.CurrentCell = dgvInvoices.Rows[i].Cells["Payment"];
                                dgvInvoices.BeginEdit(true);
                                return;
                            }
                            
                            
                        }
                        /////////
                    }


                    // If Customer Payment is Greater Than Invoice Payments, Create Credit and Invoice Payment
                    if (Payment_Amount > GF.Cdecimal(txtAccountBalance.Text) || GF.Cdecimal(txtAvailablePayment.Text) > 0)
                    {
                        // This is the unapplied part worked out by Calculate_Totals, the typed
                        // amount minus the grid payments: 600.00 typed with 450.00 applied gives
                        // 150.00.
                        decimal InvoicePayment = GF.Cdecimal(txtAvailablePayment.Text);

                        //But into General if all jobs.
                        Guid JobID = System.Guid.Empty;
                        // With "All Jobs" chosen, the credit invoice goes to the customer's job
                        // named "General". If no such job exists, JobID stays Guid.Empty.
                        if (cbxJob.SelectedIndex == 0) 
                        {
                            // The job list's source is the DataTable built by BindJobs, "All Jobs"
                            // row included, so the search covers the customer's real jobs.
                            System.Data.DataTable dt = (System.Data.DataTable)cbxJob.DataSource;
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                if (Convert.ToString(dt.Rows[i]["JobName"]) == "General")
                                {
                                    JobID = new Guid(Convert.ToString(dt.Rows[i]["Job_Id_Number"]));                                                                                
                                }
                            }
                        }
                        else
                        {
                            JobID = new Guid(Convert.ToString(cbxJob.SelectedValue));
                        }

                        objInvoice inv = new objInvoice();
                        inv.jobID = JobID;
                        // A new invoice number; its total, cost and line price all equal the
                        // overpayment, with no tax.
                        inv.invoiceNumber = inv.getInvoiceNumber();
                        inv.invoiceName = "Overpayment Credit " + Convert.ToDateTime(dtpDate.Text).ToShortDateString();
                        inv.invoiceCreateDate = Convert.ToDateTime(dtpDate.Text);
                        inv.poNumber = "";
                        inv.note = "Customer over paid on payment " + PMT.Payment_Number + ".";
                        // Marks the new invoice as a credit rather than a sale.
                        inv.status = (int)InvoiceStatus.Credit;
                        inv.cost = InvoicePayment;
                        inv.average_gp = 0;
                        inv.total = InvoicePayment;
                        inv.tax = 0;
                        inv.private_note = "";
                        inv.details_note = "";
                        inv.modifiedDate = System.DateTime.Now;
                        inv.creationDate = System.DateTime.Now;
                        inv.User_Id_Number = Current_User.User_Id_Number;
                        inv.Sales_Tax_Group_Id_Number = System.Guid.Empty;
                        inv.invoiceID = System.Guid.NewGuid();
                        inv.InsertInvoice(inv);

                        //Create a lineitem
                        objInvoiceItems ii = new objInvoiceItems();
                        ii.invoiceItemID = System.Guid.NewGuid();
                        ii.invoiceID = inv.invoiceID;
                        ii.item = "Credit for overpayment. Payment " + PMT.Payment_Number;
                        ii.reference = "";
                        ii.price = InvoicePayment;
                        ii.cost = InvoicePayment;
                        ii.tax = 0;
                        ii.gpPercentage = 0;
                        ii.quantity = 1;
                        ii.creationDate = System.DateTime.Now;
                        ii.modifiedDate = System.DateTime.Now;
                        ii.InsertInvoiceItem(ii);
                        

                        //Create Credit
                        objCustomerCredit CC = new objCustomerCredit();
                        CC.Customer_Credit_Id_Number = System.Guid.NewGuid();
                        CC.Customer_Id_Number = new Guid(Convert.ToString(cbxCustomer.SelectedValue));
                        // The customer credit is tied to the new invoice.
                        CC.Invoice_Id_Number = inv.invoiceID;
                        CC.Amount = InvoicePayment;
                        CC.CreationDate = System.DateTime.Now;
                        CC.ModifiedDate = System.DateTime.Now;
                        CC.User_Id_Number = Current_User.User_Id_Number;
                        CC.Status = (int)CreditStatus.Unknown;
                        CC.InsertCustomerCredit(CC);


                        //Register Invoice Payment
                        PMT.Invoice_Id_Number = inv.invoiceID;
                        PMT.Amount = InvoicePayment;
                        // The credit invoice is then paid in full by a payment of the same amount,
                        // so it carries no open balance.
                        PMT.Paid_In_Full = true;
                        PMT.Invoice_Payment_Id_Number = System.Guid.NewGuid();
                        PMT.Memo = "Credit for overpayment. Payment " + PMT.Payment_Number;
                        PMT.Method = cbxMethod.SelectedIndex;
                        PMT.Reference = txtReference.Text;
                        PMT.CreationDate = Convert.ToDateTime(dtpDate.Text);
                        PMT.ModifiedDate = DateTime.Now;
                        PMT.User_Id_Number = Current_User.User_Id_Number;
                        PMT.InsertInvoicePayment(PMT);

                        // The overpaid cash goes into the bank account too
                        objAccountTransaction at = new objAccountTransaction();
                        at.Account_Transaction_Id_Number = System.Guid.NewGuid();
                        // A second deposit for the overpayment, so the deposits add up to the row
                        // payments plus the extra, for example 450.00 + 150.00 = 600.00.
                        at.Account_Id_Number = new Guid(cbxBankAccount.SelectedValue.ToString());
                        at.Transaction_Type = 0;
                        at.Referral_Id = inv.invoiceID;
                        at.Referral_Type = 3;
                        at.Method = cbxMethod.SelectedIndex;
                        at.Ref_Number = txtReference.Text;
                        at.Memo = PMT.Memo;
                        at.Amount = InvoicePayment;
                        at.CreationDate = System.DateTime.Now;
                        at.ModifiedDate = System.DateTime.Now;
                        at.User_Id_Number = Current_User.User_Id_Number;
                        at.Reconcile_Status = 0;
                        at.InsertAccountTransaction(at);
                    }



                    // No Payment
                    if (howManyPMTS > 0)
                    {
                        MessageBox.Show("Payment applied successfully!");
                        btnDeliverReceipt.Enabled = true;
                        // Accept is disabled so the same payment is not written twice. Editing the
                        // amount runs Automatically_Apply_Payment, which enables it again.
                        btnAcceptPayment.Enabled = false;
                    }
                    else
                    {
                        MessageBox.Show("There was a problem applying the payment!");
                    }
                }

                // --- Record Report Date
                ReportingDatabase DB = new ReportingDatabase();
                // Runs after each accept attempt that passes or fails validation, but not after an
                // exception or the early return inside the loop.
                DB.StartRecordUsage(Usage_Start, System.DateTime.Now.ToString(), "Invoice_Payment");
            }
            catch (Exception ex)
            {
                objError er = new objError();
                er.Function = "btnAcceptPayment() - Invoice_Payment.cs";
                er.ExceptionMessage = ex.Message;
                er.ExceptionSource = ex.Source;
                er.ExceptionStackTrace = ex.StackTrace;
                er.GetScreenShot();

                ErrorManager em = new ErrorManager();
                em.DisplayError(er, "", false, false);
                MessageBox.Show("There was an error accepting the payment!");
            }
        }

        // --------  close  --------
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        // Prints a receipt for the customer, Receipt only has selected payments. --
        private void btnDeliverReceipt_Click(System.Object sender, System.EventArgs e)
        {
            // The receipt is built from Payment_Number: the new number in Create mode, the passed
            // one in View mode.
            Print_Invoice_Payment PrnInvPmt = new Print_Invoice_Payment(this.Payment_Number);

            // The offset is the form's size minus the receipt control's size, which places the
            // control toward the lower right. A 745-wide form with a 400-wide control gives x =
            // 345.
            int x = this.Width - PrnInvPmt.Width;
            int y = this.Height - PrnInvPmt.Height;

            PrnInvPmt.Location = new Point(x, y);
            // Shown as a child control of this form rather than as its own window, and brought in
            // front of the tabs.
            this.Controls.Add(PrnInvPmt);
            PrnInvPmt.BringToFront();
            PrnInvPmt.Visible = true;
        }

        // Action Performed after editing a cell
        private void dgvInvoices_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Row and column come from the cell saved at begin-edit, not from the event
                // arguments.
                int col = dgvcell.ColumnIndex;
                int row = dgvcell.RowIndex;


                // Only ticked rows are checked and reformatted; edits on unticked rows go straight
                // to the totals.
                if (Convert.ToBoolean(dgvInvoices.Rows[row].Cells["InvoiceCheckbox"].Value))
                {
                    // The indexes follow the designer's column order: 5 Credit, 6 InvoiceTotalDue,
                    // 7 Payment.
                    if (col == 5)
                    {
                        if (Convert.ToString(dgvInvoices.Rows[row].Cells[col].Value) == "")
                        {
                            // An emptied cell shows a warning and returns before Calculate_Totals,
                            // so the totals keep their old values until the next recalculation.
                            MessageBox.Show("Please put in a correct amount. Example: 10.59", "Confused!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        decimal amt = GF.Cdecimal(dgvInvoices.Rows[row].Cells[col].Value.ToString());
                        // The typed text is parsed and written back as currency, so "10.5" shows
                        // as 10.50 in the current culture's currency format, which GF.Cdecimal
                        // later reads back.
                        dgvInvoices.Rows[row].Cells[col].Value = amt.ToString("C");
                    }

                    if (col == 6)
                    {
                        if (Convert.ToString(dgvInvoices.Rows[row].Cells[col].Value) == "")
                        {
                            MessageBox.Show("Please put in a correct amount. Example: 10.59", "Confused!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        decimal amt = GF.Cdecimal(dgvInvoices.Rows[row].Cells[col].Value.ToString());
                        dgvInvoices.Rows[row].Cells[col].Value = amt.ToString("C");
                    }

                    if (col == 7)
                    {
                        if (Convert.ToString(dgvInvoices.Rows[row].Cells[col].Value) == "")
                        {
                            MessageBox.Show("Please put in a correct amount. Example: 10.59", "Confused!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        decimal amt = GF.Cdecimal(dgvInvoices.Rows[row].Cells[col].Value.ToString());
                        dgvInvoices.Rows[row].Cells[col].Value = amt.ToString("C");
                    }
                }


                Calculate_Totals();
            }
            catch (Exception ex)
            {
                objError er = new objError();
                er.Function = "dgvInvoices_CellEndEdit() - Invoice_Payment.cs";
                er.ExceptionMessage = ex.Message;
                er.ExceptionSource = ex.Source;
                er.ExceptionStackTrace = ex.StackTrace;
                er.GetScreenShot();

                ErrorManager em = new ErrorManager();
                em.DisplayError(er, "", false, false);
                MessageBox.Show("There was an error in the datagrid.");
            }
        }

        // Action Performed before editing a cell
        private void dgvInvoices_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Saves the cell being edited for dgvInvoices_CellEndEdit.
            dgvcell = dgvInvoices.CurrentCell;
        }

        // Action performed when uncheck row - cleans entered payment amounts
        private void dgvInvoices_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Commits a pending checkbox edit first, so the value read below reflects the click.
            dgvInvoices.EndEdit();

            // CurrentRow is null when the grid has no current row, for example after its rows were
            // cleared.
            if (dgvInvoices.CurrentRow == null)
            {
                return;
            }

            // A mouse-up anywhere on an unticked row, not only on its checkbox, empties Credit (5)
            // and Payment (7) and recalculates.
            if (Convert.ToBoolean(dgvInvoices.Rows[dgvInvoices.CurrentRow.Index].Cells[0].Value) == false)
            {
                dgvInvoices.Rows[dgvInvoices.CurrentRow.Index].Cells[5].Value = "";
                dgvInvoices.Rows[dgvInvoices.CurrentRow.Index].Cells[7].Value = "";
                Calculate_Totals();
            }

        }

        
        // Automatically Applies Payments in order.
        private void Automatically_Apply_Payment()
        {
            try
            {
                // The note is hidden first and shown again only if money is left after the last
                // row.
                lblExtraCredit.Visible = false;

                // This runs on every text change, so clearing the box also shows this message.
                if (txtAmount.Text == "")
                {
                    MessageBox.Show("Please enter a payment amount.");
                    return;
                }

                // Incremented for every row, so it ends equal to the row count.
                Int32 VisibleRows = 0;
                decimal Amount = GF.Cdecimal(txtAmount.Text);
                decimal TotalPayment = Amount;

                // Rows are paid in grid order. Each is unticked and zeroed, then paid in full
                // while the amount covers its due, or given the remainder when it does not. Paying
                // 150.00 over dues of 100.00 and 80.00 pays 100.00, then 50.00, and Amount ends at
                // −30.00, so later rows get nothing.
                for (int x = 0; x < dgvInvoices.Rows.Count; x++)
                {
                    VisibleRows++;
                    // The row's Total Due, already less its Credit once Calculate_Totals has run.
                    decimal Balance = GF.Cdecimal(dgvInvoices.Rows[x].Cells["InvoiceTotalDue"].Value.ToString());

                    // The tick is written as the strings "False" and "True", which
                    // Convert.ToBoolean parses elsewhere.
                    dgvInvoices.Rows[x].Cells[0].Value = "False";
                    dgvInvoices.Rows[x].Cells["Payment"].Value = 0d;

                    if (Amount < Balance & Amount > 0)
                    {
                        dgvInvoices.Rows[x].Cells[0].Value = "True";
                        dgvInvoices.Rows[x].Cells["Payment"].Value = Amount.ToString("C");
                        // Subtracting the full balance after a part payment makes Amount negative.
                        // That ends payments to later rows and keeps the next test false for any
                        // positive balance.
                        Amount = Amount - Balance;
                    }

                    if (Amount >= Balance)
                    {
                        dgvInvoices.Rows[x].Cells[0].Value = "True";
                        dgvInvoices.Rows[x].Cells["Payment"].Value = Balance.ToString("C");
                        Amount = Amount - Balance;
                    }
                }
                // Payments here never exceed the typed amount, so this call does not rewrite
                // txtAmount.
                Calculate_Totals();


                // Extra Credit
                if (Amount > 0 & VisibleRows > 0)
                {
                    lblExtraCredit.Visible = true;
                }

                // Enable Payment Button if it has payment entered.
                if (TotalPayment > 0)
                {
                    // Accept is enabled by any positive amount, even when no row received a
                    // payment.
                    btnAcceptPayment.Enabled = true;
                }


                if (VisibleRows == 0)
                {
                    if (dgvInvoices.Rows.Count == 0)
                    {
                        MessageBox.Show("This customer does not owe anything. There are no invoices to pay.");
                    }
                    else
                    {
                        MessageBox.Show("Please select invoices to be paid. Then apply payments.");
                    }
                }
            }
            catch (Exception ex)
            {
                objError er = new objError();
                er.Function = "Automatically_Apply_Payment() - Invoice_Payment.cs";
                er.ExceptionMessage = ex.Message;
                er.ExceptionSource = ex.Source;
                er.ExceptionStackTrace = ex.StackTrace;
                er.GetScreenShot();

                ErrorManager em = new ErrorManager();
                em.DisplayError(er, "", false, false);
                MessageBox.Show("There was an error applying payment.");
            }
        }

        // Calculates total amounts.
        private void Calculate_Totals()
        {
            decimal account_balance = 0;        // Current Balance
            decimal account_credit = 0;         // Available credit
            decimal account_total_due = 0;      // Total Due selected invoice
            decimal Amount = 0;                 // Total Payment
            decimal payment_balance = 0;        // Total Payment Balance

            try
            {
                if (txtAmount.Text != "")
                {
                    Amount = GF.Cdecimal(txtAmount.Text);
                }

                for (int x = 0; x < dgvInvoices.Rows.Count; x++)
                {
                    // Total Due is read before this pass rewrites it, so the balance box shows
                    // what the previous pass left: raw invoice amounts on the first pass after
                    // loading, amounts less Credit afterwards.
                    account_balance = account_balance + GF.Cdecimal(dgvInvoices.Rows[x].Cells["InvoiceTotalDue"].Value.ToString());

                    // While Manual_Applied is false, every row counts here, checked or not. Once
                    // it is true, unchecked rows fall to the else branch and have Credit and
                    // Payment set to zero.
                    if ((Convert.ToBoolean(dgvInvoices.Rows[x].Cells["InvoiceCheckbox"].Value)) || (Manual_Applied == false))
                    {
                        decimal amt = 0;
                        decimal Credit = 0;
                        decimal PMT = 0;

                        if (Convert.ToString(dgvInvoices.Rows[x].Cells["InvoiceAmount"].Value) != "")
                        {
                            amt = GF.Cdecimal(Convert.ToString(dgvInvoices.Rows[x].Cells["InvoiceAmount"].Value));
                        }
                        if (Convert.ToString(dgvInvoices.Rows[x].Cells["Credit"].Value) != "")
                        {
                            Credit = GF.Cdecimal(Convert.ToString(dgvInvoices.Rows[x].Cells["Credit"].Value));
                        }
                        if (Convert.ToString(dgvInvoices.Rows[x].Cells["Payment"].Value) != "")
                        {
                            PMT = GF.Cdecimal(Convert.ToString(dgvInvoices.Rows[x].Cells["Payment"].Value));
                        }


                        //----

                        dgvInvoices.Rows[x].Cells["InvoiceTotalDue"].Value = (amt - Credit).ToString("C");

                        payment_balance = payment_balance + PMT;

                        account_credit= account_credit + Credit;

                        // The Total Due box sums the full invoice amounts; credits and payments
                        // are kept in their own boxes.
                        account_total_due = account_total_due + amt;
                    }
                    else
                    {
                        dgvInvoices.Rows[x].Cells["Credit"].Value = GF.Cdecimal("0.00").ToString("C");
                        dgvInvoices.Rows[x].Cells["Payment"].Value = GF.Cdecimal("0.00").ToString("C");
                    }


                }

                // The unapplied part of the typed amount, negative when grid payments exceed it;
                // the accept handler reads it back as the overpayment.
                txtAvailablePayment.Text = (Amount - payment_balance).ToString("C");

                txtAccountBalance.Text = account_balance.ToString("C");

                txtCredit.Text = account_credit.ToString("C");
                txtPayment.Text = payment_balance.ToString("C");
                txtTotalDue.Text = account_total_due.ToString("C");

                // Amounts less payments less credits, shown the same on both tabs: 216.00 − 100.00
                // − 80.00 = 36.00.
                txtBalanceAfterPayment1.Text = ((account_total_due - payment_balance) - account_credit).ToString("C");
                txtBalanceAfterPayment2.Text = ((account_total_due - payment_balance) - account_credit).ToString("C");

                if (txtAmount.Text != "" && payment_balance > Amount)
                {
                    MessageBox.Show("Your invoice payments are greater than the customer's payment!");
                }

                // Setting txtAmount here, after the totals above, fires txtAmount_TextChanged. That
                // reruns Automatically_Apply_Payment, which rewrites every Payment cell and the totals.
                if (Amount < payment_balance)
                {
                    txtAmount.Text = payment_balance.ToString("C");
                }
            }
            catch (Exception ex)
            {
                objError er = new objError();
                er.Function = "Calculate_Totals - Invoice_Payment.cs";
                er.ExceptionMessage = ex.Message;
                er.ExceptionSource = ex.Source;
                er.ExceptionStackTrace = ex.StackTrace;
                er.GetScreenShot();

                ErrorManager em = new ErrorManager();
                em.DisplayError(er, "", false, false);
                MessageBox.Show("There was an error calculating the totals.");
            }
        }



        //Validate Form
        private bool ValidateForm()
        {
            try
            {
                Validation v = new Validation();

                if (!v.Validate_Currency(txtAmount.Text))
                {
                    MessageBox.Show("The payment amount doesn't make sense. Example: 10.59", "Confused!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                if (cbxMethod.SelectedIndex < 0)
                {
                    MessageBox.Show("Payment method is required.", "Required!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cbxMethod.Focus();
                    return false;
                }

                // Bank Account
                if (cbxBankAccount.SelectedIndex < 0)
                {
                    MessageBox.Show("Account must be selected.", "Required!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cbxBankAccount.Focus();
                    return false;
                }

                // A reference is required for every method, cash included.
                if (txtReference.Text == "")
                {
                    MessageBox.Show("Payment reference is required.", "Required!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtReference.Focus();
                    return false;
                }

                // Only emptiness is checked here. Unparsable text fails later in
                // Convert.ToDateTime inside the accept handler and lands in its catch.
                if (this.dtpDate.Text == "")
                {
                    MessageBox.Show("The payment date doesn't make sense. Example: 11/05/06", "Confused!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // A checked invoice needs a payment or a credit before any payment is written, so
                // one without them stops the whole payment.
                foreach (DataGridViewRow r in dgvInvoices.Rows)
                {
                    // Blank Payment text together with zero Credit is what stops the payment; a
                    // Payment cell holding a zero amount passes.
                    if (Convert.ToBoolean(r.Cells["InvoiceCheckbox"].Value) && Convert.ToString(r.Cells["Payment"].Value) == "" && GF.Cdecimal(r.Cells["Credit"].Value) == 0)
                    {
                        MessageBox.Show("You have checked an invoice to pay but have not entered the payment amount.\r\nPlease enter a payment amount.");
                        dgvInvoices.CurrentCell = r.Cells["Payment"];
                        dgvInvoices.BeginEdit(true);
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                objError er = new objError();
                er.Function = "ValidateForm - Invoice_Payment.cs";
                er.ExceptionMessage = ex.Message;
                er.ExceptionSource = ex.Source;
                er.ExceptionStackTrace = ex.StackTrace;
                er.GetScreenShot();

                ErrorManager em = new ErrorManager();
                em.DisplayError(er, "", false, false);
                MessageBox.Show("There was an error validating the fields.");
                // Any exception counts as failed validation, so nothing is written.
                return false;
            }
        }

        private void txtAmount_TextChanged(object sender, EventArgs e)
        {
            // Runs on every change, typed or set in code, so each keystroke spreads the whole
            // amount again and overwrites any Payment cells entered by hand.
            Automatically_Apply_Payment();
        }


        // ---------------- Bank Account --------------
        private void BindBankAccount()
        {
            try
            {
                objAccount a = new objAccount();

                // Active accounts, keyed by Account_Id_Number, which the accept handler writes
                // into each transaction. Unlike customers, no index is reset, so binding a
                // non-empty list leaves the first account selected.
                this.cbxBankAccount.DataSource = a.GetActiveBankAccounts();
                this.cbxBankAccount.DisplayMember = "Account_Name";
                this.cbxBankAccount.ValueMember = "Account_Id_Number";

            }
            catch (Exception ex)
            {
                objError er = new objError();
                er.Function = "BindBankAccount() - Invoice_Payment.cs";
                er.ExceptionMessage = ex.Message;
                er.ExceptionSource = ex.Source;
                er.ExceptionStackTrace = ex.StackTrace;
                er.GetScreenShot();

                ErrorManager em = new ErrorManager();
                em.DisplayError(er, "", false, false);
            }
        }      
    }
}
