/*
 * Collects a customer's fields on a form, requires a company name, and saves through objCustomer,
 * closing only when the save returns 1. The lists of states and billing terms are bound when the
 * form loads. The save step is the virtual Save_Customer, which here gives the customer a new id
 * and inserts it. Edit_Customer keeps this layout and these handlers, adds its own load step and
 * overrides the save.
 */
namespace Cyrofen.Customers
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Cyrofen.Backend;
    using Cyrofen.Backend.General;
    using Cyrofen.Backend.Objects;
    using Cyrofen.Helpers;

    /// <summary>
    /// Adds a customer to the current company. Edit_Customer shows the same fields for an existing
    /// customer and saves over it.
    /// </summary>
    public class Create_Customer : Form
    {
        /// <summary>
        /// private protected, so Edit_Customer can fill these from a loaded customer.
        /// </summary>
        private protected TextBox txtCompanyName;
        private protected TextBox txtAddress;
        private protected TextBox txtCity;
        private protected ComboBox cbxState;
        private protected TextBox txtZip;
        private protected TextBox txtOfficePhone;
        private protected TextBox txtContactPhone;
        private protected TextBox txtOfficeFax;
        private protected TextBox txtEmail;
        private protected ComboBox cbxBillingTerms;
        private Button btnSave;
        private General_Functions GF = new General_Functions();

        public Create_Customer()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.txtCompanyName = new TextBox();
            this.txtAddress = new TextBox();
            this.txtCity = new TextBox();
            this.cbxState = new ComboBox();
            this.txtZip = new TextBox();
            this.txtOfficePhone = new TextBox();
            this.txtContactPhone = new TextBox();
            this.txtOfficeFax = new TextBox();
            this.txtEmail = new TextBox();
            this.cbxBillingTerms = new ComboBox();
            this.btnSave = new Button();
            this.SuspendLayout();
            Form_Fields.Add_Field(this, "Company Name", this.txtCompanyName, 0);
            Form_Fields.Add_Field(this, "Address", this.txtAddress, 1);
            Form_Fields.Add_Field(this, "City", this.txtCity, 2);
            Form_Fields.Add_Field(this, "State", this.cbxState, 3);
            Form_Fields.Add_Field(this, "Zip", this.txtZip, 4);
            Form_Fields.Add_Field(this, "Office Phone", this.txtOfficePhone, 5);
            Form_Fields.Add_Field(this, "Contact Phone", this.txtContactPhone, 6);
            Form_Fields.Add_Field(this, "Office Fax", this.txtOfficeFax, 7);
            Form_Fields.Add_Field(this, "E-mail", this.txtEmail, 8);
            Form_Fields.Add_Field(this, "Billing Terms", this.cbxBillingTerms, 9);
            this.cbxState.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxBillingTerms.DropDownStyle = ComboBoxStyle.DropDownList;
            this.btnSave.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold);
            this.btnSave.Location = new Point(230, 290);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(140, 37);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.Controls.Add(this.btnSave);
            this.AcceptButton = this.btnSave;
            this.ClientSize = new Size(390, 340);
            this.Name = "Create_Customer";
            this.Text = "Create Customer";
            this.Load += new EventHandler(this.Create_Customer_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Billing terms show their Value text and keep their Key as the code that btnSave_Click
        /// stores.
        /// </summary>
        private void Create_Customer_Load(object sender, EventArgs e)
        {
            // The customer keeps the state's abbreviation, as its address reads "City, ST Zip".
            this.cbxState.DataSource = objCompanyDatabase.Load_States();
            this.cbxState.DisplayMember = "Name";
            this.cbxState.ValueMember = "Abbrev";
            this.cbxBillingTerms.DataSource = this.GF.getBillingTerms();
            this.cbxBillingTerms.DisplayMember = "Value";
            this.cbxBillingTerms.ValueMember = "Key";
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Only the name is required, and only the name is trimmed.
            if (this.txtCompanyName.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the company name.");
                return;
            }
            objCustomer Customer = new objCustomer();
            Customer.Company_Name = this.txtCompanyName.Text.Trim();
            Customer.Address = this.txtAddress.Text;
            Customer.City = this.txtCity.Text;
            // With nothing selected, Convert.ToString(null) gives "" here, and
            // Convert.ToInt32(null) below gives 0, which is due on receipt.
            Customer.State = Convert.ToString(this.cbxState.SelectedValue);
            Customer.Zip = this.txtZip.Text;
            Customer.Office_Phone = this.txtOfficePhone.Text;
            Customer.Contact_Phone = this.txtContactPhone.Text;
            Customer.Office_Fax = this.txtOfficeFax.Text;
            Customer.Email = this.txtEmail.Text;
            Customer.Billing_Terms = Convert.ToInt32(this.cbxBillingTerms.SelectedValue);
            // On -1 the error has already been shown, and the form stays open.
            if (this.Save_Customer(Customer) == 1)
            {
                this.Close();
            }
        }

        private protected virtual int Save_Customer(objCustomer Customer)
        {
            // Each save gets a fresh id. Edit_Customer overrides this step to keep its own id and
            // update instead.
            Customer.Customer_Id_Number = Guid.NewGuid();
            return Customer.Insert_Customer(Customer);
        }
    }
}
