/*
 * Runs two reports on rows inserted into a per-test database and checks their rendered text.
 * Helpers insert companies, customers, jobs, invoices and account transactions under new Guids.
 * Render then runs each report with the company's id as CompanyID. Each test also adds rows the
 * report must drop: another company's rows, and rows its own filters exclude.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Text;
using Cyrofen.Backend;
using Cyrofen.Backend.Objects;
using Telerik.Reporting.Processing;
using Xunit;

namespace Cyrofen.Tests
{
    /// <summary>The two existing reports, run as General_Functions.MailReport runs them, on rows put in the database.</summary>
    public class ReportTests : IDisposable
    {
        /// <summary>
        /// xunit builds a new instance for each test, so each test writes into its own copied
        /// database, and Dispose deletes that copy's folder.
        /// </summary>
        readonly TestDatabase db = new TestDatabase();
        readonly Backend.Database.Database sql = new Backend.Database.Database();
        public void Dispose() { db.Dispose(); }

        /// <summary>
        /// Inserts a company under a new id with its name, today's date and fixed filler values,
        /// and returns the id for a report's CompanyID or a customer's owner.
        /// </summary>
        Guid AddCompany(string name)
        {
            Guid id = Guid.NewGuid();
            objCompany.Insert_Company(id, name, "", DateTime.Today, "", "1 Main St", "555-0100", "555-0101", "", "", "");
            return id;
        }

        /// <summary>
        /// Writes tbl_Customer directly, setting only id, owning company, name and billing terms;
        /// billingTerms is a BillingTerm cast to int, from which the paid-invoice report's due
        /// dates are expected.
        /// </summary>
        Guid AddCustomer(Guid company, string name, int billingTerms)
        {
            Guid id = Guid.NewGuid();
            var cmd = new SqlCeCommand();
            cmd.Parameters.Add(new SqlCeParameter("@Id", SqlDbType.UniqueIdentifier)).Value = id;
            cmd.Parameters.Add(new SqlCeParameter("@Company", SqlDbType.UniqueIdentifier)).Value = company;
            cmd.Parameters.Add(new SqlCeParameter("@Name", SqlDbType.NVarChar)).Value = name;
            cmd.Parameters.Add(new SqlCeParameter("@Terms", SqlDbType.Int)).Value = billingTerms;
            sql.SQL_INSERT("INSERT INTO tbl_Customer (Customer_Id_Number, Company_Id_Number, Company_Name, Billing_Terms) VALUES (@Id, @Company, @Name, @Terms)", cmd);
            return id;
        }

        Guid AddJob(Guid customer, string name)
        {
            var job = new objJob { Job_Id_Number = Guid.NewGuid(), customerID = customer, jobName = name, supervisorName = "", supervisorPhone = "", streetAddress = "", notes = "" };
            // CreateJob must report one row written, so a failed insert stops the test here
            // instead of showing up as a missing line in the report.
            Assert.Equal(1, job.CreateJob(job));
            return job.Job_Id_Number;
        }

        void AddInvoice(Guid job, int number, int status, DateTime date, decimal total, decimal tax)
        {
            var inv = new objInvoice { invoiceID = Guid.NewGuid(), jobID = job, invoiceNumber = number, invoiceName = "Invoice " + number, status = status, invoiceCreateDate = date, total = total, tax = tax, poNumber = "", note = "", private_note = "", details_note = "" };
            Assert.Equal(1, inv.InsertInvoice(inv));
        }

        /// <summary>
        /// Renders through Telerik's ReportProcessor and decodes with the encoding it returns; the
        /// tests search this text, so a non-txt extension fails here.
        /// </summary>
        static string Render(Telerik.Reporting.Report report, Guid company)
        {
            report.ReportParameters["CompanyID"].Value = Convert.ToString(company);
            string mimeType, extension;
            Encoding enc;
            byte[] bytes = ReportProcessor.Render("PDF", report, null, out mimeType, out extension, out enc);
            Assert.Equal("txt", extension);
            return enc.GetString(bytes);
        }

        [Fact]
        public void Paid_Invoices_By_Customer_lists_the_companys_paid_invoices_by_customer_and_job_with_due_dates()
        {
            Guid company = AddCompany("Acme Builders");
            Guid deck = AddJob(AddCustomer(company, "Zenith Homes", (int)BillingTerm.Net30), "Deck");
            AddInvoice(deck, 1001, 3, new DateTime(2024, 3, 1), 100m, 8m);
            AddInvoice(deck, 1002, 3, new DateTime(2024, 2, 1), 200m, 16m);
            // Same job, but status 1 rather than 3, so this invoice must not be listed.
            AddInvoice(deck, 1003, 1, new DateTime(2024, 2, 5), 999m, 0m);
            // Added after Zenith Homes yet expected first, since customers are listed by name.
            Guid roof = AddJob(AddCustomer(company, "Alder Farms", (int)BillingTerm.Net10), "Roof");
            AddInvoice(roof, 1004, 3, new DateTime(2024, 1, 10), 50m, 4m);
            Guid other = AddJob(AddCustomer(AddCompany("Other Co"), "Stranger", 0), "Shed");
            AddInvoice(other, 1005, 3, new DateTime(2024, 1, 10), 70m, 0m);

            string text = Render(new PelsaZa.Reports.Paid_Invoices_By_Customer(), company);

            Assert.Contains("Acme Builders", text);
            Assert.DoesNotContain("1003", text);
            Assert.DoesNotContain("Stranger", text);
            // Customers in name order, each job's invoices by date with the due date from the terms.
            string[] order = { "Alder Farms", "1004", new DateTime(2024, 1, 20).ToShortDateString(), string.Format("{0:C2}", 54m),
                "Zenith Homes", "1002", new DateTime(2024, 3, 2).ToShortDateString(), "1001", new DateTime(2024, 3, 31).ToShortDateString(),
                "Job Total:", string.Format("{0:C2}", 324m) };
            // Each part is searched for from just past the previous match, so the parts must
            // appear in this order. Net10 on 10 Jan gives 20 Jan, and 50 + 4 tax gives 54. Net30
            // on 1 Feb 2024, a leap year, gives 2 Mar, and on 1 Mar gives 31 Mar. 100 + 8 + 200 +
            // 16 gives the 324 job total.
            int at = 0;
            foreach (string part in order)
            {
                int found = text.IndexOf(part, at, StringComparison.Ordinal);
                Assert.True(found >= 0, "'" + part + "' missing or out of order in:\n" + text);
                at = found + part.Length;
            }
        }

        [Fact]
        public void List_Checks_lists_the_companys_checks_with_their_payees()
        {
            // The report joins the company's State to tbl_States: the company is made as the program makes it.
            StartTests.Create_First_Company().Dispose();
            // Set to Current after sign-in, so the inserts below run under a current subscription.
            gblSystem.SubscriptionStatus = "Current";
            Guid company = objCompany.Company_Id_Number;
            Guid customer = AddCustomer(company, "Zenith Homes", 0);
            var supplier = new objSupplier { Supplier_Id_Number = Guid.NewGuid(), Company_Id_Number = company, Name = "Lumber Yard" };
            supplier.InsertSupplier(supplier);
            var account = new objAccount { Account_Id_Number = Guid.NewGuid(), Company_Id_Number = company, Account_Name = "Operating Checking", Account_Number = "", Note = "" };
            account.InsertAccount(account);
            var other = new objAccount { Account_Id_Number = Guid.NewGuid(), Company_Id_Number = AddCompany("Other Co"), Account_Name = "Their Checking", Account_Number = "", Note = "" };
            other.InsertAccount(other);
            AddCheck(account.Account_Id_Number, customer, 8, 1, "501", 120m);
            AddCheck(account.Account_Id_Number, supplier.Supplier_Id_Number, 9, 1, "502", 75.5m);
            // Same account and payee as 501 but method 0, which the report must leave out.
            AddCheck(account.Account_Id_Number, customer, 8, 0, "503", 10m);
            // Method 1 but on the other company's account, so it is also left out.
            AddCheck(other.Account_Id_Number, customer, 8, 1, "504", 10m);

            string text = Render(new PelsaZa.Reports.Bank.List_Checks(), company);

            Assert.Contains("Operating Checking", text);
            Assert.Contains("Springfield, ", text);
            // The regex allows any run of spaces between payee, number and amount; the culture's
            // currency string is escaped because it may hold regex characters such as $ or a dot.
            Assert.Matches("Zenith Homes +501 +" + System.Text.RegularExpressions.Regex.Escape(string.Format("{0:C2}", 120m)), text);
            Assert.Matches("Lumber Yard +502 +" + System.Text.RegularExpressions.Regex.Escape(string.Format("{0:C2}", 75.5m)), text);
            Assert.DoesNotContain("503", text);
            Assert.DoesNotContain("504", text);
        }

        /// <summary>
        /// Inserts one transaction dated 2 April 2024; referralType says whether payee is a
        /// customer (8) or supplier (9) id.
        /// </summary>
        static void AddCheck(Guid account, Guid payee, int referralType, int method, string number, decimal amount)
        {
            var tr = new objAccountTransaction { Account_Transaction_Id_Number = Guid.NewGuid(), Account_Id_Number = account, Referral_Id = payee, Referral_Type = referralType, Method = method, Ref_Number = number, Amount = amount, Memo = "", CreationDate = new DateTime(2024, 4, 2) };
            Assert.Equal(1, tr.InsertAccountTransaction(tr));
        }
    }
}
