using System;
using System.Data;
using System.Linq;
using System.Data.SqlServerCe;
using System.Reflection;
using System.Windows.Forms;
using Cyrofen.Backend;
using Cyrofen.Backend.Objects;
using Xunit;
using Db = Cyrofen.Backend.Database.Database;

namespace Cyrofen.Tests
{
    /// <summary>
    /// The backend calls no form of the first commit makes, one test per group. Each test runs with
    /// the main window open: a failing database call shows its pnlDisplayError (ErrorManager), and
    /// NoError checks it stayed hidden.
    /// </summary>
    public class BackendTests : IDisposable
    {
        readonly TestDatabase db = new TestDatabase();
        readonly Primary_Screen main;
        readonly Guid company = Guid.NewGuid(), user = Guid.NewGuid();
        readonly DateTime now = DateTime.Now;

        public BackendTests()
        {
            gblSystem.InternetConnectionStatus = false;
            // Keeps the window's context off the test thread, so xunit's own context finishes the test.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            main = new Primary_Screen();
            main.Show();
            objCompany.Insert_Company(company, "Acme", "3", new DateTime(2024, 1, 1), "12-34", "1 Main St", "555-0100", "555-0101", "office@acme.example", "KEY", "acme.example");
            objCompany.Company_Id_Number = company;
            Current_User.User_Id_Number = user;
        }

        public void Dispose()
        {
            main.Dispose();
            db.Dispose();
        }

