/*
 * Drives the credit form against a fresh test database. Start seeds a company, user, customer and
 * job. Create_Form fills a new credit through the same handlers its controls fire, and Save
 * commits it and hands back the refund panel the form then shows. Each test either accepts that
 * panel, keeping the amount as available credit, or switches it to a refund from a bank account,
 * and then reads rows and totals back through the backend objects. The last test reopens kept
 * credits in View mode to check the amount left, printing and voiding.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Cyrofen.Backend;
using Cyrofen.Backend.Objects;
using Cyrofen.Customers.Credits;
using Cyrofen.Helpers;
using Xunit;

namespace Cyrofen.Tests
{
    /// <summary>
    /// Customer credits through the credit screen as the main window's Credits menu opens it:
    /// created and kept or refunded, lines copied from an invoice, viewed and voided.
    /// </summary>
    public class CreditTests
    {
        /// <summary>
        /// Shared by Start's rows and Create_Form's picks, so both refer to the same customer and
        /// job; xUnit builds a new instance for each test, so every test gets fresh ids.
        /// </summary>
        Guid CustomerId = Guid.NewGuid();
        Guid JobId = Guid.NewGuid();

        /// <summary>
        /// Runs inside a TestDatabase block before any form opens, since the customer and job picks
        /// need these rows; each insert is asserted to touch exactly one row, so a failed seed
        /// stops the test here rather than at a later empty list.
        /// </summary>
        void Start()
        {
            // The static company id is set before the insert, which receives it as the new
            // company's key; the refund test's bank account is tied to the same id.
            objCompany.Company_Id_Number = Guid.NewGuid();
            objCompany.Insert_Company(objCompany.Company_Id_Number, "Oak Lumber", "", DateTime.Now, "", "", "", "", "", "", "");
            Current_User.User_Id_Number = Guid.NewGuid();
            objCustomer c = new objCustomer { Customer_Id_Number = CustomerId, Company_Name = "Elm Builders", Address = "7 Birch Ln" };
            Assert.Equal(1, c.Insert_Customer(c));
            objJob job = new objJob { Job_Id_Number = JobId, customerID = CustomerId, jobName = "Porch", creationDate = DateTime.Now, modifiedDate = DateTime.Now, jobStartDate = DateTime.Now, jobEndDate = DateTime.Now };
            Assert.Equal(1, job.CreateJob(job));
        }

        /// <summary>
        /// Create Credit with the customer and job picked and a line of 2 x Price typed; with a
        /// tax group, the group is picked first and the line is taxed.
        /// </summary>
        Credit Create_Form(string price, Guid? taxGroup = null)
        {
            // "Create" with Guid.Empty opens a blank credit; the View test passes "View" with
            // Guid.Empty and picks the credit afterwards.
            Credit form = new Credit("Create", Guid.Empty);
            form.Show();
            // Setting SelectedValue in code does not raise SelectionChangeCommitted, so each pick
            // is followed by raising its handler by name, the customer committed before the job as
            // a user would.
            FormDriver.Get<ComboBox>(form, "cbxCustomer").SelectedValue = CustomerId;
            FormDriver.Raise(form, "cbxCustomer_SelectionChangeCommitted");
            FormDriver.Get<ComboBox>(form, "cbxJob").SelectedValue = JobId;
            FormDriver.Raise(form, "cbxJob_SelectionChangeCommitted");
            FormDriver.Get<TextBox>(form, "txtInvoiceName").Text = "Returned boards";
            // The group is picked before the line is typed, so the line's tax is set by its own
            // edit events below: 2 × 60 = 120 at 8% gives 9.6.
            if (taxGroup != null)
                Books.Pick(form, "cbxSalesTax", taxGroup.Value, "cbxSalesTax_SelectionChangeCommitted_1");
            // A null price adds no line, which leaves the item grid empty for the test that fills
            // it from an invoice.
            if (price != null)
            {
                DataGridView grid = FormDriver.Get<DataGridView>(form, "dgvItems");
                grid.Rows.Add();
                grid.Rows[0].Cells["Description"].Value = "Cedar board";
                grid.Rows[0].Cells["Quantity"].Value = "2";
                grid.Rows[0].Cells["Price"].Value = price;
                // Only a credit with a tax group marks its line taxed.
                grid.Rows[0].Cells["Taxed"].Value = taxGroup != null;
                // The current cell and the event arguments (column 4, row 0) both point at the
                // line just typed; the begin-edit then end-edit pair lets the form work out the
                // extended price and total, e.g. 2 × 60 = 120.
                grid.CurrentCell = grid.Rows[0].Cells["Price"];
                FormDriver.Raise(form, "dgvItems_CellBeginEdit", new DataGridViewCellCancelEventArgs(4, 0));
                FormDriver.Raise(form, "dgvIteml_CellEndEdit", new DataGridViewCellEventArgs(4, 0));
            }
            return form;
        }

        /// <summary>Saves the credit and returns the refund panel it opens.</summary>
        static Credit_Customer Save(Credit form)
        {
            // The save reports through a message box, which AnsweringDialogs closes and captures;
            // Single then fails the test unless the form holds exactly one Credit_Customer panel.
            Assert.Contains("Save was successful!", FormDriver.AnsweringDialogs(() => FormDriver.Raise(form, "btnCreateCredit_Click")));
            return form.Controls.OfType<Credit_Customer>().Single();
        }

        /// <summary>A credit of 2 x Price created and kept; returns its invoice id.</summary>
        Guid Kept_Credit(string price)
        {
            // Accepting the panel without touching its options keeps the credit, as the first test
            // shows by the available credit rising; the id is then read from the form's
            // inInvoice_Id field.
            Credit form = Create_Form(price);
            Credit_Customer refund = Save(form);
            FormDriver.AnsweringDialogs(() => FormDriver.Raise(refund, "btnAccept_Click"));
            form.Dispose();
            return FormDriver.Get<Guid>(form, "inInvoice_Id");
        }

        [Fact]
        public void A_Credit_Created_And_Kept_Is_The_Customers_Available_Credit()
        {
            using (new TestDatabase())
            {
                Start();
                Credit form = Create_Form("60");
                // 2 × 60 = 120, shown in the current culture's currency format.
                Assert.Equal(120m.ToString("C"), FormDriver.Get<TextBox>(form, "txtTotal").Text);
                Credit_Customer refund = Save(form);
                form.DatabaseChangeEvent(null, EventArgs.Empty);  // the timer's refresh after the save's write
                Assert.Equal(CustomerId, FormDriver.Get<ComboBox>(form, "cbxCustomer").SelectedValue);
                // Saving alone adds no available credit; the amount counts only once the refund
                // panel is accepted, when it rises to 120.
                Assert.Equal(0m, new objCustomerCredit().GetAvailableCustomerCredits(CustomerId));

                FormDriver.AnsweringDialogs(() => FormDriver.Raise(refund, "btnAccept_Click"));
                Assert.Equal(120m, new objCustomerCredit().GetAvailableCustomerCredits(CustomerId));
                // The customer has no other invoice, so the first row is the credit, stored with
                // the Credit status and the typed description as its item name.
                DataRow invoice = new objInvoice().getAllInvoicesByCustomer(CustomerId).Rows[0];
                Assert.Equal((int)InvoiceStatus.Credit, Convert.ToInt32(invoice["Status"]));
                Assert.Equal("Cedar board", new objInvoice().getInvoiceItems((Guid)invoice["Invoice_Id_Number"]).Rows[0]["Item_Name"]);
                form.Dispose();
            }
        }

        /// <summary>
        /// A taxed line is taxed on the extended price that its edit gives, and a line with no price
        /// is passed over when the group is picked again; once saved, choosing the job again leaves
        /// Save off, so the credit is not inserted twice.
        /// </summary>
        [Fact]
        public void A_Taxed_Line_Is_Taxed_On_Its_New_Extended_Price_And_A_Saved_Credit_Is_Not_Saved_Again()
        {
            using (new TestDatabase())
            {
                Start();
                // A group with one 8% code.
                Guid group = Books.TaxGroup();
                Credit form = Create_Form("60", group);
                DataGridView grid = FormDriver.Get<DataGridView>(form, "dgvItems");
                Assert.Equal(9.6m, Convert.ToDecimal(grid.Rows[0].Cells["TaxAmount"].Value));
                // Rows.Add returns the new row's index, so the description lands on a second line
                // that has no quantity or price.
                grid.Rows[grid.Rows.Add()].Cells["Description"].Value = "Nails";   // a line with no price yet when the group is picked again
                // Picking the group again goes over the lines; Assert.Empty checks that no message
                // box appears for the priceless line.
                Assert.Empty(FormDriver.AnsweringDialogs(() => Books.Pick(form, "cbxSalesTax", group, "cbxSalesTax_SelectionChangeCommitted_1")));
                Save(form);
                FormDriver.Raise(form, "cbxJob_SelectionChangeCommitted");
                Assert.False(FormDriver.Get<Button>(form, "btnCreateCredit").Enabled);
                form.Dispose();
            }
        }

        [Fact]
        public void A_Refunded_Credit_Is_Paid_From_The_Bank_Account()
        {
            using (new TestDatabase())
            {
                Start();
                // A bank-type account of the seeded company, so the refund panel can offer it.
                objAccount bank = new objAccount { Account_Id_Number = Guid.NewGuid(), Company_Id_Number = objCompany.Company_Id_Number, Account_Name = "Checking", Account_Type = (int)AccountType.BankAccount };
                Assert.Equal(1, bank.InsertAccount(bank));
                Credit form = Create_Form("45");
                FormDriver.Get<TextBox>(form, "txtInvoiceNumber").Text = "40000";   // above 32767
                Credit_Customer refund = Save(form);
                // Choosing refund and an account before accepting pays the credit out instead of
                // keeping it as available credit.
                FormDriver.Get<RadioButton>(refund, "rbRefund").Checked = true;
                FormDriver.Get<ComboBox>(refund, "cbxBankAccount").SelectedValue = bank.Account_Id_Number;
                FormDriver.AnsweringDialogs(() => FormDriver.Raise(refund, "btnAccept_Click"));

                // Single asserts the refund wrote exactly one transaction on the account: the full
                // 2 × 45 = 90, with a memo naming the typed invoice number.
                DataRow entry = new objAccountTransaction().getAccountTransactions(bank.Account_Id_Number).Rows.Cast<DataRow>().Single();
                Assert.Equal(90m, Convert.ToDecimal(entry["Amount"]));
                Assert.Equal(1, Convert.ToInt32(entry["Transaction_Type"]));
                Assert.Equal("Refund of credit 40000", entry["Memo"]);
                // A refunded credit leaves nothing available for the customer.
                Assert.Equal(0m, new objCustomerCredit().GetAvailableCustomerCredits(CustomerId));
                form.Dispose();
            }
        }

        [Fact]
        public void Lines_Ticked_On_A_Customer_Invoice_Arrive_In_The_Credit()
        {
            using (new TestDatabase())
            {
                Start();
                // A paid invoice whose two lines are each 3 × 25 = 75 at cost 10, to copy from.
                objInvoice sold = new objInvoice { invoiceID = Guid.NewGuid(), jobID = JobId, invoiceNumber = 1001, status = (int)InvoiceStatus.Paid, total = 75m, invoiceCreateDate = DateTime.Now, creationDate = DateTime.Now, modifiedDate = DateTime.Now };
                Assert.Equal(1, sold.InsertInvoice(sold));
                foreach (string name in new[] { "Gutter", "Downspout" })
                {
                    objInvoiceItems line = new objInvoiceItems { invoiceItemID = Guid.NewGuid(), invoiceID = sold.invoiceID, item = name, reference = name.ToUpper(), quantity = 3, price = 25m, cost = 10m, gpPercentage = 60m, creationDate = DateTime.Now, modifiedDate = DateTime.Now };
                    Assert.Equal(1, line.InsertInvoiceItem(line));
                }
                // No typed line, so the copied line becomes row 0 of the item grid.
                Credit form = Create_Form(null);
                // Setting the lookup's EditValue fills dgvSelectInvoiceItems with the invoice's
                // two lines; cell 0 is the tick box and row 1 is Downspout.
                FormDriver.Get<DevExpress.XtraEditors.LookUpEdit>(form, "lueCustomerInvoice").EditValue = sold.invoiceID;
                DataGridView pick = FormDriver.Get<DataGridView>(form, "dgvSelectInvoiceItems");
                Assert.Equal(2, pick.Rows.Count);
                pick.Rows[1].Cells[0].Value = true;
                // Only the ticked line is copied: its reference goes to Item, its name to
                // Description, 3 × 25 = 75 to ExtPrice, and Taxed holds the string "False".
                FormDriver.Raise(form, "btnSelectInvoices_Click");

                DataGridViewRow row = FormDriver.Get<DataGridView>(form, "dgvItems").Rows[0];
                Assert.Equal("DOWNSPOUT", row.Cells["Item"].Value);
                Assert.Equal("Downspout", row.Cells["Description"].Value);
                Assert.Equal(75m.ToString("C"), row.Cells["ExtPrice"].Value);
                Assert.Equal("False", row.Cells["Taxed"].Value);
                Assert.Equal(75m.ToString("C"), FormDriver.Get<TextBox>(form, "txtTotal").Text);
                Save(form);
                // Joins the credit to its line by the saved id; the 150 matches (75 − 30) / 30 for
                // total 75 and cost 3 × 10 = 30, while the line keeps the 60 copied from the
                // source.
                DataRow credit = Books.Rows("SELECT I.Average_GP, L.GP_Percentage FROM tbl_Invoice AS I INNER JOIN tbl_Invoice_Items AS L ON I.Invoice_Id_Number = L.Invoice_Id_Number WHERE I.Invoice_Id_Number=@p0", FormDriver.Get<Guid>(form, "inInvoice_Id")).Rows[0];
                Assert.Equal("150 60", InvoiceTests.Num(credit[0]) + " " + InvoiceTests.Num(credit[1]));
                form.Dispose();
            }
        }

        [Fact]
        public void An_Unused_Credit_Is_Voided_And_A_Used_One_Is_Not()
        {
            using (new TestDatabase())
            {
                Start();
                // A kept credit of 2 × 50 = 100; the 20 spent next is drawn from it, as the last
                // assertion checks.
                Guid used = Kept_Credit("50");
                objCustomerCreditUse uses = new objCustomerCreditUse();
                uses.SpendCredit(CustomerId, Guid.NewGuid(), 20m);
                // A second kept credit of 2 × 15 = 30, so the available credit is 100 + 30 − 20 =
                // 110.
                Guid unused = Kept_Credit("15");
                Assert.Equal(110m, new objCustomerCredit().GetAvailableCustomerCredits(CustomerId));

                // View mode with no id opens with the credit list and shows btnVoidInvoice.
                Credit view = new Credit("View", Guid.Empty);
                view.Show();
                Assert.True(FormDriver.Get<Button>(view, "btnVoidInvoice").Visible);
                DevExpress.XtraEditors.LookUpEdit credits = FormDriver.Get<DevExpress.XtraEditors.LookUpEdit>(view, "lueInvoice");
                credits.EditValue = used;
                // Picking the used credit shows 100 − 20 = 80 left and fills in the customer's
                // address.
                Assert.Equal("Amount left: " + 80m.ToString("C"), FormDriver.Get<Label>(view, "lblCreditUsed2").Text);
                Assert.Equal("7 Birch Ln", FormDriver.Get<TextBox>(view, "txtAddress").Text);
                // The print handler adds a Print_Credit_Invoice whose report parameter is the
                // picked credit's id as text.
                FormDriver.Raise(view, "btnDeliverEstimate_Click");
                Assert.Equal(used.ToString(), FormDriver.Get<string>(view.Controls.OfType<Print_Credit_Invoice>().Single(), "Report_Param"));
                // "Yes" answers the void's confirmation, and the credit that has a use is still
                // refused.
                Assert.Contains("This credit has been used. You cannot void this credit.", FormDriver.AnsweringDialogs(() => FormDriver.Raise(view, "btnVoidInvoice_Click"), "Yes"));

                credits.EditValue = unused;
                Assert.Contains("Credit voided successfully!", FormDriver.AnsweringDialogs(() => FormDriver.Raise(view, "btnVoidInvoice_Click"), "Yes"));
                // Voiding the unused credit removes its 30: 110 − 30 = 80.
                Assert.Equal(80m, new objCustomerCredit().GetAvailableCustomerCredits(CustomerId));
                // The voided credit's own amount is spent, not the other credit's.
                Assert.Equal(20m, uses.GetCreditUsesSUMByInvoiceID(used));
                view.Dispose();
            }
        }
    }
}
