/*
 * The sign-in dialog shown before the main window; it also creates the first company on a new
 * install. Load_Companies reads the company list from the master database and picks a layout
 * depending on whether any company exists. On a new install, btnSignIn_Click first runs
 * Create_Company, which writes the company, its address and one user. It then reloads the list, so
 * the normal sign-in steps that follow use the new company and the username and password just
 * typed. Those steps set the product key from the selected row, validate the subscription,
 * authenticate, load the company and close with OK.
 */
namespace Cyrofen
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using Cyrofen.Backend.Objects;
    using Cyrofen.Backend.Subscription;
    using Cyrofen.Helpers;
    using Cyrofen.Helpers.Help.MessageSystem;

    /// <summary>
    /// Picks a company and signs its user in. With no company yet (a new install) it creates the
    /// first company and its first user, then signs in to it.
    /// </summary>
    public class Sign_In : Form
    {
        private ComboBox cbxCompany;
        private TextBox txtUsername;
        private TextBox txtPassword;
        private Button btnSignIn;
        private GroupBox grpNewCompany;
        private TextBox txtCompanyName;
        private ComboBox cbxCompanyType;
        private DateTimePicker dtpFiscalStart;
        private TextBox txtFederalTax;
        private TextBox txtStreetAddress;
        private TextBox txtCity;
        private ComboBox cbxState;
        private TextBox txtZip;
        private TextBox txtOfficePhone;
        private TextBox txtOfficeFax;
        private TextBox txtEmail;
        private TextBox txtWebsite;
        private TextBox txtProductKey;
        private TextBox txtFirstName;
        private TextBox txtLastName;
        /// <summary>
        /// Rows are read by cbxCompany.SelectedIndex, so the combo must stay bound to this table in
        /// the same row order.
        /// </summary>
        private DataTable dtCompanies;

        public Sign_In()
        {
            this.InitializeComponent();
            this.Load_Companies();
        }

        private void InitializeComponent()
        {
            this.cbxCompany = new ComboBox();
            this.txtUsername = new TextBox();
            this.txtPassword = new TextBox();
            this.btnSignIn = new Button();
            this.grpNewCompany = new GroupBox();
            this.txtCompanyName = new TextBox();
            this.cbxCompanyType = new ComboBox();
            this.dtpFiscalStart = new DateTimePicker();
            this.txtFederalTax = new TextBox();
            this.txtStreetAddress = new TextBox();
            this.txtCity = new TextBox();
            this.cbxState = new ComboBox();
            this.txtZip = new TextBox();
            this.txtOfficePhone = new TextBox();
            this.txtOfficeFax = new TextBox();
            this.txtEmail = new TextBox();
            this.txtWebsite = new TextBox();
            this.txtProductKey = new TextBox();
            this.txtFirstName = new TextBox();
            this.txtLastName = new TextBox();
            this.cbxCompany.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxCompanyType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxState.DropDownStyle = ComboBoxStyle.DropDownList;
            this.txtPassword.UseSystemPasswordChar = true;
            this.btnSignIn.Text = "Sign In";
            this.btnSignIn.Click += new EventHandler(this.btnSignIn_Click);
            this.grpNewCompany.Text = "Create your company";
            this.grpNewCompany.SetBounds(10, 125, 400, 466);
            Form_Fields.Add_Field(this, "Company", this.cbxCompany, 0);
            Form_Fields.Add_Field(this, "Username", this.txtUsername, 1);
            Form_Fields.Add_Field(this, "Password", this.txtPassword, 2);
            this.btnSignIn.SetBounds(290, 95, 120, 25);
            this.Controls.Add(this.btnSignIn);
            Form_Fields.Add_Field(this.grpNewCompany, "Company Name", this.txtCompanyName, 1);
            Form_Fields.Add_Field(this.grpNewCompany, "Company Type", this.cbxCompanyType, 2);
            Form_Fields.Add_Field(this.grpNewCompany, "Fiscal Start", this.dtpFiscalStart, 3);
            Form_Fields.Add_Field(this.grpNewCompany, "Federal Tax", this.txtFederalTax, 4);
            Form_Fields.Add_Field(this.grpNewCompany, "Street Address", this.txtStreetAddress, 5);
            Form_Fields.Add_Field(this.grpNewCompany, "City", this.txtCity, 6);
            Form_Fields.Add_Field(this.grpNewCompany, "State", this.cbxState, 7);
            Form_Fields.Add_Field(this.grpNewCompany, "Zip", this.txtZip, 8);
            Form_Fields.Add_Field(this.grpNewCompany, "Office Phone", this.txtOfficePhone, 9);
            Form_Fields.Add_Field(this.grpNewCompany, "Office Fax", this.txtOfficeFax, 10);
            Form_Fields.Add_Field(this.grpNewCompany, "Email", this.txtEmail, 11);
            Form_Fields.Add_Field(this.grpNewCompany, "Website", this.txtWebsite, 12);
            Form_Fields.Add_Field(this.grpNewCompany, "Product Key", this.txtProductKey, 13);
            Form_Fields.Add_Field(this.grpNewCompany, "First Name", this.txtFirstName, 14);
            Form_Fields.Add_Field(this.grpNewCompany, "Last Name", this.txtLastName, 15);
            this.Controls.Add(this.grpNewCompany);
            this.AcceptButton = this.btnSignIn;
            this.ClientSize = new Size(420, 601);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "Sign_In";
            this.Text = "Sign In";
        }

        /// <summary>
        /// Lists the companies. With none, the new-company fields are shown and the button creates
        /// the company.
        /// </summary>
        private void Load_Companies()
        {
            objMaster_Database oMaster = new objMaster_Database();
            this.dtCompanies = oMaster.Load_Available_Databases();
            this.cbxCompany.DataSource = this.dtCompanies;
            this.cbxCompany.DisplayMember = "Company_Name";
            this.cbxCompany.ValueMember = "Company_Id_Number";

            // With zero rows, the combo is disabled, the new-company group is shown and the button
            // reads "Create Company". With one or more rows, the group is hidden and the window
            // shrinks to the sign-in fields.
            bool NewInstall = this.dtCompanies.Rows.Count == 0;
            this.cbxCompany.Enabled = !NewInstall;
            this.grpNewCompany.Visible = NewInstall;
            this.btnSignIn.Text = NewInstall ? "Create Company" : "Sign In";
            if (NewInstall)
            {
                // Company types and states are only bound on a new install, since only the hidden
                // group uses them.
                this.cbxCompanyType.DataSource = objCompany.Select_Company_Types();
                this.cbxCompanyType.DisplayMember = "Company_Type";
                this.cbxCompanyType.ValueMember = "Company_Type_Id";
                // The company keeps the state's State_Id_Number, which the reports join to tbl_States.
                this.cbxState.DataSource = objCompanyDatabase.Load_States();
                this.cbxState.DisplayMember = "Name";
                this.cbxState.ValueMember = "State_Id_Number";
            }
            else
            {
                // A height of 125 cuts the window off exactly where the group box starts (its top
                // is at y 125).
                this.ClientSize = new Size(420, 125);
            }
        }

        private void btnSignIn_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.grpNewCompany.Visible)
                {
                    // Create_Company ends by reloading the list, which hides the group and adds
                    // the new company. The code below then signs in to it with the same username
                    // and password.
                    this.Create_Company();
                }

                // If nothing is selected, SelectedIndex is -1 and the row lookup throws; the catch
                // below reports that.
                DataRow drCompany = this.dtCompanies.Rows[this.cbxCompany.SelectedIndex];
                string Company_Id = drCompany["Company_Id_Number"].ToString();

                // The selected company's product key is set before Validate_Subscription runs.
                gblSystem.SetProductKey(drCompany["Product_Key"].ToString());
                Subscription oSubscription = new Subscription();
                oSubscription.Validate_Subscription();

                // The dialog returns OK only when authentication succeeds, and Program opens the
                // main window only on OK.
                if (objSecurity.Authenticate_User(this.txtUsername.Text, this.txtPassword.Text, Company_Id))
                {
                    objCompany.Load_Company(Company_Id);
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    MessageBox.Show("The username or password is not correct.", "Sign In", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                // The error goes both to ErrorManager and to a direct message box, and the dialog
                // stays open for another attempt.
                new ErrorManager().DisplayError(ex, "btnSignIn_Click() - Sign_In.cs", "Unable to sign in.");
                MessageBox.Show("Unable to sign in. " + ex.Message, "Sign In", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Creates the company, its first user with the username and password typed above, and
        /// their link, then lists the new company. The product key is taken first, so a key that can't
        /// be read writes nothing.
        /// </summary>
        private void Create_Company()
        {
            gblSystem.SetProductKey(this.txtProductKey.Text);
            // This one id ties together the company insert, its address update and the link to its
            // users.
            Guid Company_Id_Number = Guid.NewGuid();
            // The company type is passed as its displayed text, not as the Company_Type_Id value
            // the combo also holds.
            objCompany.Insert_Company(Company_Id_Number, this.txtCompanyName.Text, this.cbxCompanyType.Text, this.dtpFiscalStart.Value.Date,
                this.txtFederalTax.Text, this.txtStreetAddress.Text, this.txtOfficePhone.Text, this.txtOfficeFax.Text, this.txtEmail.Text,
                this.txtProductKey.Text, this.txtWebsite.Text);
            // City, state number and zip are written in a second call after the insert; a null
            // state selection becomes 0.
            objCompany.Update_Company_Address(Company_Id_Number, this.txtCity.Text, Convert.ToInt32(this.cbxState.SelectedValue), this.txtZip.Text);

            DataTable dtUsers = new DataTable();
            // Only User_Id_Number and Date_Created get specific column types; every other column
            // is typed as object.
            foreach (string Column in new string[] { "User_Id_Number", "Username", "Passwd", "Status", "Role", "First_Name", "Last_Name", "Date_Created" })
            {
                dtUsers.Columns.Add(Column, Column == "User_Id_Number" ? typeof(Guid) : Column == "Date_Created" ? typeof(DateTime) : typeof(object));
            }
            // A single user row with Status 0 and Role 0, holding the username and password text
            // exactly as typed.
            dtUsers.Rows.Add(Guid.NewGuid(), this.txtUsername.Text, this.txtPassword.Text, 0, 0, this.txtFirstName.Text, this.txtLastName.Text, DateTime.Now);
            objCompany.Insert_Users(dtUsers);
            // The same table is passed to both calls, so the link uses the same user id that was
            // inserted.
            objCompany.Attach_Database_Users(Company_Id_Number, dtUsers);

            // Reloading puts the new company into dtCompanies and switches the form to the sign-in
            // layout.
            this.Load_Companies();
        }
    }
}