        void NoError()
        {
            Control panel = (Control)typeof(Primary_Screen).GetField("pnlDisplayError", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
            Assert.False(panel.Visible);
        }

        // Rows no class of the program writes, and reads of what the calls wrote.
        static DataTable Sql(string sql, params object[] values)
        {
            return new Db().SQL_SELECT(sql, Command(values));
        }

        static void Exec(string sql, params object[] values)
        {
            new Db().SQL_INSERT(sql, Command(values));
        }

        static DataRow One(DataTable table)
        {
            Assert.Equal(1, table.Rows.Count);
            return table.Rows[0];
        }

        static SqlCeCommand Command(object[] values)
        {
            SqlCeCommand cmd = new SqlCeCommand();
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.Add("@p" + i, SqlDbType.Variant).Value = values[i];
            return cmd;
        }

        Guid Customer(string name, int terms)
        {
            objCustomer customer = new objCustomer { Customer_Id_Number = Guid.NewGuid(), Company_Name = name, Address = "4 Elm St", City = "Chicago", State = "IL", Zip = "60601", Billing_Terms = terms };
            Assert.Equal(1, customer.Insert_Customer(customer));
            return customer.Customer_Id_Number;
        }

        Guid Job(Guid customer, string name)
        {
            objJob job = new objJob { Job_Id_Number = Guid.NewGuid(), customerID = customer, jobName = name, creationDate = now, modifiedDate = now, jobStartDate = now, jobEndDate = now, User_Id_Number = user };
            Assert.Equal(1, job.CreateJob(job));
            return job.Job_Id_Number;
        }

        Guid Invoice(Guid job, int number, int status, decimal total, decimal tax, DateTime created)
        {
            objInvoice invoice = new objInvoice { invoiceID = Guid.NewGuid(), jobID = job, invoiceNumber = number, invoiceName = "Invoice " + number, invoiceCreateDate = created, status = status, total = total, tax = tax, creationDate = created, modifiedDate = created, User_Id_Number = user };
            Assert.Equal(1, invoice.InsertInvoice(invoice));
            return invoice.invoiceID;
        }

        Guid Account(string name, int type, Guid parent)
        {
            objAccount account = new objAccount { Account_Id_Number = Guid.NewGuid(), Company_Id_Number = company, Account_Name = name, Account_Type = type, Parent_Id = parent, CreationDate = now, ModifiedDate = now, User_Id_Number = user };
            Assert.Equal(1, account.InsertAccount(account));
            return account.Account_Id_Number;
        }

        Guid Entry(Guid account, int type, decimal amount, Guid referral, int referralType, int method)
        {
            objAccountTransaction entry = new objAccountTransaction { Account_Transaction_Id_Number = Guid.NewGuid(), Account_Id_Number = account, Transaction_Type = type, Amount = amount, Referral_Id = referral, Referral_Type = referralType, Method = method, Ref_Number = "1001", Memo = "Entry", CreationDate = DateTime.Now, ModifiedDate = now, User_Id_Number = user };
            Assert.Equal(1, entry.InsertAccountTransaction(entry));
            return entry.Account_Transaction_Id_Number;
        }

        Guid Supplier(string name, int terms)
        {
            objSupplier supplier = new objSupplier { Supplier_Id_Number = Guid.NewGuid(), Company_Id_Number = company, Name = name, Code = "TD", Payment_Terms = terms, Address = "9 Mill Rd", Status = 1, CreationDate = now, ModifiedDate = now, User_Id_Number = user };
            Assert.Equal(1, supplier.InsertSupplier(supplier));
            return supplier.Supplier_Id_Number;
        }

        // A supplier's bill: its amounts in tbl_Invoice, its dates and status in tbl_Supplier_Invoices.
        Guid Bill(Guid supplier, int number, decimal total, decimal tax, int dueDaysAgo)
        {
            Guid invoice = Invoice(Guid.Empty, number, 1, total, tax, now.AddDays(-dueDaysAgo - 10));
            objSupplierInvoices bill = new objSupplierInvoices { Supplier_Invoice_Id_Number = Guid.NewGuid(), Supplier_Id_Number = supplier, Invoice_Id_Number = invoice, Bill_Date = now.AddDays(-dueDaysAgo - 10), Due_Date = now.AddDays(-dueDaysAgo), Billing_Terms = 1, Memo = "Bill " + number, Status = 1 };
            Assert.Equal(1, bill.InsertBill(bill));
            return invoice;
        }

        [Fact]
        public void Employees_their_hours_todo_notes_and_billable_lines_are_written_and_listed()
        {
            objEmployee oEmployee = new objEmployee();
            objEmployee ann = new objEmployee { Employee_Id_Number = Guid.NewGuid(), Company_Id_Number = company, Legal_First_Name = "Ann", Legal_Last_Name = "Lee", Address = "2 Oak St", Pay_Rate = 21.5m, Status = 0, Birthday = new DateTime(1990, 5, 6), CreationDate = now, ModifiedDate = now, User_Id_Number = user };
            objEmployee bob = new objEmployee { Employee_Id_Number = Guid.NewGuid(), Company_Id_Number = company, Legal_First_Name = "Bob", Legal_Last_Name = "Ray", Status = 1, CreationDate = now, ModifiedDate = now, User_Id_Number = user };
            Assert.Equal(1, oEmployee.Create_Employee(ann));
            Assert.Equal(1, oEmployee.Create_Employee(bob));

            objEmployee loaded = oEmployee.Load_Employee(ann.Employee_Id_Number);
            Assert.Equal("2 Oak St", loaded.Address);
            Assert.Equal(21.5m, loaded.Pay_Rate);
            Assert.Equal(new DateTime(1990, 5, 6), loaded.Birthday);
            Assert.Equal(DateTime.MinValue, loaded.Start_Date);

            loaded.Legal_First_Name = "Anne";
            loaded.Start_Date = new DateTime(2024, 2, 1);
            Assert.Equal(1, oEmployee.Update_Employee(loaded, ann.Employee_Id_Number));
            loaded = oEmployee.Load_Employee(ann.Employee_Id_Number);
            Assert.Equal("Anne", loaded.Legal_First_Name);
            Assert.Equal(new DateTime(2024, 2, 1), loaded.Start_Date);

            DataTable active = oEmployee.getAllActiveEmployeesSimple();
            Assert.Equal("Anne Lee", One(active)["FullName"]);
            Assert.Equal(2, oEmployee.getAllEmployeesSimple().Rows.Count);
            Assert.Equal(ann.Employee_Id_Number.ToString(), One(oEmployee.getAllActiveEmployeesDetailed())["Employee_Id_Number"].ToString());

            objEmployeeHours hours = new objEmployeeHours { Employee_Job_Hours_Id_Number = Guid.NewGuid(), Employee_Id_Number = ann.Employee_Id_Number, Hours = 7.5m, CreationDate = now, User_Id_Number = user, Item_Name = "Labour", Reference_Number = "L1", Pay_Type = 1 };
            Assert.Equal(1, hours.InsertEmployeeHours(hours));
            Assert.Equal(hours.Employee_Job_Hours_Id_Number, hours.getEmployeeJobHoursId(ann.Employee_Id_Number, 7.5m, now, "L1", "Labour"));
            Assert.Equal("Overtime", hours.getPayTypeStatus(Convert.ToInt32(One(hours.getEmployeeHours(ann.Employee_Id_Number))["Pay_Type"])));

            Guid job = Job(Customer("Dunn Homes", 0), "Kitchen");
            objJobToDo todo = new objJobToDo { Job_Id_Number = job, Note = "Order tiles" };
            Assert.Equal(1, todo.InsertJobToDoItem(todo));
            Assert.Equal("Order tiles", One(todo.GetJobToDoItemsByJob(job))["Note"]);
            objBillableHours billedHours = new objBillableHours { Billable_Hours_Id_Number = Guid.NewGuid(), Employee_Job_Hours_Id_Number = hours.Employee_Job_Hours_Id_Number, Job_Id_Number = job, Item_Name = "Labour", Quantity = 7.5m, Price = 40m, Cost = 21.5m, Billable = 1, CreationDate = now, ModifiedDate = now, User_Id_Number = user };
            Assert.Equal(1, billedHours.InsertBillableHours(billedHours));
            Assert.Equal(40m, Convert.ToDecimal(One(billedHours.getAllBillableHoursbyJob(job))["Price"]));
            objBillableItems billedItem = new objBillableItems { Billable_Item_Id_Number = Guid.NewGuid(), Job_Id_Number = job, Item_Name = "Tile", Quantity = 3, Price = 12m, Cost = 8m, Billable = 1, CreationDate = now, ModifiedDate = now, User_Id_Number = user };
            Assert.Equal(1, billedItem.InsertBillableItem(billedItem));
            Assert.Equal("Tile", One(billedItem.getAllBillableItemsbyJob(job))["Item_Name"]);

            hours.DeleteEmployeeHoursEntry(hours.Employee_Job_Hours_Id_Number);
            Assert.Empty(hours.getEmployeeHours(ann.Employee_Id_Number).Rows);
            NoError();
        }

        [Fact]
        public void Supplier_bills_with_their_status_and_totals_and_AP_payments_with_their_register_entries()
        {
            objSupplier oSupplier = new objSupplier();
            Guid supplier = Supplier("Tile Depot", 2);
            Assert.Equal("Tile Depot", One(oSupplier.getAllSimpleSuppliers())["Name"]);
            Assert.Equal("9 Mill Rd", One(oSupplier.getAllDetailedSuppliers())["Address"]);
            Assert.Equal(2, oSupplier.SupplierComboBox().Rows.Count);
            Assert.Equal(2, oSupplier.GetSupplierBillingTerms(supplier));
            objSupplier loaded = oSupplier.Load_Supplier(supplier);
            loaded.Name = "Tile Depot Inc";
            Assert.Equal(1, oSupplier.UpdateSupplier(loaded, supplier));
            Assert.Equal("Tile Depot Inc", oSupplier.getSupplierName(supplier));

            objSupplierInvoices oBills = new objSupplierInvoices();
            Guid tiles = Bill(supplier, 5001, 100m, 8m, 10), grout = Bill(supplier, 5002, 50m, 0m, 45);
            Assert.Equal(158m, oSupplier.getSupplierBalance(supplier));
            Assert.Equal(2, oBills.getUnpaidSupplierInvoices().Rows.Count);
            Assert.Equal(108m, Convert.ToDecimal(oBills.getAllSupplierInvoices().Rows[0]["InvoiceTotal"]));
            Assert.Equal(5002, Convert.ToInt32(oBills.getAllSuppliersInvoices(supplier).Rows[1]["Invoice_Number"]));
            Assert.Equal(108m, oBills.getSupplierAgedAccountsReceivableTotals(supplier, 1));
            Assert.Equal(50m, oBills.getSupplierAgedAccountsReceivableTotals(supplier, 2));
            Assert.Equal(0m, oBills.getSupplierAgedAccountsReceivableTotals(supplier, 4));
            objSupplierInvoices bill = oBills.getInvoice(tiles);
            Assert.Equal("Bill 5001", bill.Memo);
            Assert.Equal(bill.Supplier_Invoice_Id_Number, oBills.GetSupplierInvoiceId(supplier, tiles, bill.Bill_Date));
            Assert.Equal(supplier, oBills.getSupplierIdFromInvoice(tiles));
            Assert.Equal("Tile Depot Inc", One(oBills.getSupplierInvoiceDetailed(tiles))["Name"]);
            bill.Memo = "Floor tiles";
            Assert.Equal(1, oBills.UpdateSupplierInvoice(bill));
            Assert.Equal(1, oBills.UpdateBilltoPartialPaymentStatus(tiles));
            Assert.Equal(7, oBills.getInvoice(tiles).Status);
            Assert.Equal("Floor tiles", oBills.getInvoice(tiles).Memo);

            // Paying the grout bill: the payment, its debit on the bank register, the bill paid.
            Guid bank = Account("Checking", 0, Guid.Empty);
            objAPPayment payment = new objAPPayment { AP_Payment_Id_Number = Guid.NewGuid(), Invoice_Id_Number = grout, Amount = 50m, Method = 1, Memo = "Grout", Reference = "1001", Status = 3, CreationDate = now, ModifiedDate = now, User_Id_Number = user };
            Assert.Equal(1, payment.InsertAPPayment(payment));
            Guid entry = Entry(bank, 1, 50m, payment.AP_Payment_Id_Number, JournalType.AP_Payment, 1);
            Assert.Equal(1, oBills.UpdateBilltoPaidStatus(grout));
            Assert.Equal(0m, oSupplier.getSupplierBalance(supplier));
            Assert.Equal(payment.AP_Payment_Id_Number, payment.getAPPaymentID(grout));
            Assert.Equal(1, payment.getAPPaymentsOnInvoice(grout).Rows.Count);
            Assert.Equal(50m, payment.getAnyPayments(grout));
            Assert.Equal(grout, payment.getInvoiceNumberFromAPPaymentId(payment.AP_Payment_Id_Number));
            Assert.Equal("Tile Depot Inc", payment.getSupplierNamefromAPPaymentID(payment.AP_Payment_Id_Number));
            Assert.Equal("Grout", One(payment.getSupplierPayments(supplier))["Memo"]);
            Assert.Equal(50m, Convert.ToDecimal(One(payment.getAllSupplierPayments())["Amount"]));
            Assert.Equal("Checking", One(new objAccountTransaction().getSupplierPaymentAccountTransaction(payment.AP_Payment_Id_Number))["Account_Name"]);
            Assert.Equal(-50m, new objAccount().GetAccountBalance(bank));

            // Voiding it voids the payment, its invoice and its register entry, and reopens the bill.
            Assert.Equal(1, payment.VoidPayment(payment.AP_Payment_Id_Number));
            Assert.Equal(0m, payment.getAnyPayments(grout));
            Assert.Equal(1, oBills.getInvoice(grout).Status);
            Assert.Equal(2, Convert.ToInt32(One(Sql("SELECT Status FROM tbl_Invoice WHERE Invoice_Id_Number=@p0", grout))["Status"]));
            Assert.Equal(2, Convert.ToInt32(One(new objAccountTransaction().getAccountTransactionInformation(entry))["Reconcile_Status"]));
            Assert.Equal(0m, new objAccount().GetAccountBalance(bank));
            Assert.Equal(1, oBills.voidSupplierInvoice(tiles));
            Assert.Equal(50m, oSupplier.getSupplierBalance(supplier));
            NoError();
        }

        [Fact]
        public void Sales_tax_codes_groups_invoices_and_payments_are_written_looked_up_and_totalled()
        {
            Guid taxAccount = Account("Sales Tax Payable", 1, Guid.Empty), bank = Account("Checking", 0, Guid.Empty);
            objSalesTaxAgency agency = new objSalesTaxAgency { Sales_Tax_Agency_Id_Number = Guid.NewGuid(), Account_Id_Number = taxAccount, Agency_Name = "Illinois Revenue", State = 14, CreationDate = now, ModifiedDate = now, User_Id_Number = user };
            Assert.Equal(1, agency.InsertAgency(agency));

            objSalesTaxCode state = new objSalesTaxCode { Sales_Tax_Code_Id_Number = Guid.NewGuid(), Sales_Tax_Agency_Id_Number = agency.Sales_Tax_Agency_Id_Number, Code_Name = "State", Percentage = 6.25m, Note = "", Date = now };
            objSalesTaxCode county = new objSalesTaxCode { Sales_Tax_Code_Id_Number = Guid.NewGuid(), Sales_Tax_Agency_Id_Number = agency.Sales_Tax_Agency_Id_Number, Code_Name = "County", Percentage = 1.5m, Note = "", Date = now };
            objSalesTaxCode retired = new objSalesTaxCode { Sales_Tax_Code_Id_Number = Guid.NewGuid(), Sales_Tax_Agency_Id_Number = agency.Sales_Tax_Agency_Id_Number, Code_Name = "Old", Percentage = 1m, Note = "", Date = now };
            Assert.Equal(1, state.InsertTaxCode(state));
            Assert.Equal(1, state.InsertTaxCode(county));
            Assert.Equal(1, state.InsertTaxCode(retired));
            state.DisableTaxCode(retired, retired.Sales_Tax_Code_Id_Number);
            Assert.Equal(2, state.getAllActiveTaxCodes().Rows.Count);
            county.Note = "Cook";
            Assert.Equal(1, state.UpdateTaxCode(county, county.Sales_Tax_Code_Id_Number));
            objSalesTaxCode loaded = state.Load_TaxCode(county.Sales_Tax_Code_Id_Number);
            Assert.Equal("Cook", loaded.Note);
            Assert.Equal(1.5m, loaded.Percentage);

            objSalesTaxGroup group = new objSalesTaxGroup { Sales_Tax_Group_Id_Number = Guid.NewGuid(), Group_Name = "Chicago", City = "Chicago", State = 14, Zip = "60601", County = "Cook", Date = now, Status = 0 };
            Assert.Equal(1, group.InsertTaxGroup(group));
            Assert.Equal(1, group.InsertTaxCodeGroups(Guid.NewGuid(), state.Sales_Tax_Code_Id_Number, group.Sales_Tax_Group_Id_Number));
            Guid link = Guid.NewGuid();
            Assert.Equal(1, group.InsertTaxCodeGroups(link, retired.Sales_Tax_Code_Id_Number, group.Sales_Tax_Group_Id_Number));
            Assert.Equal(1, group.UpdateTaxCodeGroups(link, county.Sales_Tax_Code_Id_Number, group.Sales_Tax_Group_Id_Number));
            Assert.Equal(7.75m, group.getSalesTaxGroupPercentageTotal(group.Sales_Tax_Group_Id_Number));
            Assert.Equal(group.Sales_Tax_Group_Id_Number, group.getSalesTaxGroupIdNumber("chicago", now, 0));
            Assert.Equal(2, group.getAllActiveTaxGroupNames().Rows.Count);
            Assert.Equal(2, group.getAllTaxGroupsDetailedbyAgency(agency.Sales_Tax_Agency_Id_Number).Rows.Count);
            group.Zip = "60602";
            Assert.Equal(1, group.UpdateTaxGroup(group, group.Sales_Tax_Group_Id_Number));
            Assert.Equal("60602", group.Load_TaxGroup(group.Sales_Tax_Group_Id_Number).Zip);
            Assert.Equal("Chicago", One(group.getAllTaxGroupsSimple())["Group_Name"]);

            // An invoice taxed under the group, and the tax paid to the agency in two parts.
            Guid invoice = Invoice(Job(Customer("Dunn Homes", 0), "Kitchen"), 1001, 1, 100m, 7.75m, now);
            objSalesTaxInvoice taxInvoice = new objSalesTaxInvoice { Sales_Tax_Invoice_Id_Number = Guid.NewGuid(), Invoice_Id_Number = invoice, Date = now, Status = 1, Sales_Tax_Group_Id_Number = group.Sales_Tax_Group_Id_Number };
            Assert.Equal(1, taxInvoice.InsertTaxInvoiceInfo(taxInvoice));
            Assert.Equal(7.75m, Convert.ToDecimal(One(taxInvoice.getAllTaxInvoicesByAgency(agency.Sales_Tax_Agency_Id_Number))["Tax"]));
            objSalesTaxPayment payment = new objSalesTaxPayment();
            foreach (decimal part in new[] { 5m, 2.75m })
            {
                objSalesTaxPayment paid = new objSalesTaxPayment { Sales_Tax_Payment_Id_Number = Guid.NewGuid(), Sales_Tax_Invoice_Id_Number = taxInvoice.Sales_Tax_Invoice_Id_Number, Account_Transaction_Id_Number = Entry(bank, 1, part, Guid.Empty, 0, 1), Amount_Paid = part };
                Assert.Equal(1, payment.InsertTaxPaymentInfo(paid));
            }
            Assert.Equal(7.75m, payment.getPaymentsOnInvoice(invoice));
            DataTable paidToAgency = payment.getPaymentsbyAgency(agency.Sales_Tax_Agency_Id_Number);
            Assert.Equal(2, paidToAgency.Rows.Count);
            Assert.Equal("Checking", paidToAgency.Rows[0]["Account_Name"]);

            taxInvoice.UpdateTaxInvoicePartialPayment(taxInvoice.Sales_Tax_Invoice_Id_Number);
            Assert.Equal(7, Convert.ToInt32(One(taxInvoice.getAllTaxInvoicesByAgency(agency.Sales_Tax_Agency_Id_Number))["Status"]));
            taxInvoice.UpdateTaxInvoicePaid(taxInvoice.Sales_Tax_Invoice_Id_Number);
            Assert.Equal(3, Convert.ToInt32(One(taxInvoice.getAllTaxInvoicesByAgency(agency.Sales_Tax_Agency_Id_Number))["Status"]));
            taxInvoice.UpdateTaxInvoiceUnpaid(invoice);
            Assert.Equal(1, Convert.ToInt32(One(taxInvoice.getAllTaxInvoicesByAgency(agency.Sales_Tax_Agency_Id_Number))["Status"]));
            taxInvoice.Date = now.AddDays(1);
            Assert.Equal(1, taxInvoice.UpdateTaxInvoiceInfo(taxInvoice, taxInvoice.Sales_Tax_Invoice_Id_Number));
            Assert.Equal(now.AddDays(1), Convert.ToDateTime(One(taxInvoice.getAllTaxInvoicesByAgency(agency.Sales_Tax_Agency_Id_Number))["Date"]));

            group.DisableTaxGroup(group, group.Sales_Tax_Group_Id_Number);
            Assert.Empty(group.getAllActiveTaxGroupNames().Rows);
            NoError();
        }

        [Fact]
        public void Accounts_are_listed_as_a_tree_and_their_register_gives_balances_by_date_and_type()
        {
            objAccount oAccount = new objAccount();
            Guid bank = Account("Bank", 0, Guid.Empty), checking = Account("Checking", 0, bank), payroll = Account("Payroll", 0, checking);
            Guid sales = Account("Sales", 1, Guid.Empty), supplies = Account("Supplies", 2, Guid.Empty);
            Assert.Equal(5, oAccount.GetAccounts().Rows.Count);
            Assert.Equal(2, oAccount.GetTaxAccounts().Rows.Count);
            Assert.Equal(1, oAccount.DisableAccount(supplies));
            Assert.Equal(5, oAccount.GetAllAccounts().Rows.Count);
            Assert.Equal(5, oAccount.GetBankAccounts().Rows.Count);
            Assert.Equal(4, oAccount.GetActiveBankAccounts().Rows.Count);
            DataTable tree = oAccount.Load_Accounts();
            Assert.Equal(new[] { "Bank", "  Checking", "    Payroll", "Sales" }, tree.Rows.Cast<DataRow>().Select(r => r["Account_Name"]));
            Assert.Equal("Payroll", oAccount.getAccountName(payroll));
            objAccount info = oAccount.GetAccountInformation(payroll);
            Assert.Equal(checking, info.Parent_Id);
            Assert.Equal(0, info.Account_Type);

            objAccountTransaction register = new objAccountTransaction();
            DateTime before = DateTime.Now;
            Guid deposit = Entry(checking, 0, 500m, Guid.NewGuid(), 3, 0);
            Entry(checking, 0, 200m, Guid.NewGuid(), 0, 0);
            Entry(checking, 1, 150m, Guid.NewGuid(), 0, 1);
            Guid voided = Entry(checking, 0, 20m, Guid.NewGuid(), 0, 0);
            Assert.Equal(1, register.VoidTransaction(voided));
            DateTime after = DateTime.Now;
            Assert.Equal(550m, oAccount.GetAccountBalance(checking));
            Assert.Equal(570m, decimal.Parse(register.getAccountBalance(checking)));
            Assert.Equal(4, register.getAllAccountTransactionsByDate(before, after).Rows.Count);
            Assert.Empty(register.getAllAccountTransactionsByDate(before.AddDays(-2), before.AddDays(-1)).Rows);
            Assert.Equal(700m, register.getAllAccountDepositsBalanceUpToDate(after));
            Assert.Equal(150m, register.getAllAccountDebitsBalanceUpToDate(after));
            Assert.Equal(0m, register.getAllAccountDepositsBalanceUpToDate(before));

            DataRow first = register.getAccountTransactions(checking).Rows[0];
            Assert.Equal(deposit.ToString(), first["Account_Transaction_Id_Number"].ToString());
            Assert.Equal(deposit.ToString(), One(register.getAccountTransaction(0, Convert.ToDateTime(first["CreationDate"]), 500m))["Account_Transaction_Id_Number"].ToString());
            Guid referral = new Guid(first["Referral_Id"].ToString());
            Assert.Equal(deposit, register.getAccountTransactionId(referral, 3));
            Assert.Equal(deposit.ToString(), One(register.getAccountPaymentTransactionByInvoiceId(referral))["Account_Transaction_Id_Number"].ToString());
            NoError();
        }

        [Fact]
        public void Users_company_statements_and_lookup_lists_are_written_read_and_deleted()
        {
            // The users table as Sign_In builds it.
            DataTable users = new DataTable();
            foreach (string column in new[] { "User_Id_Number", "Username", "Passwd", "Status", "Role", "First_Name", "Last_Name", "Date_Created" })
                users.Columns.Add(column, column == "User_Id_Number" ? typeof(Guid) : column == "Date_Created" ? typeof(DateTime) : typeof(object));
            users.Rows.Add(user, "ann", "s3cret", 0, 1, "Ann", "Lee", now);
            users.Rows.Add(Guid.NewGuid(), "bob", "pw", 0, 0, "Bob", "Ray", now);
            objCompany.Insert_Users(users);
            objCompany.Attach_Database_Users(company, users);

            objUser oUser = new objUser();
            objUser ann = oUser.Load_User("ANN");
            Assert.Equal(user, ann.User_Id_Number);
            Assert.Equal("Lee", ann.Last_Name);
            Assert.Equal(now, ann.Date_Created);
            Assert.Equal(1, oUser.Update_User_QuickNote("ann", "Call Dunn Homes"));
            Assert.Equal("Call Dunn Homes", oUser.Select_User_QuickNote("ann"));
            Assert.Equal("Ray", One(oUser.Select_User("bob"))["Last_Name"]);
            oUser.Delete_User("bob");
            Assert.Empty(oUser.Select_User("bob").Rows);

            objCompany.Load_Company(company.ToString());
            Assert.Equal("office@acme.example", objCompany.Email);
            Assert.Equal(6, objCompany.Select_Company_Types().Rows.Count);
            Assert.Equal("Acme", One(new objMaster_Database().Load_Available_Databases())["Company_Name"]);
            objCompany.Delete_Company(company);
            Assert.Empty(new objMaster_Database().Load_Available_Databases().Rows);
            Assert.Empty(Sql("SELECT User_Id_Number FROM tbl_Company_Users").Rows);

            objCompanyDatabase.Database_Name = "Acme";
            objCompanyDatabase.Database_Location = "Data";
            objCompanyDatabase.Database_Status = "Open";
            new objMaster_Database().Insert_Company_Database();
            DataRow database = One(Sql("SELECT Database_Name, Database_Connection_String FROM tbl_Database"));
            Assert.Equal("Acme", database["Database_Name"]);
            Assert.StartsWith("initial catalog=QWNtZQ==.fdb;", database["Database_Connection_String"].ToString());

            objStatement statement = new objStatement { CreationDate = new DateTime(2024, 3, 1) };
            Assert.Equal(1, statement.CreateStatement(statement));
            // The date goes in as text in the SQL (SQLite keeps that text); nothing reads it back as a date.
            Assert.Equal(new DateTime(2024, 3, 1), Convert.ToDateTime(One(Sql("SELECT CAST(Creation_Date AS TEXT) AS Created FROM tbl_Statement WHERE Statement_Id_Number=1"))["Created"]));

            Exec("INSERT INTO tbl_Item_Category (Item_Category_Id_Number, Name) VALUES (@p0, 'Tile'), (@p1, 'Labour')", Guid.NewGuid(), Guid.NewGuid());
            Assert.Equal(2, new objItemCategory().GetAllItemCategories().Rows.Count);
            Assert.Equal("Illinois", new objState().getStateName(14));
            Assert.Equal(51, new objState().getAllStates().Rows.Count);
            Assert.Equal("WY", objCompanyDatabase.Load_States().Rows[50]["Abbrev"]);
            NoError();
        }

        [Fact]
        public void Schema_update_runs_its_27_statements_without_an_error_and_keeps_the_rows()
        {
            new Db().SQLSchemeUpdate();
            NoError();
            objCompany.Load_Company(company.ToString());
            Assert.Equal("1 Main St", objCompany.Street_Address);
        }

        [Fact]
        public void Invoice_lists_aged_receivables_and_open_invoices_by_customer_job_and_supplier()
        {
            objInvoice oInvoice = new objInvoice();
            Guid dunn = Customer("Dunn Homes", 0), kitchen = Job(dunn, "Kitchen"), porch = Job(dunn, "Porch");
            Guid old = Invoice(kitchen, 1001, 1, 100m, 8m, now.AddDays(-45));
            Invoice(kitchen, 1002, 3, 200m, 16m, now.AddDays(-40));
            Invoice(porch, 1003, 1, 50m, 0m, now.AddDays(-10));
            Invoice(porch, 1004, 9, 30m, 0m, now.AddDays(-5));
            Invoice(Job(Customer("Vale Ltd", 0), "Roof"), 1005, 1, 70m, 0m, now.AddDays(-100));

            Assert.Equal(new[] { 1003, 1001, 1005 }, oInvoice.getAllPastDueInvoices().Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["Invoice_Number"])));
            Assert.Equal(new[] { 1002, 1001 }, oInvoice.getAllInvoicesByJob(kitchen).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["Invoice_Number"])));
            Assert.Equal(4, oInvoice.getAllInvoicesByCustomer(dunn).Rows.Count);
            Guid supplier = Supplier("Tile Depot", 0);
            Bill(supplier, 5001, 40m, 0m, 3);
            Assert.Equal(5001, Convert.ToInt32(One(oInvoice.getAllInvoicesBySupplier(supplier))["Invoice_Number"]));

            // Aged receivables: not yet due, 1-30, 31-60, 61-90 and 91+ days past due.
            Func<Guid, Guid, decimal[]> aged = (customer, job) => oInvoice.getCustomerAgedAccountsReceivableTotals(customer, job).Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["Amount"])).ToArray();
            Assert.Equal(new[] { 0m, 50m, 108m, 0m, 0m }, aged(dunn, Guid.Empty));
            Assert.Equal(new[] { 0m, 50m, 0m, 0m, 0m }, aged(Guid.Empty, porch));
            Assert.Equal(new[] { 0m, 0m, 108m, 0m, 0m }, aged(dunn, kitchen));

            // Open (1) and partly paid (9) invoices, by date range, and as Invoice_Payment asks for them.
            Func<DataTable, int[]> numbers = t => t.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["Invoice_Number"])).OrderBy(n => n).ToArray();
            Assert.Equal(new[] { 1001, 1003, 1004 }, numbers(oInvoice.getCustomerWithInvoices(true, now.AddDays(-60), now, Guid.Empty, Guid.Empty)));
            Assert.Equal(new[] { 1003, 1004 }, numbers(oInvoice.getCustomerWithInvoices(true, now.AddDays(-20), now, dunn, Guid.Empty)));
            Assert.Equal(new[] { 1001, 1003, 1004 }, numbers(oInvoice.getCustomerWithInvoices(false, null, null, dunn, Guid.Empty)));
            Assert.Equal(new[] { 1003, 1004 }, numbers(oInvoice.getCustomerWithInvoices(false, null, null, dunn, porch)));
            Assert.Equal(dunn, oInvoice.getCustomerIdFromInvoice(old));
            NoError();
        }
    }
}
