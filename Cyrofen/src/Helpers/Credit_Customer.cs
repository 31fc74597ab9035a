/*
 * Lets the user settle a saved credit invoice, either by keeping its amount as a customer credit
 * or by refunding it from a bank account. The constructor shows the amount from
 * objInvoice.getInvoiceAmount and binds the active bank accounts. The radio buttons decide which
 * record btnAccept_Click writes, an objCustomerCredit or an objAccountTransaction, and the refund
 * inputs are enabled only while the refund choice is checked. When one row is saved, the panel
 * removes itself from its parent and is disposed; otherwise it stays for another try.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Cyrofen.Backend;
using Cyrofen.Backend.Objects;
using Cyrofen.Helpers.Help.MessageSystem;

namespace Cyrofen.Helpers
{
    /// <summary>
    /// The panel the credit screen docks beside a credit invoice it has saved: the invoice's amount
    /// (total plus tax) is kept as the customer's credit, unused, or refunded from a bank account
    /// as a payment in its register.
    /// </summary>
    public class Credit_Customer : UserControl
    {
        /// <summary>
        /// The credit invoice this panel settles. Both the amount and the customer are looked up
        /// from it.
        /// </summary>
        private Guid Invoice_Id;

        private Label lblTitle;
        private Label lblAmount;
        private RadioButton rbKeepCredit;
        private RadioButton rbRefund;
        private Label lblBankAccount;
        private ComboBox cbxBankAccount;
        private Label lblMethod;
        private ComboBox cbxMethod;
        private Label lblReference;
        private TextBox txtReference;
        private Button btnAccept;

        /// <summary>
        /// Refund starts the panel on the refund choice; the credit screen passes false after it
        /// creates a credit, so keeping the credit is the first choice.
        /// </summary>
        public Credit_Customer(Guid inInvoice_Id, bool Refund)
        {
            InitializeComponent();
            Invoice_Id = inInvoice_Id;
            // Checking rbRefund fires rbRefund_CheckedChanged, which enables the refund inputs
            // that InitializeComponent left disabled. When Refund is false they stay disabled.
            rbRefund.Checked = Refund;
            rbKeepCredit.Checked = !Refund;
            try
            {
                lblAmount.Text = "Amount: " + new objInvoice().getInvoiceAmount(Invoice_Id).ToString("C");
                objAccount a = new objAccount();
                cbxBankAccount.DataSource = a.GetActiveBankAccounts();
                cbxBankAccount.DisplayMember = "Account_Name";
                cbxBankAccount.ValueMember = "Account_Id_Number";
                // Binding selects the first account, so the selection is cleared to make the user
                // pick one for a refund.
                cbxBankAccount.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                // The panel is still shown after the message, with whatever had loaded before the
                // failure.
                new ErrorManager().DisplayError(ex, "Credit_Customer() - Credit_Customer.cs", "There was an error loading the credit.");
            }
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            // Keeping the credit needs no account, so only the refund choice is checked here.
            if (rbRefund.Checked && cbxBankAccount.SelectedIndex < 0)
            {
                MessageBox.Show("Please choose the bank account the refund is paid from.");
                return;
            }
            try
            {
                objInvoice inv = new objInvoice();
                // The amount is read again from the invoice rather than taken from the label.
                decimal Amount = inv.getInvoiceAmount(Invoice_Id);
                int iRows;
                if (rbKeepCredit.Checked)
                {
                    objCustomerCredit CC = new objCustomerCredit();
                    CC.Customer_Credit_Id_Number = Guid.NewGuid();
                    CC.Customer_Id_Number = inv.getCustomerIdFromInvoice(Invoice_Id);
                    CC.Invoice_Id_Number = Invoice_Id;
                    CC.Amount = Amount;
                    CC.CreationDate = DateTime.Now;
                    CC.ModifiedDate = DateTime.Now;
                    CC.User_Id_Number = Current_User.User_Id_Number;
                    // Code 10 is the unused-credit status, so the whole amount is still open to
                    // use.
                    CC.Status = (int)CreditStatus.Unknown;
                    iRows = CC.InsertCustomerCredit(CC);
                }
                else
                {
                    // A payment (type 1) out of the account; referral type 4 shows the credit
                    // invoice's customer in the register.
                    objAccountTransaction at = new objAccountTransaction();
                    at.Account_Transaction_Id_Number = Guid.NewGuid();
                    at.Account_Id_Number = new Guid(cbxBankAccount.SelectedValue.ToString());
                    at.Transaction_Type = 1;
                    at.Referral_Id = Invoice_Id;
                    at.Referral_Type = 4;
                    // The list index is stored as the method: 0 cash, 1 check, 2 credit card.
                    at.Method = cbxMethod.SelectedIndex;
                    at.Ref_Number = txtReference.Text;
                    at.Memo = "Refund of credit " + inv.getInvoiceNumberFromInvoiceID(Invoice_Id);
                    at.Amount = Amount;
                    at.CreationDate = DateTime.Now;
                    at.ModifiedDate = DateTime.Now;
                    at.User_Id_Number = Current_User.User_Id_Number;
                    at.Reconcile_Status = 0;
                    iRows = at.InsertAccountTransaction(at);
                }
                // Any count other than 1 leaves the panel in place, so the user can try again.
                if (iRows != 1)
                {
                    MessageBox.Show("We could not save the " + (rbRefund.Checked ? "refund!" : "credit!"));
                    return;
                }
                MessageBox.Show(rbRefund.Checked ? "The refund is entered in the register." : "The credit is kept for the customer.");
                // The panel is removed only if it is docked in a parent. It is disposed either way
                // and must not be used afterwards.
                if (Parent != null)
                    Parent.Controls.Remove(this);
                Dispose();
            }
            catch (Exception ex)
            {
                new ErrorManager().DisplayError(ex, "btnAccept_Click() - Credit_Customer.cs", "There was an error saving the credit.");
            }
        }

        private void rbRefund_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the inputs in step with the choice, so account, method and reference are
            // entered only for a refund.
            cbxBankAccount.Enabled = rbRefund.Checked;
            cbxMethod.Enabled = rbRefund.Checked;
            txtReference.Enabled = rbRefund.Checked;
        }

        #region Layout

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.lblAmount = new Label();
            this.rbKeepCredit = new RadioButton();
            this.rbRefund = new RadioButton();
            this.lblBankAccount = new Label();
            this.cbxBankAccount = new ComboBox();
            this.lblMethod = new Label();
            this.cbxMethod = new ComboBox();
            this.lblReference = new Label();
            this.txtReference = new TextBox();
            this.btnAccept = new Button();
            this.SuspendLayout();
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "Credit the Customer";
            this.lblTitle.Font = new Font(this.Font, FontStyle.Bold);
            this.lblTitle.SetBounds(10, 10, 220, 20);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.SetBounds(10, 34, 220, 20);
            this.rbKeepCredit.Name = "rbKeepCredit";
            this.rbKeepCredit.Text = "Keep as the customer's credit";
            this.rbKeepCredit.SetBounds(10, 60, 220, 20);
            this.rbRefund.Name = "rbRefund";
            this.rbRefund.Text = "Refund from a bank account";
            this.rbRefund.SetBounds(10, 84, 220, 20);
            this.rbRefund.CheckedChanged += new EventHandler(this.rbRefund_CheckedChanged);
            this.lblBankAccount.Name = "lblBankAccount";
            this.lblBankAccount.Text = "Account:";
            this.lblBankAccount.SetBounds(10, 115, 70, 20);
            this.cbxBankAccount.Name = "cbxBankAccount";
            this.cbxBankAccount.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxBankAccount.SetBounds(80, 112, 150, 21);
            this.cbxBankAccount.Enabled = false;
            this.lblMethod.Name = "lblMethod";
            this.lblMethod.Text = "Method:";
            this.lblMethod.SetBounds(10, 142, 70, 20);
            this.cbxMethod.Name = "cbxMethod";
            this.cbxMethod.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxMethod.Items.AddRange(new object[] { "Cash", "Check", "Credit Card" });
            this.cbxMethod.SelectedIndex = 1;
            this.cbxMethod.SetBounds(80, 139, 150, 21);
            this.cbxMethod.Enabled = false;
            this.lblReference.Name = "lblReference";
            this.lblReference.Text = "Reference:";
            this.lblReference.SetBounds(10, 169, 70, 20);
            this.txtReference.Name = "txtReference";
            this.txtReference.SetBounds(80, 166, 150, 20);
            this.txtReference.Enabled = false;
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Text = "Accept";
            this.btnAccept.SetBounds(155, 200, 75, 25);
            this.btnAccept.Click += new EventHandler(this.btnAccept_Click);
            this.Controls.AddRange(new Control[] { this.lblTitle, this.lblAmount, this.rbKeepCredit, this.rbRefund, this.lblBankAccount,
                this.cbxBankAccount, this.lblMethod, this.cbxMethod, this.lblReference, this.txtReference, this.btnAccept });
            this.BackColor = Color.White;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Name = "Credit_Customer";
            this.Size = new Size(242, 240);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
