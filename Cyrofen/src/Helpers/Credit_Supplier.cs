/*
 * Reads the invoice's supplier and amount when the panel loads, then settles that amount in one of
 * two ways. Keep writes a supplier credit row. Refund writes three rows: a credit use for the
 * whole amount, the credit marked used, and a deposit on the chosen bank account. In refund mode
 * the existing credit is looked up by the invoice, and the figure is cut by the uses already
 * recorded against it. Supplier_Id and Amount are filled only by Load and read by both buttons.
 * Both buttons therefore rely on Load having finished without error.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Cyrofen.Backend;
using Cyrofen.Backend.Objects;
using Cyrofen.Helpers.Help.MessageSystem;

namespace Cyrofen.Helpers
{
    /// <summary>
    /// The panel that settles a supplier credit invoice. Just after the credit invoice is saved
    /// (Supplier_Credit, Refund false) it keeps the amount as the supplier's credit or takes it as
    /// a refund; from the credit list (Refund true) it refunds what is left of a kept credit. A
    /// refund is a deposit into the chosen bank account and uses up the credit.
    /// </summary>
    public class Credit_Supplier : UserControl
    {
        /// <summary>
        /// The credit invoice being settled. The constructor sets it once; Load, Keep_Credit and
        /// the refund all read it.
        /// </summary>
        private Guid inInvoice_Id;
        private bool Refund;
        private Guid Supplier_Id;
        /// <summary>
        /// Set in Load and written unchanged by Keep_Credit, the credit use and the deposit. In
        /// refund mode it holds what is left: an invoice of 100.00 with 30.00 already used gives
        /// 70.00.
        /// </summary>
        private decimal Amount;

        private Label lblTitle;
        private Label lblAmount;
        private Button btnKeepCredit;
        private Label lblBankAccount;
        private ComboBox cbxBankAccount;
        private ComboBox cbxMethod;
        private TextBox txtReference;
        private Button btnRefund;
        private Button btnClose;

        public Credit_Supplier(Guid Invoice_Id, bool inRefund)
        {
            InitializeComponent();
            inInvoice_Id = Invoice_Id;
            Refund = inRefund;
            // Load fires after the constructor has stored the id and the mode, which the handler
            // reads.
            this.Load += new EventHandler(Credit_Supplier_Load);
        }

        private void Credit_Supplier_Load(object sender, EventArgs e)
        {
            try
            {
                objInvoice oInvoice = new objInvoice();
                // Only the first row is read. If the table is empty, Rows[0] throws, the catch
                // below shows the load error, and Supplier_Id and Amount keep their defaults.
                DataTable dtInvoice = new objSupplierInvoices().getSupplierInvoiceDetailed(inInvoice_Id);
                Supplier_Id = new Guid(dtInvoice.Rows[0]["Supplier_Id_Number"].ToString());
                // The amount comes from the invoice-amount call, not from the detailed table.
                Amount = oInvoice.getInvoiceAmount(inInvoice_Id);
                if (Refund)
                {
                    // A kept credit has the invoice's amount; what its uses took is no longer there to refund.
                    Amount -= new objSupplierCreditUse().GetCreditUsesSUMBySupplierCreditID(new objSupplierCredit().GetSupplierCreditIdFromInvoiceId(inInvoice_Id));
                    lblTitle.Text = "Refund Supplier";
                    lblBankAccount.Text = "Refund into:";
                }
                // "C" formats the figure as currency in the current culture.
                lblAmount.Text = dtInvoice.Rows[0]["Name"] + ": " + Amount.ToString("C");
                // When the panel opens just after the invoice is saved there is no Cancel, so it
                // closes only by keeping or by refunding.
                btnKeepCredit.Visible = !Refund;
                btnClose.Visible = Refund;

                cbxBankAccount.DataSource = new objAccount().GetActiveBankAccounts();
                cbxBankAccount.DisplayMember = "Account_Name";
                cbxBankAccount.ValueMember = "Account_Id_Number";
                // Clearing the selection after binding means no account starts out chosen, and
                // btnRefund_Click's first check makes the user pick one.
                cbxBankAccount.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                new ErrorManager().DisplayError(ex, "Credit_Supplier_Load() - Credit_Supplier.cs", "There was an error loading the supplier credit.");
            }
        }

        /// <summary>Writes the supplier credit for the invoice, unused, and returns its id.</summary>
        private Guid Keep_Credit()
        {
            // A fresh id is made and returned so the refund can attach its use to the credit it
            // has just written.
            objSupplierCredit oSupplierCredit = new objSupplierCredit();
            oSupplierCredit.Supplier_Credit_Id_Number = Guid.NewGuid();
            oSupplierCredit.Supplier_Id_Number = Supplier_Id;
            oSupplierCredit.Invoice_Id_Number = inInvoice_Id;
            oSupplierCredit.Amount = Amount;
            oSupplierCredit.CreationDate = DateTime.Now;
            oSupplierCredit.ModifiedDate = DateTime.Now;
            oSupplierCredit.User_Id_Number = Current_User.User_Id_Number;
            oSupplierCredit.Status = (int)CreditStatus.Unknown;
            oSupplierCredit.InsertSupplierCredit(oSupplierCredit);
            return oSupplierCredit.Supplier_Credit_Id_Number;
        }

        private void btnKeepCredit_Click(object sender, EventArgs e)
        {
            try
            {
                // The id is not needed here, and the credit stays unused for later bills.
                Keep_Credit();
                MessageBox.Show("The credit is kept for the supplier.");
                Close_Panel();
            }
            catch (Exception ex)
            {
                new ErrorManager().DisplayError(ex, "btnKeepCredit_Click() - Credit_Supplier.cs", "There was an error keeping the credit.");
            }
        }

        private void btnRefund_Click(object sender, EventArgs e)
        {
            // Both checks come before any write, so a refused click leaves no rows behind.
            if (cbxBankAccount.SelectedIndex < 0)
            {
                MessageBox.Show("Please choose the bank account the refund goes into.");
                return;
            }
            // A credit of 50.00 with 50.00 already used leaves 0 and is refused here.
            if (Amount <= 0)
            {
                MessageBox.Show("Nothing is left of this credit to refund.");
                return;
            }
            try
            {
                objSupplierCredit oSupplierCredit = new objSupplierCredit();
                // When the panel opens just after saving, the credit is written first and then
                // used up at once, so a credit row exists for the use to point to. In refund mode
                // the existing credit is found through the invoice.
                Guid Supplier_Credit_Id = Refund ? oSupplierCredit.GetSupplierCreditIdFromInvoiceId(inInvoice_Id) : Keep_Credit();

                // The refund uses up the credit, so it is neither spent on a bill nor voided later.
                objSupplierCreditUse oUse = new objSupplierCreditUse();
                oUse.Supplier_Credit_Use_Id_Number = Guid.NewGuid();
                oUse.Supplier_Credit_Id_Number = Supplier_Credit_Id;
                oUse.Invoice_Id_Number = Guid.Empty;
                oUse.Memo = "Refund";
                // In refund mode this is the remainder, so the uses add up to the invoice amount:
                // 30.00 earlier plus 70.00 here makes 100.00.
                oUse.Amount = Amount;
                oUse.CreationDate = DateTime.Now;
                oUse.ModifiedDate = DateTime.Now;
                oUse.User_Id_Number = Current_User.User_Id_Number;
                oUse.InsertSupplierCreditUse(oUse);
                oSupplierCredit.UpdateSupplierCreditAmountToUsed(Supplier_Credit_Id);

                // A deposit (0) referred to the supplier (9, Supplier_Deposit), which the register names.
                objAccountTransaction oTransaction = new objAccountTransaction();
                oTransaction.Account_Transaction_Id_Number = Guid.NewGuid();
                // SelectedValue is the Account_Id_Number column bound in Load, parsed as a Guid.
                oTransaction.Account_Id_Number = new Guid(cbxBankAccount.SelectedValue.ToString());
                oTransaction.Transaction_Type = 0;
                oTransaction.Referral_Id = Supplier_Id;
                oTransaction.Referral_Type = 9;
                oTransaction.Memo = "Supplier credit refund";
                // The layout preselects index 1, so Check is stored unless it is changed.
                oTransaction.Method = cbxMethod.SelectedIndex;
                oTransaction.Ref_Number = txtReference.Text;
                oTransaction.Amount = Amount;
                oTransaction.CreationDate = DateTime.Now;
                oTransaction.ModifiedDate = DateTime.Now;
                oTransaction.User_Id_Number = Current_User.User_Id_Number;
                oTransaction.Reconcile_Status = 0;
                oTransaction.InsertAccountTransaction(oTransaction);

                MessageBox.Show("The refund is recorded.");
                // The panel closes only after every write succeeds. On an exception it stays open
                // and shows the error.
                Close_Panel();
            }
            catch (Exception ex)
            {
                new ErrorManager().DisplayError(ex, "btnRefund_Click() - Credit_Supplier.cs", "There was an error recording the refund.");
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close_Panel();
        }

        private void Close_Panel()
        {
            // The parent check lets the panel close even if it was never added to a container.
            if (this.Parent != null)
                this.Parent.Controls.Remove(this);
            this.Dispose();
        }

        #region Layout

        /// <summary>
        /// The default texts suit the mode used just after saving. Load changes the title and the
        /// account caption for refund mode.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.lblAmount = new Label();
            this.btnKeepCredit = new Button();
            this.lblBankAccount = new Label();
            this.cbxBankAccount = new ComboBox();
            this.cbxMethod = new ComboBox();
            this.txtReference = new TextBox();
            this.btnRefund = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "Supplier Credit";
            this.lblTitle.Font = new Font(this.Font, FontStyle.Bold);
            this.lblTitle.SetBounds(10, 10, 280, 20);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.SetBounds(10, 34, 280, 20);
            this.btnKeepCredit.Name = "btnKeepCredit";
            this.btnKeepCredit.Text = "Keep as Credit";
            this.btnKeepCredit.SetBounds(10, 60, 130, 25);
            this.btnKeepCredit.Click += new EventHandler(this.btnKeepCredit_Click);
            this.lblBankAccount.Name = "lblBankAccount";
            this.lblBankAccount.Text = "Or refund into:";
            this.lblBankAccount.SetBounds(10, 100, 280, 20);
            this.cbxBankAccount.Name = "cbxBankAccount";
            this.cbxBankAccount.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxBankAccount.SetBounds(10, 122, 280, 21);
            // Stored as 0, 1 and 2, as the payment screen stores them.
            this.cbxMethod.Name = "cbxMethod";
            this.cbxMethod.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxMethod.Items.AddRange(new object[] { "Cash", "Check", "Credit Card" });
            this.cbxMethod.SelectedIndex = 1;
            this.cbxMethod.SetBounds(10, 150, 110, 21);
            this.txtReference.Name = "txtReference";
            this.txtReference.SetBounds(130, 150, 160, 20);
            this.btnRefund.Name = "btnRefund";
            this.btnRefund.Text = "Refund Supplier";
            this.btnRefund.SetBounds(10, 182, 130, 25);
            this.btnRefund.Click += new EventHandler(this.btnRefund_Click);
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "Cancel";
            this.btnClose.SetBounds(225, 182, 65, 25);
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.Controls.AddRange(new Control[] { this.lblTitle, this.lblAmount, this.btnKeepCredit, this.lblBankAccount,
                this.cbxBankAccount, this.cbxMethod, this.txtReference, this.btnRefund, this.btnClose });
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Name = "Credit_Supplier";
            this.Size = new Size(300, 217);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
