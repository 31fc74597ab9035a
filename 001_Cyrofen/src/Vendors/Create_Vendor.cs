namespace Cyrofen.Vendors
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Cyrofen.Backend;
    using Cyrofen.Backend.General;
    using Cyrofen.Backend.Objects;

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
        private General_Functions GF = new General_Functions();
        private int Next_Y = 12;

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
            this.Add_Field("Name", this.txtName);
            this.Add_Field("Code", this.txtCode);
            this.Add_Field("Account Number", this.txtAccountNumber);
            this.Add_Field("Address", this.txtAddress);
            this.Add_Field("Billing Address", this.txtBillingAddress);
            this.Add_Field("Office Phone", this.txtOfficePhone);
            this.Add_Field("Office Fax", this.txtOfficeFax);
            this.Add_Field("E-mail", this.txtEmail);
            this.Add_Field("Salesman", this.txtSalesmanName);
            this.Add_Field("Salesman Phone", this.txtSalesmanPhone);
            this.Add_Field("Salesman Cell", this.txtSalesmanCell);
            this.Add_Field("Salesman E-mail", this.txtSalesmanEmail);
            this.Add_Field("Credit Limit", this.txtCreditLimit);
            this.Add_Field("Payment Terms", this.cbxPaymentTerms);
            this.Add_Field("Note", this.txtNote);
            this.cbxPaymentTerms.DropDownStyle = ComboBoxStyle.DropDownList;
            this.btnSave.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold);
            this.btnSave.Location = new Point(230, this.Next_Y + 8);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(140, 37);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.Controls.Add(this.btnSave);
            this.ClientSize = new Size(390, this.Next_Y + 58);
            this.Name = "Create_Vendor";
            this.Text = "Create Supplier";
            this.Load += new EventHandler(this.Create_Vendor_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void Add_Field(string Caption, Control Field)
        {
            Label lblCaption = new Label();
            lblCaption.AutoSize = true;
            lblCaption.Location = new Point(12, this.Next_Y + 3);
            lblCaption.Text = Caption;
            Field.Location = new Point(120, this.Next_Y);
            Field.Width = 250;
            Field.TabIndex = this.Controls.Count;
            this.Controls.Add(lblCaption);
            this.Controls.Add(Field);
            this.Next_Y += Field.Height + 7;
        }

        private void Create_Vendor_Load(object sender, EventArgs e)
        {
            this.cbxPaymentTerms.DataSource = this.GF.getBillingTerms();
            this.cbxPaymentTerms.DisplayMember = "Value";
            this.cbxPaymentTerms.ValueMember = "Key";
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (this.txtName.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the supplier's name.");
                return;
            }
            objSupplier Supplier = new objSupplier();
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
            Supplier.Credit_Limit = this.GF.Cdecimal(this.txtCreditLimit.Text);
            Supplier.Payment_Terms = Convert.ToInt32(this.cbxPaymentTerms.SelectedValue);
            // DisableSupplier sets 0, so an active supplier is 1.
            Supplier.Status = 1;
            Supplier.Note = this.txtNote.Text;
            Supplier.CreationDate = DateTime.Now;
            Supplier.ModifiedDate = DateTime.Now;
            Supplier.User_Id_Number = Current_User.User_Id_Number;
            if (Supplier.InsertSupplier(Supplier) == 1)
            {
                this.Close();
            }
        }
    }
}
