/*
 * Reuses the customer form to edit one customer. Its Load handler fills the fields from
 * Load_Customer, and its Save_Customer override updates the row under the same id.
 */
namespace Cyrofen.Customers
{
    using System;
    using Cyrofen.Backend.Objects;

    /// <summary>
    /// The customer form filled with one customer; saving writes over that customer.
    /// </summary>
    public class Edit_Customer : Create_Customer
    {
        private Guid Customer_Id_Number;

        /// <summary>
        /// The base constructor runs first and builds the controls, so the name and title set here
        /// replace the ones it gave.
        /// </summary>
        public Edit_Customer(Guid Customer_Id_Number)
        {
            this.Customer_Id_Number = Customer_Id_Number;
            this.Name = "Edit_Customer";
            this.Text = "Edit Customer";
            this.Load += new EventHandler(this.Edit_Customer_Load);
        }

        // Runs after Create_Customer_Load has filled the lists.
        private void Edit_Customer_Load(object sender, EventArgs e)
        {
            objCustomer Customer = new objCustomer().Load_Customer(this.Customer_Id_Number);
            this.txtCompanyName.Text = Customer.Company_Name;
            this.txtAddress.Text = Customer.Address;
            this.txtCity.Text = Customer.City;
            // Selecting by value needs the lists already bound, and it matches the stored state
            // abbreviation and term code.
            this.cbxState.SelectedValue = Customer.State;
            this.txtZip.Text = Customer.Zip;
            this.txtOfficePhone.Text = Customer.Office_Phone;
            this.txtContactPhone.Text = Customer.Contact_Phone;
            this.txtOfficeFax.Text = Customer.Office_Fax;
            this.txtEmail.Text = Customer.Email;
            this.cbxBillingTerms.SelectedValue = Customer.Billing_Terms;
        }

        private protected override int Save_Customer(objCustomer Customer)
        {
            // Uses the id captured in the constructor, not a new one, so the UPDATE's WHERE finds
            // the loaded row.
            Customer.Customer_Id_Number = this.Customer_Id_Number;
            return Customer.Update_Customer(Customer);
        }
    }
}
