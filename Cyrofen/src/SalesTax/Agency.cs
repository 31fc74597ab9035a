/*
 * Edits one sales tax agency record. The constructor stores the mode and agency id and titles the
 * window, and InitializeComponent lays out the labelled fields in rows through
 * Form_Fields.Add_Field. On load, the four drop-downs are bound first; only then, in "Edit" mode,
 * is the stored agency copied into the controls, because SelectedValue can only match items that
 * are already bound. Saving validates the name, builds an objSalesTaxAgency from the controls and
 * calls UpdateAgency or InsertAgency depending on the mode. The window closes only when the call
 * returns 1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cyrofen.Backend;
using Cyrofen.Backend.General;
using Cyrofen.Backend.Objects;
using Cyrofen.Helpers;

namespace Cyrofen.SalesTax
{
    /// <summary>
    /// A sales tax agency: Mode "Create" adds one under the given new id, "Edit" loads that agency
    /// and saves over it.
    /// </summary>
    public class Agency : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TextBox txtAgencyName;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.ComboBox cbxState;
        private System.Windows.Forms.TextBox txtZip;
        private System.Windows.Forms.TextBox txtOfficePhone;
        private System.Windows.Forms.TextBox txtOfficeFax;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.ComboBox cbxPaymentTerm;
        private System.Windows.Forms.ComboBox cbxAccount;
        private System.Windows.Forms.ComboBox cbxStatus;
        private System.Windows.Forms.Button btnSave;

        /// <summary>
        /// Compared exactly with "Edit"; any other value, including "Create", takes the insert path
        /// on save.
        /// </summary>
        string Mode;
        /// <summary>
        /// Serves both as the key for loading in Edit mode and as the id written on save, so in
        /// Create mode the caller supplies the new id.
        /// </summary>
        Guid AgencyId;
        General_Functions GF = new General_Functions();

        public Agency(string Mode, Guid AgencyId)
        {
            InitializeComponent();
            this.Mode = Mode;
            this.AgencyId = AgencyId;
            // For example, Mode "Edit" gives the title "Edit Tax Agency".
            this.Text = Mode + " Tax Agency";
        }

        private void InitializeComponent()
        {
            this.txtAgencyName = new System.Windows.Forms.TextBox();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.cbxState = new System.Windows.Forms.ComboBox();
            this.txtZip = new System.Windows.Forms.TextBox();
            this.txtOfficePhone = new System.Windows.Forms.TextBox();
            this.txtOfficeFax = new System.Windows.Forms.TextBox();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.cbxPaymentTerm = new System.Windows.Forms.ComboBox();
            this.cbxAccount = new System.Windows.Forms.ComboBox();
            this.cbxStatus = new System.Windows.Forms.ComboBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            Form_Fields.Add_Field(this, "Agency Name", this.txtAgencyName, 0);
            Form_Fields.Add_Field(this, "Address", this.txtAddress, 1);
            Form_Fields.Add_Field(this, "City", this.txtCity, 2);
            Form_Fields.Add_Field(this, "State", this.cbxState, 3);
            Form_Fields.Add_Field(this, "Zip", this.txtZip, 4);
            Form_Fields.Add_Field(this, "Office Phone", this.txtOfficePhone, 5);
            Form_Fields.Add_Field(this, "Office Fax", this.txtOfficeFax, 6);
            Form_Fields.Add_Field(this, "Email", this.txtEmail, 7);
            Form_Fields.Add_Field(this, "Payment Term", this.cbxPaymentTerm, 8);
            Form_Fields.Add_Field(this, "Account", this.cbxAccount, 9);
            Form_Fields.Add_Field(this, "Status", this.cbxStatus, 10);
            this.cbxState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxPaymentTerm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.btnSave.Location = new System.Drawing.Point(230, 315);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(140, 37);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.Controls.Add(this.btnSave);
            this.ClientSize = new System.Drawing.Size(390, 365);
            this.Name = "Agency";
            this.Load += new System.EventHandler(this.Agency_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void Agency_Load(object sender, EventArgs e)
        {
            // tbl_Sales_Tax_Agency keeps the state's number.
            cbxState.DataSource = objCompanyDatabase.Load_States();
            cbxState.DisplayMember = "Name";
            cbxState.ValueMember = "State_Id_Number";
            // The billing terms are bound through Key and Value, so each item exposes the term
            // number as Key and its label as Value.
            cbxPaymentTerm.DataSource = GF.getBillingTerms();
            cbxPaymentTerm.DisplayMember = "Value";
            cbxPaymentTerm.ValueMember = "Key";
            cbxAccount.DataSource = new objAccount().GetTaxAccounts();
            cbxAccount.DisplayMember = "Account_Name";
            cbxAccount.ValueMember = "Account_Id_Number";
            List<KeyValuePair<int, string>> statuses = new List<KeyValuePair<int, string>>();
            // Each CompanyStatus value is listed as its number, paired with the name
            // GF.getCompanyStatusName returns for it.
            foreach (int status in Enum.GetValues(typeof(CompanyStatus)))
                statuses.Add(new KeyValuePair<int, string>(status, GF.getCompanyStatusName(status)));
            cbxStatus.DataSource = statuses;
            cbxStatus.DisplayMember = "Value";
            cbxStatus.ValueMember = "Key";

            // This runs after every list is bound, so each SelectedValue below can find its
            // matching item.
            if (Mode == "Edit")
            {
                objSalesTaxAgency SalesTaxAgency = new objSalesTaxAgency().Load_Agency(AgencyId);
                txtAgencyName.Text = SalesTaxAgency.Agency_Name;
                txtAddress.Text = SalesTaxAgency.Address;
                txtCity.Text = SalesTaxAgency.City;
                cbxState.SelectedValue = SalesTaxAgency.State;
                txtZip.Text = SalesTaxAgency.Zip;
                txtOfficePhone.Text = SalesTaxAgency.Office_Phone;
                txtOfficeFax.Text = SalesTaxAgency.Office_Fax;
                txtEmail.Text = SalesTaxAgency.Email;
                cbxPaymentTerm.SelectedValue = SalesTaxAgency.Payment_Term;
                cbxAccount.SelectedValue = SalesTaxAgency.Account_Id_Number;
                cbxStatus.SelectedValue = SalesTaxAgency.Status;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The agency name is the only required field; Trim makes a name of only spaces count
            // as empty.
            if (txtAgencyName.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the agency name.");
                return;
            }
            objSalesTaxAgency SalesTaxAgency = new objSalesTaxAgency();
            SalesTaxAgency.Sales_Tax_Agency_Id_Number = AgencyId;
            SalesTaxAgency.Agency_Name = txtAgencyName.Text.Trim();
            SalesTaxAgency.Address = txtAddress.Text;
            SalesTaxAgency.City = txtCity.Text;
            // Convert.ToInt32 turns a null SelectedValue into 0, so a save with no state selected
            // stores 0; the same holds for payment term and status.
            SalesTaxAgency.State = Convert.ToInt32(cbxState.SelectedValue);
            SalesTaxAgency.Zip = txtZip.Text;
            SalesTaxAgency.Office_Phone = txtOfficePhone.Text;
            SalesTaxAgency.Office_Fax = txtOfficeFax.Text;
            SalesTaxAgency.Email = txtEmail.Text;
            SalesTaxAgency.Payment_Term = Convert.ToInt32(cbxPaymentTerm.SelectedValue);
            // The account id is read back as text and parsed; with no account selected it is
            // stored as Guid.Empty.
            SalesTaxAgency.Account_Id_Number = cbxAccount.SelectedValue == null ? Guid.Empty : new Guid(cbxAccount.SelectedValue.ToString());
            SalesTaxAgency.Status = Convert.ToInt32(cbxStatus.SelectedValue);
            // Both dates are set to now on every save, including edits.
            SalesTaxAgency.CreationDate = DateTime.Now;
            SalesTaxAgency.ModifiedDate = DateTime.Now;
            SalesTaxAgency.User_Id_Number = Current_User.User_Id_Number;

            // InsertAgency fails with -1, UpdateAgency with 0.
            int result = Mode == "Edit" ? SalesTaxAgency.UpdateAgency(SalesTaxAgency, AgencyId) : SalesTaxAgency.InsertAgency(SalesTaxAgency);
            // Only 1 counts as success; on any other result the window stays open with the entered
            // values so the user can try again.
            if (result == 1)
            {
                Close();
            }
            else
            {
                MessageBox.Show("There was an error saving the Agency.");
            }
        }
    }
}
