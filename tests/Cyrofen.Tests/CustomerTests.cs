/*
 * These tests run the customer, job and sales tax agency forms against a fresh TestDatabase in
 * each test. The small helpers wrap FormDriver's reflection lookups, so a test can set a named
 * field, pick a combo value, press a button or find the newest open form of a type. Each test
 * first calls Start to set the static company and user ids. It then opens forms, acts on them, and
 * checks the result either in the grids or by reading rows back through the backend objects. Every
 * test disposes its open forms before the using block disposes the database.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Cyrofen.Backend;
using Cyrofen.Backend.Objects;
using Cyrofen.Customers;
using Cyrofen.Helpers.CyrofenSystem;
using Cyrofen.Jobs;
using Cyrofen.SalesTax;
using Xunit;

namespace Cyrofen.Tests
{
    /// <summary>
    /// The customer list, the customer and job forms and the sales tax agencies, driven as a user
    /// drives them: forms opened as the program opens them, fields set and buttons pressed.
    /// </summary>
    public class CustomerTests
    {
        /// <summary>
        /// Sets Text on the private TextBox field named by field, so any TextChanged handler runs
        /// just as it would for typing.
        /// </summary>
        static void Type(object form, string field, string text) { FormDriver.Get<TextBox>(form, field).Text = text; }

        /// <summary>
        /// The value is the combo's bound value, not its display text: a state code such as "TX",
        /// or an enum cast to int for billing terms.
        /// </summary>
        static void Pick(object form, string field, object value) { FormDriver.Get<ComboBox>(form, field).SelectedValue = value; }

        /// <summary>
        /// Button.PerformClick only raises Click when the button can be selected, which needs its
        /// form to be shown, so every test calls Show before clicking.
        /// </summary>
        static void Click(object form, string button) { FormDriver.Get<Button>(form, button).PerformClick(); }

        /// <summary>
        /// Application.OpenForms lists forms in the order they opened, so Last gives the newest
        /// form of type T; it throws if none is open, which fails the test.
        /// </summary>
        static T Opened<T>() where T : Form { return Application.OpenForms.OfType<T>().Last(); }

        static void CloseAll()
        {
            // The list is copied first because disposing a form removes it from
            // Application.OpenForms while the loop is walking it.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
        }

        /// <summary>
        /// Inserts a customer straight through objCustomer instead of through the forms, with a
        /// fixed Reno, NV address, and returns its new id.
        /// </summary>
        static Guid Customer(string name)
        {
            objCustomer c = new objCustomer { Customer_Id_Number = Guid.NewGuid(), Company_Name = name, Address = "1 Elm St", City = "Reno", State = "NV", Zip = "89501" };
            // Insert_Customer returns the number of rows written, so exactly one is expected.
            Assert.Equal(1, c.Insert_Customer(c));
            return c.Customer_Id_Number;
        }

        /// <summary>
        /// Both ids are static state that the backend objects and forms read, so each test sets
        /// them before it opens any form.
        /// </summary>
        static void Start()
        {
            objCompany.Company_Id_Number = Guid.NewGuid();
            Current_User.User_Id_Number = Guid.NewGuid();
        }

        [Fact]
        public void CustomerCreatedFromTheEmptyListShowsInItWithItsBalance()
        {
            using (new TestDatabase())
            {
                Start();
                // The list is opened on an empty database, so it shows its prompt label instead of
                // rows.
                Manage_Customer list = new Manage_Customer();
                list.Show();
                DataGridView grid = FormDriver.Get<DataGridView>(list, "dgvCustomers");
                // The prompt is a Label added into the grid's own Controls; Single also checks
                // that exactly one was added.
                Label info = grid.Controls.OfType<Label>().Single();
                Assert.Equal("Please Create a Customer", info.Text);

                // OnClick is protected, so it is reached through reflection; raising it is what
                // opens the Create_Customer form.
                FormDriver.Invoke(info, "OnClick", EventArgs.Empty);
                Create_Customer form = Opened<Create_Customer>();
                Type(form, "txtCompanyName", "Acme Roofing");
                Type(form, "txtAddress", "12 Main St");
                Type(form, "txtCity", "Austin");
                Pick(form, "cbxState", "TX");
                Type(form, "txtZip", "78701");
                Type(form, "txtOfficePhone", "512-555-0100");
                Pick(form, "cbxBillingTerms", (int)BillingTerms.Net30);
                Click(form, "btnSave");
                // Saving closes the modeless form, and closing it disposes it, so IsDisposed shows
                // that the save finished.
                Assert.True(form.IsDisposed);

                // An unpaid invoice of 100 + 8 tax on a job of the customer.
                Guid customerId = new Guid(new objCustomer().Load_All_Customers().Rows[0]["Customer_Id_Number"].ToString());
                // The job ties the invoice below to the new customer, whose id is read back from
                // the only customer row.
                objJob job = new objJob { Job_Id_Number = Guid.NewGuid(), customerID = customerId, jobName = "Roof", creationDate = DateTime.Now, modifiedDate = DateTime.Now, jobStartDate = DateTime.Now, jobEndDate = DateTime.Now };
                Assert.Equal(1, job.CreateJob(job));
                objInvoice invoice = new objInvoice { invoiceID = Guid.NewGuid(), jobID = job.Job_Id_Number, status = (int)InvoiceStatus.Unpaid, total = 100m, tax = 8m, invoiceCreateDate = DateTime.Now, creationDate = DateTime.Now, modifiedDate = DateTime.Now };
                Assert.Equal(1, invoice.InsertInvoice(invoice));

                // The rows were written behind the list's back, so its change handler is called
                // directly to make it reload.
                list.DatabaseChangeEvent(null, EventArgs.Empty);
                // Once the list has rows, the prompt label is gone.
                Assert.Empty(grid.Controls.OfType<Label>());
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single();
                Assert.Equal("Acme Roofing", row.Cells["Company_Name"].Value);
                // The grid joins street, city, state and zip into one Address cell: "12 Main St" +
                // "Austin" + "TX" + "78701" becomes "12 Main St Austin, TX 78701".
                Assert.Equal("12 Main St Austin, TX 78701", row.Cells["Address"].Value);
                Assert.Equal("512-555-0100", row.Cells["Office_Phone"].Value);
                // Balance is the unpaid total plus tax, 100 + 8 = 108, shown as currency in the
                // current culture; so the expected text is built with ToString("C") rather than
                // written as a literal.
                Assert.Equal(108m.ToString("C"), row.Cells["Balance"].Value);
                // The billing terms picked in the combo were stored with the customer.
                Assert.Equal((int)BillingTerms.Net30, new objCustomer().GetCustomerBillingTerms(customerId));
                CloseAll();
            }
        }

        [Fact]
        public void CustomerOpenedFromTheListIsEditedAndSaved()
        {
            using (new TestDatabase())
            {
                Start();
                // The customer is inserted before the list is made, so the list loads it as its
                // first row.
                Guid id = Customer("Bolt Electric");
                Manage_Customer list = new Manage_Customer();
                list.Show();
                DataGridView grid = FormDriver.Get<DataGridView>(list, "dgvCustomers");
                // The double-click handler reads the grid's current row, so a cell of that row is
                // made current first.
                grid.CurrentCell = grid.Rows[0].Cells["Company_Name"];
                FormDriver.Raise(list, "dgvCustomers_DoubleClick");

                Edit_Customer form = Opened<Edit_Customer>();
                Assert.Equal("Bolt Electric", FormDriver.Get<TextBox>(form, "txtCompanyName").Text);
                // The edit form loads the stored state code into the combo's SelectedValue.
                Assert.Equal("NV", FormDriver.Get<ComboBox>(form, "cbxState").SelectedValue);
                Type(form, "txtCompanyName", "Bolt Electric Co");
                Type(form, "txtEmail", "office@bolt.example");
                Pick(form, "cbxBillingTerms", (int)BillingTerms.Net60);
                Click(form, "btnSave");

                objCustomer saved = new objCustomer().Load_Customer(id);
                Assert.Equal("Bolt Electric Co", saved.Company_Name);
                Assert.Equal("office@bolt.example", saved.Email);
                // Address was not touched on the form, so saving must keep its stored value.
                Assert.Equal("1 Elm St", saved.Address);
                Assert.Equal((int)BillingTerms.Net60, saved.Billing_Terms);
                // Still one customer row, so saving an opened customer updates it rather than
                // inserting a copy.
                Assert.Single(new objCustomer().Load_All_Customers().Rows.Cast<DataRow>());
                CloseAll();
            }
        }

        [Fact]
        public void JobCreatedForACustomerIsOfferedInItsJobList()
        {
            using (new TestDatabase())
            {
                Start();
                // A second customer is made only to check that the job is listed under its own
                // customer alone.
                Guid other = Customer("Other Co");
                Guid id = Customer("Cedar Homes");
                Jobs_Customer form = new Jobs_Customer();
                form.Show();
                Pick(form, "cbxCustomer", id);
                Type(form, "txtJobName", "Kitchen remodel");
                Type(form, "txtSupervisorName", "Dana");
                Click(form, "btnSave");
                Assert.True(form.IsDisposed);

                DataTable jobs = new objJob().JobsComboBox(id);
                // JobsComboBox puts a "Create a New Job" placeholder first, then that customer's
                // jobs.
                Assert.Equal(new[] { "-  Create a New Job  -", "Kitchen remodel" }, jobs.Rows.Cast<DataRow>().Select(r => r["JobName"].ToString()));
                Assert.Equal("Dana", jobs.Rows[1]["Supervisor_Name"]);
                // The other customer gets only the placeholder row.
                Assert.Equal(1, new objJob().JobsComboBox(other).Rows.Count);
                CloseAll();
            }
        }

        [Fact]
        public void AgencyCreatedAndEditedShowsInTheSalesTaxList()
        {
            using (new TestDatabase())
            {
                Start();
                // This account supplies the "Sales Tax Payable" text that the agency grid shows in
                // column 5.
                objAccount account = new objAccount { Account_Id_Number = Guid.NewGuid(), Company_Id_Number = objCompany.Company_Id_Number, Account_Name = "Sales Tax Payable", Account_Type = (int)AccountType.Expense, CreationDate = DateTime.Now, ModifiedDate = DateTime.Now };
                Assert.Equal(1, account.InsertAccount(account));

                Sales_Tax list = new Sales_Tax();
                list.Show();
                // The create button's handler is raised directly; it opens an Agency form.
                FormDriver.Raise(list, "btnCreateTaxAgency_Click");
                Agency form = Opened<Agency>();
                Type(form, "txtAgencyName", "State Comptroller");
                Pick(form, "cbxState", 44);
                Type(form, "txtOfficePhone", "800-555-0199");
                Click(form, "btnSave");
                Assert.True(form.IsDisposed);

                // A new list is opened to read the agencies as saved.
                list = new Sales_Tax();
                list.Show();
                DataGridView grid = FormDriver.Get<DataGridView>(list, "DGVAgencies");
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single();
                // Only columns 1, 2, 5 and 6 are checked: name, phone, account and status.
                Assert.Equal(new[] { "State Comptroller", "800-555-0199", "Sales Tax Payable", "Active" },
                             new[] { 1, 2, 5, 6 }.Select(i => row.Cells[i].Value.ToString()));

                // The current cell picks the row that the double-click handler opens.
                grid.CurrentCell = row.Cells[1];
                FormDriver.Raise(list, "DGVAgencies_DoubleClick");
                form = Opened<Agency>();
                Assert.Equal("State Comptroller", FormDriver.Get<TextBox>(form, "txtAgencyName").Text);
                // The edit form shows the state saved by the numeric pick above as this display
                // text in the combo.
                Assert.Equal("Texas", FormDriver.Get<ComboBox>(form, "cbxState").Text);
                Type(form, "txtAgencyName", "Texas Comptroller");
                // The status is set to Inactive, which the reopened grid below shows in column 6.
                Pick(form, "cbxStatus", (int)CompanyStatus.Inactive);
                Click(form, "btnSave");

                list = new Sales_Tax();
                list.Show();
                row = FormDriver.Get<DataGridView>(list, "DGVAgencies").Rows.Cast<DataGridViewRow>().Single();
                Assert.Equal(new[] { "Texas Comptroller", "800-555-0199", "Sales Tax Payable", "Inactive" },
                             new[] { 1, 2, 5, 6 }.Select(i => row.Cells[i].Value.ToString()));
                CloseAll();
            }
        }

        /// <summary>
        /// The other caller (Manage_Supplier_Credits) passes true for a form made as
        /// new X("Create", Guid.Empty); it opens inside the main window, and the prompt goes once
        /// the list has rows.
        /// </summary>
        [Fact]
        public void EmptyListPromptOpensACreateModeFormInTheMainWindow()
        {
            using (new TestDatabase())
            {
                Start();
                // The main screen is the MDI container that the list is placed in, as the program
                // does.
                Primary_Screen main = new Primary_Screen();
                main.Show();
                Sales_Tax list = new Sales_Tax();
                list.MdiParent = main;
                list.Show();
                DataGridView grid = FormDriver.Get<DataGridView>(list, "DGVAgencies");
                // The prompt is set up by direct call with the Agency type, so clicking it builds
                // and shows an Agency form.
                new Info_Subsystem().Launch_Empty_Datagrid_Info("Please Create an Agency", grid, list, typeof(Agency), true);
                Label info = grid.Controls.OfType<Label>().Single();

                FormDriver.Invoke(info, "OnClick", EventArgs.Empty);
                Agency form = Opened<Agency>();
                // This title shows the form opened in create mode rather than edit mode.
                Assert.Equal("Create Tax Agency", form.Text);
                // The form's parent is the main window, not the list, even though the list was
                // passed to the prompt call.
                Assert.Same(main, form.MdiParent);

                // Removing the prompt takes the label back out of the grid's Controls.
                new Info_Subsystem().Remove_Empty_Datagrid_Info(list);
                Assert.Empty(grid.Controls.OfType<Label>());
                CloseAll();
            }
        }
    }
}
