/*
 * Records one account transaction from the panel's fields. Load binds every account and copies the
 * register's current selection index. Save validates in a fixed order, builds the transaction with
 * its type and method stored as combo-box indexes, and closes only when the insert returns 1.
 * Cancel and a successful save both close by removing and disposing the panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Cyrofen.Backend.General;
using Cyrofen.Backend.Objects;
using Cyrofen.Bank.Register;
using Cyrofen.Helpers.Help.MessageSystem;

namespace Cyrofen.Helpers
{
    /// <summary>
    /// Panel docked on the account register that records a deposit or a payment on a bank
    /// account. The register's database monitor shows the new row once it is saved.
    /// </summary>
    public class New_Bank_Trans : UserControl
    {
        /// <summary>
        /// Converts the amount text to a decimal on save.
        /// </summary>
        private General_Functions GF = new General_Functions();
        /// <summary>
        /// The register whose account combo box Load reads.
        /// </summary>
        private Account_Register Owner;

        private ComboBox cbxBankAccount;
        private ComboBox cbxType;
        private DateTimePicker dtpDate;
        private TextBox txtAmount;
        private ComboBox cbxMethod;
        private TextBox txtReference;
        private TextBox txtMemo;
        private Button btnSave;
        private Button btnCancel;

        public New_Bank_Trans(Account_Register owner)
        {
            InitializeComponent();
            Owner = owner;
        }

        private void New_Bank_Trans_Load(object sender, EventArgs e)
        {
            // The same list as the register's, so the account chosen there is offered first.
            objAccount GetAccount = new objAccount();
            cbxBankAccount.DataSource = GetAccount.GetAllAccounts();
            cbxBankAccount.DisplayMember = "Account_Name";
            cbxBankAccount.ValueMember = "Account_Id_Number";
            // Find searches the register recursively by control name and takes the first match.
            // The register must have a control with that name, or [0] throws. If nothing is
            // selected on the register, nothing is selected here either, and validation asks for
            // an account.
            cbxBankAccount.SelectedIndex = ((ComboBox)Owner.Controls.Find("cbxBankAccount", true)[0]).SelectedIndex;
        }

        #region Save

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Validation runs before the object is built, so bad input writes nothing.
                if (!ValidateForm())
                    return;

                objAccountTransaction at = new objAccountTransaction();
                at.Account_Transaction_Id_Number = Guid.NewGuid();
                at.Account_Id_Number = new Guid(cbxBankAccount.SelectedValue.ToString());
                at.Transaction_Type = cbxType.SelectedIndex; // 0 = Deposit, 1 = Payment
                at.Method = cbxMethod.SelectedIndex; // the order of GF.getMethod
                at.Ref_Number = txtReference.Text;
                at.Memo = txtMemo.Text;
                // The text has already passed Validate_Currency, so "10.59" becomes 10.59.
                at.Amount = GF.Cdecimal(txtAmount.Text);
                // The picked date becomes the creation date, which lets a back-dated entry keep
                // its date. ModifiedDate is the moment of saving.
                at.CreationDate = dtpDate.Value;
                at.ModifiedDate = DateTime.Now;
                at.User_Id_Number = Current_User.User_Id_Number;
                at.Reconcile_Status = 0;

                // Any other return leaves the panel open with its entries for another try.
                if (at.InsertAccountTransaction(at) == 1)
                    ClosePanel();
            }
            catch (Exception ex)
            {
                new ErrorManager().DisplayError(ex, "btnSave_Click() - New_Bank_Trans.cs", "The transaction could not be saved.");
            }
        }

        /// <summary>
        /// Stops at the first failure, giving one message per click, in this order: account, type,
        /// amount, method.
        /// </summary>
        private bool ValidateForm()
        {
            Validation v = new Validation();

            if (cbxBankAccount.SelectedIndex < 0)
            {
                MessageBox.Show("Please select a bank account.", "Required!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (cbxType.SelectedIndex < 0)
            {
                MessageBox.Show("Deposit or payment is required.", "Required!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (!v.Validate_Currency(txtAmount.Text))
            {
                MessageBox.Show("The amount doesn't make sense. Example: 10.59", "Confused!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (cbxMethod.SelectedIndex < 0)
            {
                MessageBox.Show("Method is required.", "Required!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ClosePanel();
        }

        private void ClosePanel()
        {
            // Used by both save and cancel, and detaches the panel from the register before
            // disposing it.
            this.Parent.Controls.Remove(this);
            this.Dispose();
        }

        #endregion

        #region Layout

        /// <summary>
        /// Rows are 26 px apart, with each label 3 px lower than its field. Row 3 puts its label at
        /// y 91 and its field at y 88. Fields start at x 110 and are 270 wide, so they end at 380
        /// inside the 400 px panel.
        /// </summary>
        private void AddField(string Caption, Control Field, int Row)
        {
            Label lbl = new Label();
            lbl.Text = Caption;
            lbl.AutoSize = true;
            lbl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            lbl.Location = new Point(10, 13 + Row * 26);
            Field.Location = new Point(110, 10 + Row * 26);
            Field.Size = new Size(270, 21);
            this.Controls.Add(lbl);
            this.Controls.Add(Field);
        }

        /// <summary>
        /// Type and method get no preselected index, so the user must choose both; ValidateForm
        /// enforces this.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbxBankAccount = new ComboBox();
            this.cbxType = new ComboBox();
            this.dtpDate = new DateTimePicker();
            this.txtAmount = new TextBox();
            this.cbxMethod = new ComboBox();
            this.txtReference = new TextBox();
            this.txtMemo = new TextBox();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.cbxBankAccount.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxBankAccount.Name = "cbxBankAccount";
            this.cbxType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxType.Items.AddRange(new object[] { "Deposit", "Payment" });
            this.cbxType.Name = "cbxType";
            this.dtpDate.Format = DateTimePickerFormat.Short;
            this.dtpDate.Name = "dtpDate";
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.TextAlign = HorizontalAlignment.Right;
            this.cbxMethod.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxMethod.Items.AddRange(new object[] { "Cash", "Check", "Credit Card", "Electronic Transfer" });
            this.cbxMethod.Name = "cbxMethod";
            this.txtReference.Name = "txtReference";
            this.txtMemo.MaxLength = 100;
            this.txtMemo.Name = "txtMemo";
            this.AddField("Account:", this.cbxBankAccount, 0);
            this.AddField("Type:", this.cbxType, 1);
            this.AddField("Date:", this.dtpDate, 2);
            this.AddField("Amount:", this.txtAmount, 3);
            this.AddField("Method:", this.cbxMethod, 4);
            this.AddField("Reference:", this.txtReference, 5);
            this.AddField("Memo:", this.txtMemo, 6);
            this.btnSave.Location = new Point(224, 196);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnCancel.Location = new Point(305, 196);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.BackColor = Color.PaleGoldenrod;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Name = "New_Bank_Trans";
            this.Size = new Size(400, 230);
            this.Load += new EventHandler(this.New_Bank_Trans_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
