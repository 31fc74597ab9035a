/*
 * These tests exercise the Database class against a TestDatabase made for each test. xUnit builds
 * a new instance for every test and calls Dispose afterwards, so each test starts on an empty
 * database with a fresh company id. AccountCommand builds a command that carries only typed
 * parameters; its SQL text is passed separately to the SQL_ methods. Accounts reads the three
 * columns back for checking.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
using System.Windows.Forms;
using Cyrofen.Backend.Objects;
using Xunit;

namespace Cyrofen.Tests
{
    /// <summary>
    /// The local database as the program uses it: its Database class on the shipped schema, and the
    /// SQL Server Compact forms its SQL is written in.
    /// </summary>
    public class DatabaseTests : IDisposable
    {
        /// <summary>
        /// Fields are initialised in the order they are declared, so the test database exists
        /// before the Database object is made.
        /// </summary>
        readonly TestDatabase test = new TestDatabase();
        readonly Backend.Database.Database database = new Backend.Database.Database();

        public DatabaseTests()
        {
            objCompany.Company_Id_Number = Guid.NewGuid();
        }

        public void Dispose()
        {
            // Forms are closed before the database goes away; the past-due test leaves a
            // SubscriptionPastDue form open. The list is copied because closing a form changes
            // Application.OpenForms.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Close();
            test.Dispose();
        }

        /// <summary>
        /// All three parameters are always added, even for the delete, which uses only the id.
        /// SqlDbType.Money and UniqueIdentifier fix the column types, so values come back as
        /// decimal and Guid.
        /// </summary>
        SqlCeCommand AccountCommand(Guid id, decimal balance, DateTime created)
        {
            SqlCeCommand command = new SqlCeCommand();
            command.Parameters.Add(new SqlCeParameter("@Account_Id_Number", SqlDbType.UniqueIdentifier)).Value = id;
            command.Parameters.Add(new SqlCeParameter("@Balance", SqlDbType.Money)).Value = balance;
            command.Parameters.Add(new SqlCeParameter("@CreationDate", SqlDbType.DateTime)).Value = created;
            return command;
        }

        DataTable Accounts()
        {
            // An empty command is passed because the select has no parameters.
            return database.SQL_SELECT("SELECT Account_Id_Number, Balance, CreationDate FROM tbl_Account", new SqlCeCommand());
        }

        [Fact]
        public void A_row_written_is_read_back_with_its_types()
        {
            Guid id = Guid.NewGuid();
            DateTime created = DateTime.Now;

            database.SQL_INSERT("INSERT INTO tbl_Account (Account_Id_Number, Balance, CreationDate) VALUES (@Account_Id_Number, @Balance, @CreationDate)", AccountCommand(id, 1234.56m, created));

            DataRow row = Accounts().Rows.Cast<DataRow>().Single();
            // A read-back row must give the same Guid, decimal and DateTime values, not strings.
            Assert.Equal(id, row["Account_Id_Number"]);
            Assert.Equal(1234.56m, row["Balance"]);
            Assert.Equal(created, row["CreationDate"]);
        }

        [Fact]
        public void Updates_and_deletes_are_refused_while_the_subscription_is_past_due()
        {
            Guid id = Guid.NewGuid();
            database.SQL_INSERT("INSERT INTO tbl_Account (Account_Id_Number, Balance, CreationDate) VALUES (@Account_Id_Number, @Balance, @CreationDate)", AccountCommand(id, 10m, DateTime.Now));

            // SubscriptionStatus is static, and SQL_UPDATE and SQL_DELETE read it before they
            // write anything.
            gblSystem.SubscriptionStatus = "PastDue";
            database.SQL_UPDATE("UPDATE tbl_Account SET Balance=@Balance WHERE Account_Id_Number=@Account_Id_Number", AccountCommand(id, 30m, DateTime.Now));
            database.SQL_DELETE("DELETE FROM tbl_Account WHERE Account_Id_Number=@Account_Id_Number", AccountCommand(id, 0m, DateTime.Now));

            // The balance is still 10 and the row is still there, so both the update to 30 and the
            // delete were refused.
            Assert.Equal(10m, Accounts().Rows.Cast<DataRow>().Single()["Balance"]);
            // The refusal opens a SubscriptionPastDue form instead of writing.
            Assert.Contains(Application.OpenForms.Cast<Form>(), form => form is SubscriptionPastDue);
        }

        [Fact]
        public void Invoice_numbers_start_at_1001_then_follow_the_highest()
        {
            objInvoice invoice = new objInvoice();
            // With no invoices, numbering starts at 1001.
            Assert.Equal(1001, invoice.getInvoiceNumber());

            // One object is reused with a new id for each insert; 998 lies below the starting
            // number and 1057 above it.
            foreach (int number in new[] { 998, 1057 })
            {
                invoice.invoiceID = Guid.NewGuid();
                invoice.invoiceNumber = number;
                invoice.InsertInvoice(invoice);
            }

            // The next number is the highest plus one, 1057 + 1 = 1058; the lower 998 does not
            // matter.
            Assert.Equal(1058, invoice.getInvoiceNumber());
        }

        [Fact]
        public void Credit_used_on_a_supplier_bill_is_summed_through_the_nested_join()
        {
            objSupplier supplier = new objSupplier();
            supplier.Supplier_Id_Number = Guid.NewGuid();
            supplier.Company_Id_Number = objCompany.Company_Id_Number;
            supplier.Name = "Acme Lumber";
            supplier.InsertSupplier(supplier);

            objSupplierInvoices bill = new objSupplierInvoices();
            bill.Supplier_Invoice_Id_Number = Guid.NewGuid();
            bill.Supplier_Id_Number = supplier.Supplier_Id_Number;
            bill.Invoice_Id_Number = Guid.NewGuid();
            bill.InsertBill(bill);

            objSupplierCreditUse use = new objSupplierCreditUse();
            foreach (decimal amount in new[] { 10.10m, 2.25m })
            {
                use.Supplier_Credit_Use_Id_Number = Guid.NewGuid();
                // The uses are keyed by the bill's Invoice_Id_Number, not by its
                // Supplier_Invoice_Id_Number.
                use.Invoice_Id_Number = bill.Invoice_Id_Number;
                use.Amount = amount;
                use.InsertSupplierCreditUse(use);
            }

            // The two uses add up: 10.10 + 2.25 = 12.35.
            Assert.Equal(12.35m, use.GetSupplierCreditUsesSUMbyInvoiceId(bill.Invoice_Id_Number));
        }
    }
}
