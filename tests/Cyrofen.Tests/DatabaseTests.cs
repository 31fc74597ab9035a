using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
using System.Windows.Forms;
using Cyrofen.Backend.Objects;
using PelsaZa.SQL.Customers;
using Xunit;

namespace Cyrofen.Tests
{
    /// <summary>
    /// The local database as the program uses it: its Database class on the shipped schema, and the
    /// SQL Server Compact forms its SQL is written in.
    /// </summary>
    public class DatabaseTests : IDisposable
    {
        readonly TestDatabase test = new TestDatabase();
        readonly Backend.Database.Database database = new Backend.Database.Database();

        public DatabaseTests()
        {
            objCompany.Company_Id_Number = Guid.NewGuid();
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Close();
            test.Dispose();
        }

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
            return database.SQL_SELECT("SELECT Account_Id_Number, Balance, CreationDate FROM tbl_Account", new SqlCeCommand());
        }

        [Fact]
        public void A_row_written_is_read_back_with_its_types()
        {
            Guid id = Guid.NewGuid();
            DateTime created = DateTime.Now;

            database.SQL_INSERT("INSERT INTO tbl_Account (Account_Id_Number, Balance, CreationDate) VALUES (@Account_Id_Number, @Balance, @CreationDate)", AccountCommand(id, 1234.56m, created));

            DataRow row = Accounts().Rows.Cast<DataRow>().Single();
            Assert.Equal(id, row["Account_Id_Number"]);
            Assert.Equal(1234.56m, row["Balance"]);
            Assert.Equal(created, row["CreationDate"]);
        }

        [Fact]
        public void Writes_are_refused_while_the_subscription_is_past_due()
        {
            Guid id = Guid.NewGuid();
            database.SQL_INSERT("INSERT INTO tbl_Account (Account_Id_Number, Balance, CreationDate) VALUES (@Account_Id_Number, @Balance, @CreationDate)", AccountCommand(id, 10m, DateTime.Now));

            gblSystem.SubscriptionStatus = "PastDue";
            database.SQL_INSERT("INSERT INTO tbl_Account (Account_Id_Number, Balance, CreationDate) VALUES (@Account_Id_Number, @Balance, @CreationDate)", AccountCommand(Guid.NewGuid(), 20m, DateTime.Now));
            database.SQL_UPDATE("UPDATE tbl_Account SET Balance=@Balance WHERE Account_Id_Number=@Account_Id_Number", AccountCommand(id, 30m, DateTime.Now));

            DataRow row = Accounts().Rows.Cast<DataRow>().Single();
            Assert.Equal(10m, row["Balance"]);
            Assert.Contains(Application.OpenForms.Cast<Form>(), form => form is SubscriptionPastDue);
        }

        [Fact]
        public void Invoice_numbers_start_at_1001_then_follow_the_highest()
        {
            objInvoice invoice = new objInvoice();
            Assert.Equal(1001, invoice.getInvoiceNumber());

            foreach (int number in new[] { 998, 1057 })
            {
                invoice.invoiceID = Guid.NewGuid();
                invoice.invoiceNumber = number;
                invoice.InsertInvoice(invoice);
            }

            Assert.Equal(1058, invoice.getInvoiceNumber());
        }

        [Fact]
        public void Employee_lists_join_first_and_last_name()
        {
            objEmployee employee = new objEmployee();
            employee.Employee_Id_Number = Guid.NewGuid();
            employee.Company_Id_Number = objCompany.Company_Id_Number;
            employee.Legal_First_Name = "Ann";
            employee.Legal_Last_Name = "Lee";
            employee.Create_Employee(employee);

            Assert.Equal("Ann Lee", employee.getAllEmployeesSimple().Rows[0]["FullName"]);
        }

        [Fact]
        public void Supplier_credit_uses_are_summed_through_the_nested_join_and_bills_found_by_date()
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
            bill.Bill_Date = DateTime.Now;
            bill.InsertBill(bill);

            objSupplierCreditUse use = new objSupplierCreditUse();
            foreach (decimal amount in new[] { 10.10m, 2.25m })
            {
                use.Supplier_Credit_Use_Id_Number = Guid.NewGuid();
                use.Invoice_Id_Number = bill.Invoice_Id_Number;
                use.Amount = amount;
                use.InsertSupplierCreditUse(use);
            }

            Assert.Equal(12.35m, use.GetSupplierCreditUsesSUMbyInvoiceId(bill.Invoice_Id_Number));
            Assert.Equal(bill.Supplier_Invoice_Id_Number, bill.GetSupplierInvoiceId(supplier.Supplier_Id_Number, bill.Invoice_Id_Number, bill.Bill_Date));
        }

        [Fact]
        public void The_schema_update_widens_columns_without_error()
        {
            gblSystem.LastDatabaseChange = DateTime.MinValue;

            database.SQLSchemeUpdate();

            Assert.NotEqual(DateTime.MinValue, gblSystem.LastDatabaseChange);
        }

        [Fact]
        public void User_names_match_whatever_their_case()
        {
            DataTable users = new DataTable();
            foreach (string column in new[] { "User_Id_Number", "Username", "Passwd", "Status", "Role", "First_Name", "Last_Name", "Date_Created" })
                users.Columns.Add(column, typeof(object));
            users.Rows.Add(Guid.NewGuid(), "admin", "secret", 1, 1, "Ann", "Lee", DateTime.Now);
            objCompany.Insert_Users(users);

            objUser user = new objUser();
            user.Update_User_QuickNote("Admin", "Call the bank");

            Assert.Single(user.Select_User("ADMIN").Rows);
            Assert.Equal("Call the bank", user.Select_User_QuickNote("aDmIn"));
        }

        [Fact]
        public void Report_queries_read_the_company_database()
        {
            objCompany.Insert_Company(objCompany.Company_Id_Number, "Cyrofen Test Co", "Corporation", DateTime.Now, "", "1 Main St", "", "", "", "", "");
            Guid customerId = Guid.NewGuid();
            SqlCeCommand insert = new SqlCeCommand();
            insert.Parameters.Add(new SqlCeParameter("@Customer_Id_Number", SqlDbType.UniqueIdentifier)).Value = customerId;
            insert.Parameters.Add(new SqlCeParameter("@Company_Id_Number", SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;
            insert.Parameters.Add(new SqlCeParameter("@Company_Name", SqlDbType.NVarChar)).Value = "Blue Hill Farm";
            database.SQL_INSERT("INSERT INTO tbl_Customer (Customer_Id_Number, Company_Id_Number, Company_Name) VALUES (@Customer_Id_Number, @Company_Id_Number, @Company_Name)", insert);

            CustomerSQL reports = new CustomerSQL();
            DataTable report = new DataTable();
            reports.Load_All_Customers_Report().Fill(report);

            Assert.Equal("Blue Hill Farm", report.Rows.Cast<DataRow>().Single()["CustomerCompanyName"]);
            // The customer's id is written into the SQL text as a lower-case GUID literal.
            Assert.Equal("Blue Hill Farm", reports.Get_Customer_By_ID(customerId));
        }
    }
}
