/*
 * A WinForms dialog that collects a supplier's details and inserts them as a new supplier record.
 * On load, the payment terms list is bound to the billing terms from General_Functions. On save,
 * the name is checked, and every field is copied into a new objSupplier tagged with the current
 * company and user. The form closes only when InsertSupplier returns 1.
 */
namespace Cyrofen.Vendors
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Cyrofen.Backend;
    using Cyrofen.Backend.General;
    using Cyrofen.Backend.Objects;
    using Cyrofen.Helpers;

    /// <summary>
    /// Adds a supplier to the current company. The supplier list of Supplier_Credit opens it from
    /// its "Create a New Supplier" entry.
    /// </summary>
    public class Create_Vendor : Form
    {
        private TextBox txtName;
        private TextBox txtCode;
        private TextBox txtAccountNumber;
        private TextBox txtAddress;
        private TextBox txtBillingAddress;
        private TextBox txtOfficePhone;
        private TextBox txtOfficeFax;
        private TextBox txtEmail;
        private TextBox txtSalesmanName;
        private TextBox txtSalesmanPhone;
        private TextBox txtSalesmanCell;
        private TextBox txtSalesmanEmail;
        private TextBox txtCreditLimit;
        private ComboBox cbxPaymentTerms;
        private TextBox txtNote;
        private Button btnSave;
        /// <summary>
        /// One helper serves both steps: binding the terms on load and converting the credit limit
        /// on save.
        /// </summary>
        private General_Functions GF = new General_Functions();

        public Create_Vendor()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.txtName = new TextBox();
            this.txtCode = new TextBox();
            this.txtAccountNumber = new TextBox();
            this.txtAddress = new TextBox();
            this.txtBillingAddress = new TextBox();
            this.txtOfficePhone = new TextBox();
            this.txtOfficeFax = new TextBox();
            this.txtEmail = new TextBox();
            this.txtSalesmanName = new TextBox();
            this.txtSalesmanPhone = new TextBox();
            this.txtSalesmanCell = new TextBox();
            this.txtSalesmanEmail = new TextBox();
            this.txtCreditLimit = new TextBox();
            this.cbxPaymentTerms = new ComboBox();
            this.txtNote = new TextBox();
            this.btnSave = new Button();
            this.SuspendLayout();
            // The supplier keeps each address as one text, street, city, state and zip on their lines.
            this.txtAddress.Multiline = true;
            this.txtAddress.Height = 48;
            this.txtBillingAddress.Multiline = true;
            this.txtBillingAddress.Height = 48;
            this.txtNote.Multiline = true;
            this.txtNote.Height = 48;
            // Each multiline field takes two rows.
            Form_Fields.Add_Field(this, "Name", this.txtName, 0);
            Form_Fields.Add_Field(this, "Code", this.txtCode, 1);
            Form_Fields.Add_Field(this, "Account Number", this.txtAccountNumber, 2);
            Form_Fields.Add_Field(this, "Address", this.txtAddress, 3);
            Form_Fields.Add_Field(this, "Billing Address", this.txtBillingAddress, 5);
            Form_Fields.Add_Field(this, "Office Phone", this.txtOfficePhone, 7);
            Form_Fields.Add_Field(this, "Office Fax", this.txtOfficeFax, 8);
            Form_Fields.Add_Field(this, "E-mail", this.txtEmail, 9);
            Form_Fields.Add_Field(this, "Salesman", this.txtSalesmanName, 10);
            Form_Fields.Add_Field(this, "Salesman Phone", this.txtSalesmanPhone, 11);
            Form_Fields.Add_Field(this, "Salesman Cell", this.txtSalesmanCell, 12);
            Form_Fields.Add_Field(this, "Salesman E-mail", this.txtSalesmanEmail, 13);
            Form_Fields.Add_Field(this, "Credit Limit", this.txtCreditLimit, 14);
            Form_Fields.Add_Field(this, "Payment Terms", this.cbxPaymentTerms, 15);
            Form_Fields.Add_Field(this, "Note", this.txtNote, 16);
            this.cbxPaymentTerms.DropDownStyle = ComboBoxStyle.DropDownList;
            this.btnSave.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold);
            this.btnSave.Location = new Point(230, 510);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(140, 37);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.Controls.Add(this.btnSave);
            this.ClientSize = new Size(390, 560);
            this.Name = "Create_Vendor";
            this.Text = "Create Supplier";
            this.Load += new EventHandler(this.Create_Vendor_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void Create_Vendor_Load(object sender, EventArgs e)
        {
            // The list shows each term's Value, and SelectedValue returns its Key, which
            // btnSave_Click converts to an int.
            this.cbxPaymentTerms.DataSource = this.GF.getBillingTerms();
            this.cbxPaymentTerms.DisplayMember = "Value";
            this.cbxPaymentTerms.ValueMember = "Key";
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // A name of only spaces counts as empty. This is the only field checked, so every
            // other field may be left blank.
            if (this.txtName.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the supplier's name.");
                return;
            }
            objSupplier Supplier = new objSupplier();
            // A fresh Guid is made on each click, so each successful save adds a distinct
            // supplier.
            Supplier.Supplier_Id_Number = Guid.NewGuid();
            Supplier.Company_Id_Number = objCompany.Company_Id_Number;
            Supplier.Name = this.txtName.Text.Trim();
            Supplier.Code = this.txtCode.Text;
            Supplier.Account_Number = this.txtAccountNumber.Text;
            Supplier.Address = this.txtAddress.Text;
            Supplier.BillingAddress = this.txtBillingAddress.Text;
            Supplier.Office_Phone = this.txtOfficePhone.Text;
            Supplier.Office_Fax = this.txtOfficeFax.Text;
            Supplier.Email_Address = this.txtEmail.Text;
            Supplier.Salesman_Name = this.txtSalesmanName.Text;
            Supplier.Salesman_Phone = this.txtSalesmanPhone.Text;
            Supplier.Salesman_Cell = this.txtSalesmanCell.Text;
            Supplier.Salesman_Email = this.txtSalesmanEmail.Text;
            // The credit limit is free text, turned into a decimal by GF.Cdecimal rather than
            // parsed here.
            Supplier.Credit_Limit = this.GF.Cdecimal(this.txtCreditLimit.Text);
            // The box is a DropDownList, so the value can only be the Key of a listed billing
            // term.
            Supplier.Payment_Terms = Convert.ToInt32(this.cbxPaymentTerms.SelectedValue);
            // DisableSupplier sets 0, so an active supplier is 1.
            Supplier.Status = 1;
            Supplier.Note = this.txtNote.Text;
            // Both dates take the same local moment of the save.
            Supplier.CreationDate = DateTime.Now;
            Supplier.ModifiedDate = DateTime.Now;
            Supplier.User_Id_Number = Current_User.User_Id_Number;
            // Any result other than 1 leaves the form open with the typed values, so the user can
            // try again.
            if (Supplier.InsertSupplier(Supplier) == 1)
            {
                this.Close();
            }
        }
    }
}
