/*
 * Drives the account register through the main window as a user would. Each test seeds its own
 * database with a company, an account and transactions through the program's insert methods, opens
 * Banking → Account Register from the menu, and then reads the register's grid, balance box or
 * printed report. Transaction_Type 0 shows as Deposit and 1 as Payment, and a Reconcile_Status of
 * 2 keeps a row in the grid but out of the running balance. xUnit makes a new instance for each
 * test, so each gets its own TestDatabase and main window, both disposed in Dispose.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
using System.Windows.Forms;
using Cyrofen.Backend.Objects;
using Cyrofen.Bank.Register;
using Cyrofen.Helpers;
using Xunit;

namespace Cyrofen.Tests
{
    /// <summary>The account register as the main window's Banking menu opens it.</summary>
    public class BankTests : IDisposable
    {
        readonly TestDatabase db = new TestDatabase();
        readonly Backend.Database.Database sql = new Backend.Database.Database();
        /// <summary>
        /// Set only by OpenRegister, so it stays null in a test that never opens the register,
        /// which Dispose allows for.
        /// </summary>
        Primary_Screen main;

        public void Dispose()
        {
            if (main != null) main.Dispose();
            db.Dispose();
        }

        Guid AddCompany(string name)
        {
            Guid id = Guid.NewGuid();
            // This does not make the company the current one; callers assign
            // objCompany.Company_Id_Number themselves, which lets the print test add a second
            // company first.
            objCompany.Insert_Company(id, name, "", DateTime.Today, "", "1 Main St", "555-0100", "555-0101", "", "", "");
            return id;
        }

        Guid AddAccount(Guid company, string name)
        {
            var account = new objAccount { Account_Id_Number = Guid.NewGuid(), Company_Id_Number = company, Account_Name = name, Account_Number = "", Note = "" };
            // InsertAccount returns the rows written; anything but 1 fails the test here rather
            // than later in the register.
            Assert.Equal(1, account.InsertAccount(account));
            return account.Account_Id_Number;
        }

        void AddTransaction(Guid account, int type, decimal amount, DateTime date, int status, string memo, Guid referral = default(Guid), int referralType = 0)
        {
            var at = new objAccountTransaction { Account_Transaction_Id_Number = Guid.NewGuid(), Account_Id_Number = account, Transaction_Type = type, Amount = amount, CreationDate = date, Reconcile_Status = status, Memo = memo, Ref_Number = "", Referral_Id = referral, Referral_Type = referralType };
            Assert.Equal(1, at.InsertAccountTransaction(at));
        }

        /// <summary>An invoice of a customer of the company, as a customer payment refers to it.</summary>
        Guid AddInvoice(Guid company, string customerName)
        {
            Guid customer = Guid.NewGuid();
            // tbl_Customer gets a plain INSERT of only its id, company and name; the job and the
            // invoice then go in through CreateJob and InsertInvoice, each checked to write one
            // row.
            var cmd = new SqlCeCommand();
            cmd.Parameters.Add(new SqlCeParameter("@Id", SqlDbType.UniqueIdentifier)).Value = customer;
            cmd.Parameters.Add(new SqlCeParameter("@Company", SqlDbType.UniqueIdentifier)).Value = company;
            cmd.Parameters.Add(new SqlCeParameter("@Name", SqlDbType.NVarChar)).Value = customerName;
            sql.SQL_INSERT("INSERT INTO tbl_Customer (Customer_Id_Number, Company_Id_Number, Company_Name) VALUES (@Id, @Company, @Name)", cmd);
            var job = new objJob { Job_Id_Number = Guid.NewGuid(), customerID = customer, jobName = "Deck", supervisorName = "", supervisorPhone = "", streetAddress = "", notes = "" };
            Assert.Equal(1, job.CreateJob(job));
            var inv = new objInvoice { invoiceID = Guid.NewGuid(), jobID = job.Job_Id_Number, invoiceNumber = 1001, invoiceName = "Deck", status = 1, invoiceCreateDate = DateTime.Today, poNumber = "", note = "", private_note = "", details_note = "" };
            Assert.Equal(1, inv.InsertInvoice(inv));
            return inv.invoiceID;
        }

        /// <summary>Signed in, opens Banking → Account Register and picks the company's (only) account.</summary>
        Account_Register OpenRegister()
        {
            Current_User.Username = "clerk";
            main = new Primary_Screen();
            main.Show();
            var banking = (ToolStripMenuItem)main.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Banking");
            banking.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Account Register").PerformClick();
            var register = main.MdiChildren.OfType<Account_Register>().Single();
            // Picks the first listed account, then runs the register's handler for that choice by
            // name, the way these tests drive each form event.
            FormDriver.Get<ComboBox>(register, "cbxBankAccount").SelectedIndex = 0;
            FormDriver.Raise(register, "cbxBankAccount_SelectedValueChanged");
            return register;
        }

        static string[] Column(DataGridView grid, string name)
        {
            // Convert.ToString turns a null cell into an empty string, so every column compares as
            // text; balances are checked against decimal.ToString("C") for the same reason.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[name].Value)).ToArray();
        }

        [Fact]
        public void Register_runs_the_balance_in_date_order_leaving_out_voided_rows_and_names_the_customer_who_paid()
        {
            objCompany.Company_Id_Number = AddCompany("Acme Builders");
            Guid account = AddAccount(objCompany.Company_Id_Number, "Checking");
            Guid invoice = AddInvoice(objCompany.Company_Id_Number, "Zenith Homes");
            // Rows go in out of date order, so the expected order tests the register's sorting.
            // Traced: Deck payment 3/1 +100 = 100, Cash sale 3/2 +50 = 150, Lumber 3/3 −30 = 120,
            // and Returned 3/4 has status 2, so its 20 is not taken off and the balance stays 120.
            AddTransaction(account, 1, 30m, new DateTime(2024, 3, 3), 0, "Lumber");
            AddTransaction(account, 0, 100m, new DateTime(2024, 3, 1), 0, "Deck payment", invoice, 3); // as Invoice_Payment books it
            AddTransaction(account, 1, 20m, new DateTime(2024, 3, 4), 2, "Returned");
            AddTransaction(account, 0, 50m, new DateTime(2024, 3, 2), 1, "Cash sale");

            var register = OpenRegister();

            var grid = FormDriver.Get<DataGridView>(register, "dgvAccount");
            Assert.Equal(new[] { "Deck payment", "Cash sale", "Lumber", "Returned" }, Column(grid, "Memo"));
            Assert.Equal(new[] { 100m, 150m, 120m, 120m }.Select(b => b.ToString("C")), Column(grid, "Balance"));
            Assert.Equal(new[] { "Deposit", "Deposit", "Payment", "Payment" }, Column(grid, "Transaction_Type"));
            // The first row is the deposit that refers to the invoice with referral type 3, and
            // its Company cell must show the customer linked to that invoice through its job.
            Assert.Equal("Zenith Homes", Column(grid, "Company")[0]);
            Assert.Equal(120m.ToString("C"), FormDriver.Get<TextBox>(register, "txtAccountBalance").Text);
        }

        [Fact]
        public void A_transaction_made_in_New_Bank_Trans_appears_in_the_register()
        {
            objCompany.Company_Id_Number = AddCompany("Acme Builders");
            Guid account = AddAccount(objCompany.Company_Id_Number, "Checking");
            AddTransaction(account, 0, 100m, new DateTime(2024, 3, 1), 0, "Opening");
            var register = OpenRegister();

            FormDriver.Raise(register, "btnNewTransaction_Click");
            var panel = register.Controls.OfType<New_Bank_Trans>().Single();
            // Index 1 of cbxType makes a Payment, as the row's Transaction_Type shows below.
            FormDriver.Get<ComboBox>(panel, "cbxType").SelectedIndex = 1;
            FormDriver.Get<DateTimePicker>(panel, "dtpDate").Value = new DateTime(2024, 3, 5);
            FormDriver.Get<TextBox>(panel, "txtAmount").Text = "25.50";
            FormDriver.Get<ComboBox>(panel, "cbxMethod").SelectedIndex = 2;
            Assert.Equal("Credit Card", FormDriver.Get<ComboBox>(panel, "cbxMethod").SelectedItem);   // code 2, as the register reads it
            FormDriver.Get<TextBox>(panel, "txtReference").Text = "1042";
            FormDriver.Get<TextBox>(panel, "txtMemo").Text = "Paper";
            FormDriver.Get<Button>(panel, "btnSave").PerformClick();
            FormDriver.Raise(register, "DatabaseChangeEvent"); // the register's one-second monitor

            Assert.Empty(register.Controls.OfType<New_Bank_Trans>());
            // Row 1 because the 3/5 payment sorts after the 3/1 opening deposit; its balance is
            // 100 − 25.50 = 74.50.
            var row = FormDriver.Get<DataGridView>(register, "dgvAccount").Rows[1];
            Assert.Equal(new object[] { new DateTime(2024, 3, 5).ToShortDateString(), "Payment", "Paper", "Credit Card", "1042", 25.5m.ToString("C"), 74.5m.ToString("C") },
                new[] { "Date", "Transaction_Type", "Memo", "Method", "Ref_Number", "Payment", "Balance" }.Select(c => (object)Convert.ToString(row.Cells[c].Value)));
        }

        [Fact]
        public void Print_lists_the_companys_transactions_only()
        {
            // A second company with its own account and transaction, added before the current
            // company is set, so only a report that filters by company leaves out Stranger and
            // Other Co.
            Guid other = AddCompany("Other Co");
            AddTransaction(AddAccount(other, "Savings"), 0, 70m, new DateTime(2024, 3, 1), 0, "Stranger");
            objCompany.Company_Id_Number = AddCompany("Acme Builders");
            Guid account = AddAccount(objCompany.Company_Id_Number, "Checking");
            AddTransaction(account, 1, 30m, new DateTime(2024, 3, 2), 0, "Lumber");
            AddTransaction(account, 0, 100m, new DateTime(2024, 3, 1), 0, "Opening");
            var register = OpenRegister();

            FormDriver.Raise(register, "btnPrint_Transactions_Click");

            var viewer = main.MdiChildren.OfType<ReportViewer>().Single();
            string text = FormDriver.Get<TextBox>(FormDriver.Get<Telerik.ReportViewer.WinForms.ReportViewer>(viewer, "rptViewer"), "txtReport").Text;
            Assert.Contains("Acme Builders", text);
            Assert.DoesNotContain("Stranger", text);
            Assert.DoesNotContain("Other Co", text);
            // Opening (3/1) was added after Lumber (3/2), so finding it first shows the report
            // sorts by date; Lumber's row is the last, so Payment found after it checks its type
            // label.
            Assert.True(text.IndexOf("Opening") < text.IndexOf("Lumber"), text);
            Assert.Contains("Payment", text.Substring(text.IndexOf("Lumber")));
        }
    }
}
