/*
 * Backend tests that open the main window over a TestDatabase, write rows through the program's
 * object classes (customers, jobs, invoices, suppliers, accounts, employees, sales tax, users) and
 * check what their read and report methods return. The constructor inserts a company and sets the
 * current company and user ids, which the row-building helpers copy into each row through Stamp or
 * their own initializers. Rows, One, Count, Dec and Int turn a call's result, a DataTable or a
 * SqlCeDataAdapter, into rows and values, and Sql and Exec reach tables directly. Each test ends
 * with NoError, which reads the window's private error panel by reflection.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.SqlServerCe;
using System.Reflection;
using System.Windows.Forms;
using Cyrofen.Backend;
using Cyrofen.Backend.Objects;
using PelsaZa.SQL.Bank;
using PelsaZa.SQL.Company;
using PelsaZa.SQL.Customers;
using PelsaZa.SQL.Invoice;
using PelsaZa.SQL.Sales;
using PelsaZa.SQL.Suppliers;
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
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own TestDatabase; field
        /// initializers run before the constructor body, so it exists before the company insert,
        /// and Dispose releases it after each test.
        /// </summary>
        readonly TestDatabase db = new TestDatabase();
        readonly Primary_Screen main;
        /// <summary>
        /// New ids per instance: company is the company inserted in the constructor and copied into
        /// accounts, suppliers and employees, and user is what Stamp writes into every
        /// User_Id_Number it finds.
        /// </summary>
        readonly Guid company = Guid.NewGuid(), user = Guid.NewGuid();
        /// <summary>
        /// One timestamp shared by the rows Stamp fills and by the dates the tests build, so a
        /// later lookup can pass back exactly the value a row was written with.
        /// </summary>
        readonly DateTime now = DateTime.Now;

        public BackendTests()
        {
            // Set before the window is built; Dispose sets it back to true, so every test starts
            // and ends with the same flag.
            gblSystem.InternetConnectionStatus = false;
            main = new Primary_Screen();
            // Shown before any insert, so a failure in the constructor's own company insert also
            // reaches the error panel NoError checks.
            main.Show();
            // The company row every test builds on; its street address and e-mail are read back by
            // the schema-update and users tests.
            objCompany.Insert_Company(company, "Acme", "3", new DateTime(2024, 1, 1), "12-34", "1 Main St", "555-0100", "555-0101", "office@acme.example", "KEY", "acme.example");
            // Set after the insert; the helpers read company when they build rows and Stamp reads
            // user, so both must be set before any helper runs.
            objCompany.Company_Id_Number = company;
            Current_User.User_Id_Number = user;
        }

        public void Dispose()
        {
            // The window goes before the database it reads from, then the flag is restored for the
            // next test.
            main.Dispose();
            db.Dispose();
            gblSystem.InternetConnectionStatus = true;
        }

        void NoError()
        {
            // pnlDisplayError is private, hence reflection; if the field were renamed, GetField
            // would return null and this line would throw instead of passing.
            Control panel = (Control)typeof(Primary_Screen).GetField("pnlDisplayError", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
            Assert.False(panel.Visible);
        }

        // Rows no class of the program writes, and reads of what the calls wrote.
        static DataTable Sql(string sql, params object[] values) { return new Db().SQL_SELECT(sql, Command(values)); }
        static void Exec(string sql, params object[] values) { new Db().SQL_INSERT(sql, Command(values)); }

        static SqlCeCommand Command(object[] values)
        {
            SqlCeCommand cmd = new SqlCeCommand();
            // Named by position, so a statement can use one name twice (the payment-deposit insert
            // uses @p2 for two columns). Each goes in as Variant; the stub's StoredValue turns a
            // Guid into lower-case text and a DateTime into fixed text with seven fractional
            // digits, whatever the declared type.
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.Add("@p" + i, SqlDbType.Variant).Value = values[i];
            return cmd;
        }

        // A call's rows, whether it returns them or an adapter a report fills.
        static DataTable Rows(object result)
        {
            // A report query may hand back an adapter rather than a table; it is filled into a new
            // table here. Any other type fails the cast, and a null result fails at Fill.
            DataTable table = result as DataTable;
            if (table == null)
                ((SqlCeDataAdapter)result).Fill(table = new DataTable());
            return table;
        }

        static DataRow One(object result)
        {
            DataTable table = Rows(result);
            // Exactly one row is required, so a query that repeats a row, say through a join,
            // fails here before its value is read.
            Assert.Equal(1, table.Rows.Count);
            return table.Rows[0];
        }

        static int Count(object result) { return Rows(result).Rows.Count; }
        /// <summary>
        /// Dec and Int go through One, so they also need a single row; Convert accepts whatever
        /// numeric type the column came back as.
        /// </summary>
        static decimal Dec(object result, string column) { return Convert.ToDecimal(One(result)[column]); }
        static int Int(object result, string column) { return Convert.ToInt32(One(result)[column]); }

        // Sets the audit columns every row carries: its creation and modified dates, its user.
        T Stamp<T>(T row)
        {
            // GetProperty matches case-sensitively, so both capitalisations of the date names are
            // listed; a name the type lacks is skipped, and User_Id_Number gets user while every
            // date gets now.
            foreach (string name in new[] { "CreationDate", "ModifiedDate", "creationDate", "modifiedDate", "User_Id_Number" })
            {
                PropertyInfo property = typeof(T).GetProperty(name);
                if (property != null)
                    property.SetValue(row, name == "User_Id_Number" ? (object)user : now);
            }
            return row;
        }

        Guid Customer(string name, int terms)
        {
            // Every test customer is made with terms 0, and the aged-receivable expectations below
            // treat such an invoice as due on its create date.
            objCustomer customer = new objCustomer { Customer_Id_Number = Guid.NewGuid(), Company_Name = name, Billing_Terms = terms };
            customer.Insert_Customer(customer);
            return customer.Customer_Id_Number;
        }

        Guid Job(Guid customer, string name)
        {
            // Stamp fills the audit columns; the job starts and ends at now.
            objJob job = Stamp(new objJob { Job_Id_Number = Guid.NewGuid(), customerID = customer, jobName = name, jobStartDate = now, jobEndDate = now });
            job.CreateJob(job);
            return job.Job_Id_Number;
        }

        /// <summary>
        /// No Stamp here: creationDate and modifiedDate take the given date, as invoiceCreateDate
        /// does, because the past-due and aged tests depend on each invoice's age, while the user
        /// id is set by hand.
        /// </summary>
        Guid Invoice(Guid job, int number, int status, decimal total, decimal tax, DateTime created)
        {
            objInvoice invoice = new objInvoice { invoiceID = Guid.NewGuid(), jobID = job, invoiceNumber = number, invoiceName = "Invoice " + number, invoiceCreateDate = created, status = status, total = total, tax = tax, creationDate = created, modifiedDate = created, User_Id_Number = user };
            invoice.InsertInvoice(invoice);
            return invoice.invoiceID;
        }

        void Item(Guid invoice, string name, decimal quantity, decimal price, decimal cost)
        {
            // An item line on an invoice, reference R1, with quantity, price and cost as given;
            // the report test reads these lines back.
            objInvoiceItems item = Stamp(new objInvoiceItems { invoiceItemID = Guid.NewGuid(), invoiceID = invoice, item = name, reference = "R1", quantity = quantity, price = price, cost = cost });
            item.InsertInvoiceItem(item);
        }

        Guid Payment(Guid invoice, decimal amount)
        {
            objInvoicePayment payment = Stamp(new objInvoicePayment { Invoice_Payment_Id_Number = Guid.NewGuid(), Invoice_Id_Number = invoice, Amount = amount, Memo = "Paid", Method = 1, Reference = "55" });
            // The payment number is asked of the payment object before the row is written, so the
            // insert carries it.
            payment.Payment_Number = payment.getPaymentIdNumber();
            payment.InsertInvoicePayment(payment);
            return payment.Invoice_Payment_Id_Number;
        }

        Guid Account(string name, int type, Guid parent)
        {
            // The tree test builds top-level accounts with Guid.Empty as parent; the type is
            // passed as a plain number.
            objAccount account = Stamp(new objAccount { Account_Id_Number = Guid.NewGuid(), Company_Id_Number = company, Account_Name = name, Account_Type = type, Parent_Id = parent });
            account.InsertAccount(account);
            return account.Account_Id_Number;
        }

        // A register entry, dated when it is made.
        Guid Entry(Guid account, int type, decimal amount, Guid referral, int referralType, int method)
        {
            objAccountTransaction entry = Stamp(new objAccountTransaction { Account_Transaction_Id_Number = Guid.NewGuid(), Account_Id_Number = account, Transaction_Type = type, Amount = amount, Referral_Id = referral, Referral_Type = referralType, Method = method, Ref_Number = "1001", Memo = "Entry" });
            // Stamp set CreationDate to the shared now; it is reset to the moment of the call so
            // that the before and after times of the register test bracket every entry.
            entry.CreationDate = DateTime.Now;
            entry.InsertAccountTransaction(entry);
            return entry.Account_Transaction_Id_Number;
        }

        Guid Supplier(string name, int terms)
        {
            // Address and name are read back by the supplier test; terms are the caller's.
            objSupplier supplier = Stamp(new objSupplier { Supplier_Id_Number = Guid.NewGuid(), Company_Id_Number = company, Name = name, Code = "TD", Payment_Terms = terms, Address = "9 Mill Rd", Status = 1 });
            supplier.InsertSupplier(supplier);
            return supplier.Supplier_Id_Number;
        }

        // A supplier's bill: its amounts in tbl_Invoice, its dates and status in tbl_Supplier_Invoices.
        Guid Bill(Guid supplier, int number, decimal total, decimal tax, int dueDaysAgo, int status = 1)
        {
            // The bill's amounts go in as an invoice with no job and status 1, dated 10 days
            // before the due date: dueDaysAgo 10 gives a bill dated 20 days ago and due 10 days
            // ago, and a negative value gives a due date still ahead.
            Guid invoice = Invoice(Guid.Empty, number, 1, total, tax, now.AddDays(-dueDaysAgo - 10));
            // status goes only to the supplier-invoice row; its invoice row keeps status 1 from
            // Invoice.
            objSupplierInvoices bill = new objSupplierInvoices { Supplier_Invoice_Id_Number = Guid.NewGuid(), Supplier_Id_Number = supplier, Invoice_Id_Number = invoice, Bill_Date = now.AddDays(-dueDaysAgo - 10), Due_Date = now.AddDays(-dueDaysAgo), Billing_Terms = 1, Memo = "Bill " + number, Status = status };
            bill.InsertBill(bill);
            // The invoice's id is returned, not the supplier-invoice row's; callers that need the
            // latter get it through getInvoice, as the report test does.
            return invoice;
        }

        objEmployee Employee(string first, string last, int status)
        {
            // Pay rate 21.5 and the address are read back by the employee test; status is the
            // caller's, and that test expects 0 to count as active and 1 not.
            objEmployee employee = Stamp(new objEmployee { Employee_Id_Number = Guid.NewGuid(), Company_Id_Number = company, Legal_First_Name = first, Legal_Last_Name = last, Nickname = first, Address = "2 Oak St", Pay_Rate = 21.5m, Status = status });
            employee.Create_Employee(employee);
            return employee;
        }

        objEmployeeHours Hours(Guid employee)
        {
            // 7.5 hours of item Labour, reference L1, pay type 1; the employee test finds the
            // entry again from these same values.
            objEmployeeHours hours = Stamp(new objEmployeeHours { Employee_Job_Hours_Id_Number = Guid.NewGuid(), Employee_Id_Number = employee, Hours = 7.5m, Item_Name = "Labour", Reference_Number = "L1", Pay_Type = 1 });
            hours.InsertEmployeeHours(hours);
            return hours;
        }

        // Unbilled work on a job: an employee's hours, or an item from a supplier's bill.
        void Billable(Guid job, Guid hours, Guid supplierInvoice)
        {
            // A non-empty hours id makes a labour line (7.5 at 40, costing 21.5); otherwise a
            // grout line (3 at 12, costing 8) is written against supplierInvoice, which may be
            // Guid.Empty.
            if (hours != Guid.Empty)
            {
                objBillableHours labour = Stamp(new objBillableHours { Billable_Hours_Id_Number = Guid.NewGuid(), Employee_Job_Hours_Id_Number = hours, Job_Id_Number = job, Item_Name = "Labour", Quantity = 7.5m, Price = 40m, Cost = 21.5m, Billable = 1 });
                labour.InsertBillableHours(labour);
                return;
            }
            objBillableItems grout = Stamp(new objBillableItems { Billable_Item_Id_Number = Guid.NewGuid(), Supplier_Invoice_Id_Number = supplierInvoice, Job_Id_Number = job, Item_Name = "Grout", Quantity = 3, Price = 12m, Cost = 8m, Billable = 1 });
            grout.InsertBillableItem(grout);
        }

        [Fact]
        public void Employees_their_hours_todo_notes_and_billable_lines_are_written_and_listed()
        {
            // Only a handle for calls; the rows themselves come from Employee.
            objEmployee oEmployee = new objEmployee();
            Guid ann = Employee("Ann", "Lee", 0).Employee_Id_Number;
            // A second employee of status 1, so the lists below expect two employees in all and
            // one active.
            Employee("Bob", "Ray", 1);
            objEmployee loaded = oEmployee.Load_Employee(ann);
            Assert.Equal("2 Oak St", loaded.Address);
            Assert.Equal(21.5m, loaded.Pay_Rate);
            // Start_Date was never written, so it loads back as DateTime.MinValue until the update
            // sets it.
            Assert.Equal(DateTime.MinValue, loaded.Start_Date);
            loaded.Legal_First_Name = "Anne";
            loaded.Start_Date = new DateTime(2024, 2, 1);
            // Update_Employee is expected to report the one row it changed.
            Assert.Equal(1, oEmployee.Update_Employee(loaded, ann));
            loaded = oEmployee.Load_Employee(ann);
            Assert.Equal("Anne", loaded.Legal_First_Name);
            Assert.Equal(new DateTime(2024, 2, 1), loaded.Start_Date);
            // FullName is the updated first name and the last name joined by a space.
            Assert.Equal("Anne Lee", One(oEmployee.getAllActiveEmployeesSimple())["FullName"]);
            Assert.Equal(2, Count(oEmployee.getAllEmployeesSimple()));
            Assert.Equal(ann.ToString(), One(oEmployee.getAllActiveEmployeesDetailed())["Employee_Id_Number"].ToString());

            objEmployeeHours hours = Hours(ann);
            Guid logged = hours.Employee_Job_Hours_Id_Number;
            // The entry is found again from employee, hours, the shared now, reference and item
            // name.
            Assert.Equal(logged, hours.getEmployeeJobHoursId(ann, 7.5m, now, "L1", "Labour"));
            // Pay type 1 as stored reads back as the text Overtime.
            Assert.Equal("Overtime", hours.getPayTypeStatus(Int(hours.getEmployeeHours(ann), "Pay_Type")));

            Guid job = Job(Customer("Dunn Homes", 0), "Kitchen");
            objJobToDo todo = new objJobToDo { Job_Id_Number = job, Note = "Order tiles" };
            todo.InsertJobToDoItem(todo);
            Assert.Equal("Order tiles", One(todo.GetJobToDoItemsByJob(job))["Note"]);
            // One labour line from the logged hours and one grout line with no supplier invoice.
            Billable(job, logged, Guid.Empty);
            Billable(job, Guid.Empty, Guid.Empty);
            // Price 40 is the labour line's, the only billable hours row on the job.
            Assert.Equal(40m, Dec(new objBillableHours().getAllBillableHoursbyJob(job), "Price"));
            Assert.Equal("Grout", One(new objBillableItems().getAllBillableItemsbyJob(job))["Item_Name"]);

            // Deleting the only hours entry leaves none for the employee.
            hours.DeleteEmployeeHoursEntry(logged);
            Assert.Empty(hours.getEmployeeHours(ann).Rows);
            NoError();
        }

        [Fact]
        public void Supplier_bills_with_their_status_and_totals_and_AP_payments_with_their_register_entries()
        {
            objSupplier oSupplier = new objSupplier();
            Guid supplier = Supplier("Tile Depot", 2);
            // With one supplier, the simple and detailed lists give one row each, while
            // SupplierComboBox is expected to give two.
            Assert.Equal("Tile Depot", One(oSupplier.getAllSimpleSuppliers())["Name"]);
            Assert.Equal("9 Mill Rd", One(oSupplier.getAllDetailedSuppliers())["Address"]);
            Assert.Equal(2, Count(oSupplier.SupplierComboBox()));
            Assert.Equal(2, oSupplier.GetSupplierBillingTerms(supplier));
            objSupplier loaded = oSupplier.Load_Supplier(supplier);
            loaded.Name = "Tile Depot Inc";
            // The update is expected to touch one row; the new name is then read back by id.
            Assert.Equal(1, oSupplier.UpdateSupplier(loaded, supplier));
            Assert.Equal("Tile Depot Inc", oSupplier.getSupplierName(supplier));

            objSupplierInvoices oBills = new objSupplierInvoices();
            // tiles is 100 plus 8 tax, due 10 days ago; grout is 50 with no tax, due 45 days ago.
            Guid tiles = Bill(supplier, 5001, 100m, 8m, 10), grout = Bill(supplier, 5002, 50m, 0m, 45);
            // Both bills' totals with their tax: 108 + 50 = 158.
            Assert.Equal(158m, oSupplier.getSupplierBalance(supplier));
            Assert.Equal(2, Count(oBills.getUnpaidSupplierInvoices()));
            Assert.Equal(2, Count(oBills.getUnpaidSupplierInvoicesbySupplier(supplier)));
            // The all-suppliers list is expected with the 108 tiles bill first, and the
            // per-supplier list with 5002 second.
            Assert.Equal(108m, Convert.ToDecimal(oBills.getAllSupplierInvoices().Rows[0]["InvoiceTotal"]));
            Assert.Equal(5002, Convert.ToInt32(oBills.getAllSuppliersInvoices(supplier).Rows[1]["Invoice_Number"]));
            // Periods 1, 2 and 4 give 108, 50 and 0: tiles is 10 days past due, grout 45, and
            // nothing is older.
            Assert.Equal(new[] { 108m, 50m, 0m }, new[] { 1, 2, 4 }.Select(period => oBills.getSupplierAgedAccountsReceivableTotals(supplier, period)));
            // A bill not yet due is current, and one just over 30 days past due falls in 31-60.
            Guid yard = Supplier("Stone Yard", 0);
            // Due 5 days ahead, so its 20 is the only amount in period 0.
            Bill(yard, 5003, 20m, 0m, -5);
            Bill(yard, 5004, 30m, 0m, 30);
            // Nothing of this supplier is 1 to 30 days past due, so period 1 gives 0.
            Assert.Equal(new[] { 20m, 0m, 30m }, new[] { 0, 1, 2 }.Select(period => oBills.getSupplierAgedAccountsReceivableTotals(yard, period)));
            objSupplierInvoices bill = oBills.getInvoice(tiles);
            Assert.Equal("Bill 5001", bill.Memo);
            // The supplier-invoice id is found again from supplier, invoice id and the loaded bill
            // date.
            Assert.Equal(bill.Supplier_Invoice_Id_Number, oBills.GetSupplierInvoiceId(supplier, tiles, bill.Bill_Date));
            Assert.Equal(supplier, oBills.getSupplierIdFromInvoice(tiles));
            Assert.Equal("Tile Depot Inc", One(oBills.getSupplierInvoiceDetailed(tiles))["Name"]);
            bill.Memo = "Floor tiles";
            Assert.Equal(1, oBills.UpdateSupplierInvoice(bill));
            // The part-paid update touches one row and leaves status 7; the memo written just
            // before survives it.
            Assert.Equal(1, oBills.UpdateBilltoPartialPaymentStatus(tiles));
            Assert.Equal(7, oBills.getInvoice(tiles).Status);
            Assert.Equal("Floor tiles", oBills.getInvoice(tiles).Memo);

            // Paying the grout bill: the payment, its debit on the bank register, the bill paid.
            Guid bank = Account("Checking", 0, Guid.Empty);
            // Status 3 on the AP payment as built; the void below is expected to undo it along
            // with its register entry.
            objAPPayment payment = Stamp(new objAPPayment { AP_Payment_Id_Number = Guid.NewGuid(), Invoice_Id_Number = grout, Amount = 50m, Method = 1, Memo = "Grout", Reference = "1001", Status = 3 });
            Guid paid = payment.AP_Payment_Id_Number;
            payment.InsertAPPayment(payment);
            // A type-1 entry of 50 referring to the payment; the bank then reads -50, so type 1
            // lowers the balance.
            Guid entry = Entry(bank, 1, 50m, paid, JournalType.AP_Payment, 1);
            Assert.Equal(1, oBills.UpdateBilltoPaidStatus(grout));
            // Expected 0: grout is now paid and tiles part-paid, and neither counts; after the
            // void below, grout's 50 counts again.
            Assert.Equal(0m, oSupplier.getSupplierBalance(supplier));
            Assert.Equal(paid, payment.getAPPaymentID(grout));
            Assert.Equal(1, Count(payment.getAPPaymentsOnInvoice(grout)));
            // getAnyPayments totals the payments on an invoice: the one payment of 50.
            Assert.Equal(50m, payment.getAnyPayments(grout));
            Assert.Equal(grout, payment.getInvoiceIdFromAPPaymentId(paid));
            Assert.Equal("Tile Depot Inc", payment.getSupplierNamefromAPPaymentID(paid));
            Assert.Equal("Grout", One(payment.getSupplierPayments(supplier))["Memo"]);
            Assert.Equal(50m, Dec(payment.getAllSupplierPayments(), "Amount"));
            Assert.Equal("Checking", One(new objAccountTransaction().getSupplierPaymentAccountTransaction(paid))["Account_Name"]);
            Assert.Equal(-50m, new objAccount().GetAccountBalance(bank));

            // Voiding it voids the payment, its invoice and its register entry, and reopens the bill.
            Assert.Equal(1, payment.VoidPayment(paid));
            // Voiding leaves no payment counted on grout.
            Assert.Equal(0m, payment.getAnyPayments(grout));
            Assert.Equal(1, oBills.getInvoice(grout).Status);
            // The invoice row behind the bill is expected at status 2, read directly because no
            // object method returns it, while the supplier-invoice row is back at 1.
            Assert.Equal(2, Int(Sql("SELECT Status FROM tbl_Invoice WHERE Invoice_Id_Number=@p0", grout), "Status"));
            // The register entry is marked Reconcile_Status 2 and no longer counts, so the bank
            // returns to 0.
            Assert.Equal(2, Int(new objAccountTransaction().getAccountTransactionInformation(entry), "Reconcile_Status"));
            Assert.Equal(0m, new objAccount().GetAccountBalance(bank));
            // With tiles voided and grout reopened, only grout's 50 is left in the balance.
            Assert.Equal(1, oBills.voidSupplierInvoice(tiles));
            Assert.Equal(50m, oSupplier.getSupplierBalance(supplier));
            NoError();
        }

        [Fact]
        public void Sales_tax_codes_groups_invoices_and_payments_are_written_looked_up_and_totalled()
        {
            Guid bank = Account("Checking", 0, Guid.Empty), agency = Guid.NewGuid();
            // The agency's own account is made of type 1; state 14 is the state the other tests
            // read back as Illinois.
            objSalesTaxAgency oAgency = Stamp(new objSalesTaxAgency { Sales_Tax_Agency_Id_Number = agency, Account_Id_Number = Account("Sales Tax Payable", 1, Guid.Empty), Agency_Name = "Illinois Revenue", State = 14 });
            oAgency.InsertAgency(oAgency);

            objSalesTaxCode oCode = new objSalesTaxCode();
            Guid[] codes = { Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid() };
            // Three codes of 6.25, 1.5 and 1 percent, all under the one agency.
            for (int i = 0; i < 3; i++)
                oCode.InsertTaxCode(new objSalesTaxCode { Sales_Tax_Code_Id_Number = codes[i], Sales_Tax_Agency_Id_Number = agency, Code_Name = "Code " + i, Percentage = new[] { 6.25m, 1.5m, 1m }[i], Note = "", Date = now });
            // Disabling the third code leaves two active; the first argument is passed as null.
            oCode.DisableTaxCode(null, codes[2]);
            Assert.Equal(2, Count(oCode.getAllActiveTaxCodes()));
            objSalesTaxCode county = oCode.Load_TaxCode(codes[1]);
            county.Note = "Cook";
            Assert.Equal(1, oCode.UpdateTaxCode(county, codes[1]));
            county = oCode.Load_TaxCode(codes[1]);
            Assert.Equal("Cook", county.Note);
            Assert.Equal(1.5m, county.Percentage);

            Guid group = Guid.NewGuid(), link = Guid.NewGuid();
            objSalesTaxGroup oGroup = new objSalesTaxGroup { Sales_Tax_Group_Id_Number = group, Group_Name = "Chicago", City = "Chicago", State = 14, Zip = "60601", County = "Cook", Date = now, Status = 0 };
            oGroup.InsertTaxGroup(oGroup);
            // The group links code 0 and code 2; the second link is then moved to code 1, giving
            // 6.25 + 1.5 = 7.75.
            oGroup.InsertTaxCodeGroups(Guid.NewGuid(), codes[0], group);
            oGroup.InsertTaxCodeGroups(link, codes[2], group);
            Assert.Equal(1, oGroup.UpdateTaxCodeGroups(link, codes[1], group));
            Assert.Equal(7.75m, oGroup.getSalesTaxGroupPercentageTotal(group));
            // Found by a lower-case name, the same now the group was inserted with, and status 0.
            Assert.Equal(group, oGroup.getSalesTaxGroupIdNumber("chicago", now, 0));
            // Two rows are expected for the one group, here and by agency, and none once the group
            // is disabled at the end.
            Assert.Equal(2, Count(oGroup.getAllActiveTaxGroupNames()));
            Assert.Equal(2, Count(oGroup.getAllTaxGroupsDetailedbyAgency(agency)));
            oGroup.Zip = "60602";
            Assert.Equal(1, oGroup.UpdateTaxGroup(oGroup, group));
            Assert.Equal("60602", oGroup.Load_TaxGroup(group).Zip);
            Assert.Equal("Chicago", One(oGroup.getAllTaxGroupsSimple())["Group_Name"]);

            // An invoice taxed under the group, and the tax paid to the agency in two parts.
            Guid invoice = Invoice(Job(Customer("Dunn Homes", 0), "Kitchen"), 1001, 1, 100m, 7.75m, now);
            objSalesTaxInvoice taxInvoice = new objSalesTaxInvoice { Sales_Tax_Invoice_Id_Number = Guid.NewGuid(), Invoice_Id_Number = invoice, Date = now, Status = 1, Sales_Tax_Group_Id_Number = group };
            Guid taxed = taxInvoice.Sales_Tax_Invoice_Id_Number;
            taxInvoice.InsertTaxInvoiceInfo(taxInvoice);
            Assert.Equal(7.75m, Dec(taxInvoice.getAllTaxInvoicesByAgency(agency), "Tax"));
            objSalesTaxPayment payment = new objSalesTaxPayment();
            // The tax is paid in parts of 5 and 2.75, each with its own type-1 register entry on
            // the bank and no referral; together 7.75.
            foreach (decimal part in new[] { 5m, 2.75m })
                payment.InsertTaxPaymentInfo(new objSalesTaxPayment { Sales_Tax_Payment_Id_Number = Guid.NewGuid(), Sales_Tax_Invoice_Id_Number = taxed, Account_Transaction_Id_Number = Entry(bank, 1, part, Guid.Empty, 0, 1), Amount_Paid = part });
            // Looked up by the invoice id, though the payments were written against the
            // tax-invoice id.
            Assert.Equal(7.75m, payment.getPaymentsOnInvoice(invoice));
            DataTable paidToAgency = payment.getPaymentsbyAgency(agency);
            Assert.Equal(2, Count(paidToAgency));
            Assert.Equal("Checking", paidToAgency.Rows[0]["Account_Name"]);

            // Re-reads the tax invoice's status after each update.
            Func<int> status = () => Int(taxInvoice.getAllTaxInvoicesByAgency(agency), "Status");
            // Part payment gives 7, paid 3 and unpaid 1; UpdateTaxInvoiceUnpaid takes the invoice
            // id, the other two the tax-invoice id.
            taxInvoice.UpdateTaxInvoicePartialPayment(taxed);
            Assert.Equal(7, status());
            taxInvoice.UpdateTaxInvoicePaid(taxed);
            Assert.Equal(3, status());
            taxInvoice.UpdateTaxInvoiceUnpaid(invoice);
            Assert.Equal(1, status());
            taxInvoice.Date = now.AddDays(1);
            Assert.Equal(1, taxInvoice.UpdateTaxInvoiceInfo(taxInvoice, taxed));
            // The stub stores dates with seven fractional digits, the full precision of a DateTime
            // tick, so now.AddDays(1) is expected to read back exactly equal.
            Assert.Equal(now.AddDays(1), Convert.ToDateTime(One(taxInvoice.getAllTaxInvoicesByAgency(agency))["Date"]));

            oGroup.DisableTaxGroup(oGroup, group);
            Assert.Empty(oGroup.getAllActiveTaxGroupNames().Rows);
            NoError();
        }

        [Fact]
        public void Accounts_are_listed_as_a_tree_and_their_register_gives_balances_by_date_and_type()
        {
            objAccount oAccount = new objAccount();
            // A three-level tree: Checking under Bank, Payroll under Checking.
            Guid bank = Account("Bank", 0, Guid.Empty), checking = Account("Checking", 0, bank), payroll = Account("Payroll", 0, checking);
            Account("Sales", 1, Guid.Empty);
            // A type-2 account disabled as soon as it is made; DisableAccount is expected to
            // report one row.
            Assert.Equal(1, oAccount.DisableAccount(Account("Supplies", 2, Guid.Empty)));
            // Five accounts in all: the full lists give 5, GetTaxAccounts 2, and the active bank
            // list 4, leaving out the disabled one.
            Assert.Equal(5, Count(oAccount.GetAccounts()));
            Assert.Equal(2, Count(oAccount.GetTaxAccounts()));
            Assert.Equal(5, Count(oAccount.GetAllAccounts()));
            Assert.Equal(5, Count(oAccount.GetBankAccounts()));
            Assert.Equal(4, Count(oAccount.GetActiveBankAccounts()));
            // Active accounts in tree order, each level indented two more spaces; the disabled
            // account is absent.
            Assert.Equal(new[] { "Bank", "  Checking", "    Payroll", "Sales" }, oAccount.Load_Accounts().Rows.Cast<DataRow>().Select(r => r["Account_Name"]));
            Assert.Equal("Payroll", oAccount.getAccountName(payroll));
            Assert.Equal(checking, oAccount.GetAccountInformation(payroll).Parent_Id);

            objAccountTransaction register = new objAccountTransaction();
            // before and after bracket the four entries, since Entry dates each at its own call.
            DateTime before = DateTime.Now;
            // A deposit (type 0) of 500 with referral type 3; its random referral is read back
            // from the register below.
            Guid deposit = Entry(checking, 0, 500m, Guid.NewGuid(), 3, 0);
            Entry(checking, 0, 200m, Guid.NewGuid(), 0, 0);
            Entry(checking, 1, 150m, Guid.NewGuid(), 0, 1);
            // A fourth entry of 20 is voided at once.
            Assert.Equal(1, register.VoidTransaction(Entry(checking, 0, 20m, Guid.NewGuid(), 0, 0)));
            DateTime after = DateTime.Now;
            // 500 + 200 - 150 = 550; the voided 20 is not counted.
            Assert.Equal(550m, oAccount.GetAccountBalance(checking));
            // This balance comes back as text and is expected to be 570, which does count the
            // voided 20: 500 + 200 + 20 - 150.
            Assert.Equal(570m, decimal.Parse(register.getAccountBalance(checking)));
            // All four entries fall in the range, the voided one included.
            Assert.Equal(4, Count(register.getAllAccountTransactionsByDate(before, after)));
            // Deposits up to after total 500 + 200 = 700 without the voided 20, and debits total
            // 150.
            Assert.Equal(700m, register.getAllAccountDepositsBalanceUpToDate(after));
            Assert.Equal(150m, register.getAllAccountDebitsBalanceUpToDate(after));

            // Row 0 is expected to be the first deposit, so the register comes back in the order
            // the entries were made.
            DataRow first = register.getAccountTransactions(checking).Rows[0];
            Assert.Equal(deposit.ToString(), first["Account_Transaction_Id_Number"].ToString());
            // The entry is found again from type 0, its stored CreationDate and amount 500.
            Assert.Equal(deposit.ToString(), One(register.getAccountTransaction(0, Convert.ToDateTime(first["CreationDate"]), 500m))["Account_Transaction_Id_Number"].ToString());
            // Referral_Id comes back as text and is parsed into a Guid.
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
            // User_Id_Number is typed Guid and Date_Created DateTime so those values keep their
            // types; the rest are object columns.
            foreach (string column in new[] { "User_Id_Number", "Username", "Passwd", "Status", "Role", "First_Name", "Last_Name", "Date_Created" })
                users.Columns.Add(column, column == "User_Id_Number" ? typeof(Guid) : column == "Date_Created" ? typeof(DateTime) : typeof(object));
            // The first user takes the test's user id, which Load_User is expected to return.
            users.Rows.Add(user, "ann", "s3cret", 0, 1, "Ann", "Lee", now);
            users.Rows.Add(Guid.NewGuid(), "bob", "pw", 0, 0, "Bob", "Ray", now);
            objCompany.Insert_Users(users);
            objCompany.Attach_Database_Users(company, users);

            objUser oUser = new objUser();
            // Looked up in capitals though stored lower-case; the test expects a match.
            objUser ann = oUser.Load_User("ANN");
            Assert.Equal(user, ann.User_Id_Number);
            // The creation date is expected back exactly, through the stub's seven-digit date
            // text.
            Assert.Equal(now, ann.Date_Created);
            Assert.Equal(1, oUser.Update_User_QuickNote("ann", "Call Dunn Homes"));
            Assert.Equal("Call Dunn Homes", oUser.Select_User_QuickNote("ann"));
            Assert.Equal("Ray", One(oUser.Select_User("bob"))["Last_Name"]);
            // The deleted user then gives no rows.
            oUser.Delete_User("bob");
            Assert.Empty(oUser.Select_User("bob").Rows);

            // Load_Company takes the id as a string and fills static fields read next.
            objCompany.Load_Company(company.ToString());
            Assert.Equal("office@acme.example", objCompany.Email);
            // Six company types are expected.
            Assert.Equal(6, Count(objCompany.Select_Company_Types()));
            Assert.Equal("Acme", One(new objMaster_Database().Load_Available_Databases())["Company_Name"]);
            // Deleting the company is expected to remove it from the available databases and empty
            // tbl_Company_Users, read directly.
            objCompany.Delete_Company(company);
            Assert.Empty(new objMaster_Database().Load_Available_Databases().Rows);
            Assert.Empty(Sql("SELECT User_Id_Number FROM tbl_Company_Users").Rows);

            // Insert_Company_Database reads these static fields, so they are set first.
            objCompanyDatabase.Database_Name = "Acme";
            objCompanyDatabase.Database_Location = "Data";
            objCompanyDatabase.Database_Status = "Open";
            new objMaster_Database().Insert_Company_Database();
            DataRow database = One(Sql("SELECT Database_Name, Database_Connection_String FROM tbl_Database"));
            Assert.Equal("Acme", database["Database_Name"]);
            // Only the start of the stored connection string is compared.
            Assert.StartsWith("initial catalog=QWNtZQ==.fdb;", database["Database_Connection_String"].ToString());

            objStatement statement = new objStatement { CreationDate = new DateTime(2024, 3, 1) };
            statement.CreateStatement(statement);
            // The date goes in as text in the SQL (SQLite keeps that text); nothing reads it back as a date.
            Assert.Equal(new DateTime(2024, 3, 1), Convert.ToDateTime(One(Sql("SELECT CAST(Creation_Date AS TEXT) AS Created FROM tbl_Statement WHERE Statement_Id_Number=1"))["Created"]));

            // A multi-row VALUES list, both ids bound by position.
            Exec("INSERT INTO tbl_Item_Category (Item_Category_Id_Number, Name) VALUES (@p0, 'Tile'), (@p1, 'Labour')", Guid.NewGuid(), Guid.NewGuid());
            Assert.Equal(2, Count(new objItemCategory().GetAllItemCategories()));
            // State 14 is expected to read as Illinois; the list holds 51 states, the last
            // abbreviated WY.
            Assert.Equal("Illinois", new objState().getStateName(14));
            Assert.Equal(51, Count(new objState().getAllStates()));
            Assert.Equal("WY", objCompanyDatabase.Load_States().Rows[50]["Abbrev"]);
            NoError();
        }

        [Fact]
        public void Schema_update_runs_its_27_statements_without_an_error_and_keeps_the_rows()
        {
            // Runs over tables the constructor already filled; under the stub, its ALTER COLUMN
            // statements only check that table and column exist, and the company's address is read
            // back after it.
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
            // Kitchen gets 1001 open at 108, 45 days old, and 1002 paid (status 3) at 216, 40 days
            // old.
            Guid old = Invoice(kitchen, 1001, 1, 100m, 8m, now.AddDays(-45));
            Invoice(kitchen, 1002, 3, 200m, 16m, now.AddDays(-40));
            // Porch gets 1003 open at 50, 10 days old, and 1004 of status 9 at 30, 5 days old;
            // another customer's 1005 is open at 70, 100 days old.
            Invoice(porch, 1003, 1, 50m, 0m, now.AddDays(-10));
            Invoice(porch, 1004, 9, 30m, 0m, now.AddDays(-5));
            Invoice(Job(Customer("Vale Ltd", 0), "Roof"), 1005, 1, 70m, 0m, now.AddDays(-100));
            Func<DataTable, int[]> numbers = t => t.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["Invoice_Number"])).ToArray();

            // Only open invoices past due, newest first: 1003, 1001, 1005; the status-9 1004 is
            // not listed.
            Assert.Equal(new[] { 1003, 1001, 1005 }, numbers(oInvoice.getAllPastDueInvoices()));
            // Both kitchen invoices, the paid one too, newer 1002 first.
            Assert.Equal(new[] { 1002, 1001 }, numbers(oInvoice.getAllInvoicesByJob(kitchen)));
            // Four invoices for the customer across both jobs.
            Assert.Equal(4, Count(oInvoice.getAllInvoicesByCustomer(dunn)));
            Guid supplier = Supplier("Tile Depot", 0);
            Bill(supplier, 5001, 40m, 0m, 3);
            // The bill's invoice has no job, yet it is expected to be found by supplier.
            Assert.Equal(5001, Int(oInvoice.getAllInvoicesBySupplier(supplier), "Invoice_Number"));
            Assert.Equal(dunn, oInvoice.getCustomerIdFromInvoice(old));
            // Found again from job, name and create date; the last argument is 0 as a float.
            Assert.Equal(old, oInvoice.getInsertedInvoiceId(kitchen, "Invoice 1001", now.AddDays(-45), 0f));

            // Aged receivables: not yet due, 1-30, 31-60, 61-90 and 91+ days past due.
            Func<Guid, Guid, decimal[]> aged = (customer, job) => oInvoice.getCustomerAgedAccountsReceivableTotals(customer, job).Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["Amount"])).ToArray();
            // For the customer, 1003's 50 in 1-30 and 1001's 108 in 31-60; paid 1002 and status-9
            // 1004 count nowhere. With Guid.Empty as customer, the job alone selects.
            Assert.Equal(new[] { 0m, 50m, 108m, 0m, 0m }, aged(dunn, Guid.Empty));
            Assert.Equal(new[] { 0m, 50m, 0m, 0m, 0m }, aged(Guid.Empty, porch));
            Assert.Equal(new[] { 0m, 0m, 108m, 0m, 0m }, aged(dunn, kitchen));

            // Open (1) and partly paid (9) invoices, by date range, and as Invoice_Payment asks for them.
            Func<DataTable, int[]> sorted = t => numbers(t).OrderBy(n => n).ToArray();
            // With dates, open and partly paid invoices created in the last 60 days of any
            // customer; 1005 at 100 days is outside and the paid 1002 is not open.
            Assert.Equal(new[] { 1001, 1003, 1004 }, sorted(oInvoice.getCustomerWithInvoices(true, now.AddDays(-60), now, Guid.Empty, Guid.Empty)));
            // A 20-day window and one customer narrow it to 1003 and 1004.
            Assert.Equal(new[] { 1003, 1004 }, sorted(oInvoice.getCustomerWithInvoices(true, now.AddDays(-20), now, dunn, Guid.Empty)));
            // false ignores the dates, passed as null.
            Assert.Equal(new[] { 1001, 1003, 1004 }, sorted(oInvoice.getCustomerWithInvoices(false, null, null, dunn, Guid.Empty)));
            // Naming the job narrows it to the porch invoices.
            Assert.Equal(new[] { 1003, 1004 }, sorted(oInvoice.getCustomerWithInvoices(false, null, null, dunn, porch)));

            // Due on receipt 30 days ago: the 1-30 band, not none.
            Guid ames = Customer("Ames Co", 0);
            // Created exactly 30 days before now with terms 0; the query runs a moment later, so
            // its 25 is expected in band 1-30.
            Invoice(Job(ames, "Deck"), 1006, 1, 25m, 0m, now.AddDays(-30));
            Assert.Equal(new[] { 0m, 25m, 0m, 0m, 0m }, aged(ames, Guid.Empty));
            NoError();
        }

        [Fact]
        public void Report_queries_no_report_uses_return_the_rows_their_comments_describe()
        {
            // A customer with an open, a paid and a refund invoice; a payment deposited, one not.
            Exec("UPDATE tbl_Company SET City='Springfield', State=14, Zip='62701'");
            Guid dunn = Customer("Dunn Homes", 0), kitchen = Job(dunn, "Kitchen");
            // A second customer with no invoices, counted by the customer report.
            Customer("Vale Ltd", 0);
            // open is 108 at 45 days (status 1), paid 216 (status 3), refund 20 (status 4).
            Guid open = Invoice(kitchen, 1001, 1, 100m, 8m, now.AddDays(-45)), paid = Invoice(kitchen, 1002, 3, 200m, 16m, now.AddDays(-20)), refund = Invoice(kitchen, 1003, 4, 20m, 0m, now.AddDays(-5));
            Item(open, "Tile", 2, 50m, 30m);
            // The paid invoice's 216 is deposited below; the 30 on the open invoice stays
            // undeposited.
            Guid deposited = Payment(paid, 216m), undeposited = Payment(open, 30m);
            Guid bank = Account("Checking", 0, Guid.Empty), deposit = Guid.NewGuid();
            Exec("INSERT INTO tbl_Bank_Deposit (Deposit_Id_Number, Account_Id_Number, Amount, CreationDate, Memo, Status) VALUES (@p0, @p1, 216, @p2, 'Friday', 0)", deposit, bank, now);
            // The link table carries the payment id in two columns, both bound to @p2.
            Exec("INSERT INTO tbl_Payment_Deposits (Payment_Deposits_Id, Deposit_Id_Number, Invoice_Payment_Id, Invoice_Payment_Id_Number) VALUES (@p0, @p1, @p2, @p2)", Guid.NewGuid(), deposit, deposited);
            // Materials (type 1) and Sales (type 0), then transactions of 40 and 60 in Materials
            // and 10 in Sales.
            Exec("INSERT INTO tbl_Bank_Transaction_Category (Bank_Transaction_Category_Id, Company_Id_Number, Name, Type) VALUES (1, @p0, 'Materials', 1), (2, @p0, 'Sales', 0)", company);
            Exec("INSERT INTO tbl_Bank_Transaction (Bank_Transaction_Category_Id, Amount) VALUES (1, 40), (1, 60), (2, 10)");
            // A credit of 20 from the refund invoice, status 10, read back by the credit-status
            // query.
            objCustomerCredit credit = Stamp(new objCustomerCredit { Customer_Credit_Id_Number = Guid.NewGuid(), Customer_Id_Number = dunn, Invoice_Id_Number = refund, Amount = 20m, Status = 10 });
            credit.InsertCustomerCredit(credit);
            Assert.Equal(Guid.Empty, credit.GetCustomerCreditIdByInvoiceId(open));   // an invoice with no credit
            objCustomerCreditUse used = Stamp(new objCustomerCreditUse { Customer_Credit_Use_Id_Number = Guid.NewGuid(), Customer_Credit_Id_Number = credit.Customer_Credit_Id_Number, Invoice_Id_Number = open, Memo = "Credit", Amount = 20m });
            used.InsertCustomerCreditUse(used);
            // A type-0 register entry of 20 referring to the open invoice, method 2.
            Entry(bank, 0, 20m, open, 3, 2);
            objEstimates estimate = Stamp(new objEstimates { estimateID = Guid.NewGuid(), jobID = kitchen, estimateName = "Sink", estimateNumber = "1", estimateCreateDate = now, estimateExipryDate = now.AddDays(30) });
            estimate.InsertEstimate(estimate);
            // Four sinks at cost 2.5 give the ExtCost of 10 expected from Load_Estimate.
            objEstimateItems sink = Stamp(new objEstimateItems { estimateItemID = Guid.NewGuid(), estimateID = estimate.estimateID, item = "Sink", quantity = 4, price = 5m, cost = 2.5m });
            sink.InsertEstimateItem(sink);

            // A supplier's bill paid by check, and its credit (status 4) used on the bill.
            Guid supplier = Supplier("Tile Depot", 0);
            // The supplier's state is written as the text 14.
            Exec("UPDATE tbl_Supplier SET State='14'");
            // bill is 60, due 3 days ago; creditBill is 15, due a day ago, its supplier-invoice
            // row at status 4.
            Guid bill = Bill(supplier, 5001, 60m, 0m, 3), creditBill = Bill(supplier, 5002, 15m, 0m, 1, 4);
            Item(bill, "Grout", 3, 25m, 20m);
            Item(creditBill, "Broken tile", 1, 15m, 15m);
            objAPPayment ap = Stamp(new objAPPayment { AP_Payment_Id_Number = Guid.NewGuid(), Invoice_Id_Number = bill, Amount = 60m, Method = 1, Memo = "Grout", Reference = "1001", Status = 3 });
            ap.InsertAPPayment(ap);
            // A type-1 debit of 60 for the AP payment, the one check the check queries find.
            Entry(bank, 1, 60m, ap.AP_Payment_Id_Number, JournalType.AP_Payment, 1);
            objSupplierCredit supplierCredit = Stamp(new objSupplierCredit { Supplier_Credit_Id_Number = Guid.NewGuid(), Supplier_Id_Number = supplier, Invoice_Id_Number = creditBill, Amount = 15m, Status = 10 });
            supplierCredit.InsertSupplierCredit(supplierCredit);
            objSupplierCreditUse supplierUse = Stamp(new objSupplierCreditUse { Supplier_Credit_Use_Id_Number = Guid.NewGuid(), Supplier_Credit_Id_Number = supplierCredit.Supplier_Credit_Id_Number, Invoice_Id_Number = bill, Memo = "Credit", Amount = 15m });
            supplierUse.InsertSupplierCreditUse(supplierUse);
            Entry(bank, 0, 15m, bill, 0, 2);
            // Billable needs the supplier-invoice row's id, so it is looked up from the bill's
            // invoice id.
            Billable(kitchen, Guid.Empty, new objSupplierInvoices().getInvoice(bill).Supplier_Invoice_Id_Number);
            // A new employee's logged hours become a billable labour line on the job.
            Billable(kitchen, Hours(Employee("Ann", "Lee", 0).Employee_Id_Number).Employee_Job_Hours_Id_Number, Guid.Empty);

            BankSQL bankSql = new BankSQL();
            // Row 1 of the chart, not row 0, is checked for the company name.
            Assert.Equal("Acme", Rows(bankSql.Chart_Of_Accounts()).Rows[1]["Company_Name"]);
            // Category id given as text: 1 totals 40 + 60 = 100, and a non-number gives 0 rather
            // than failing.
            Assert.Equal(100m, bankSql.Get_Account_Totals("1"));
            Assert.Equal(0m, bankSql.Get_Account_Totals("x"));
            // The one deposit row carries the state name and the customer's name.
            DataRow depositRow = One(bankSql.Get_All_Deposits());
            Assert.Equal("Illinois", depositRow["StateName"]);
            Assert.Equal("Dunn Homes", depositRow["CustomerName"]);
            DataRow checkRow = One(bankSql.Get_All_Payments());
            Assert.Equal("Tile Depot", checkRow["Name"]);
            Assert.Equal("Checking", checkRow["Account_Name"]);
            // All three bank transactions are listed.
            Assert.Equal(3, Count(bankSql.Get_Bank_Transactions()));
            Assert.Equal(60m, Dec(bankSql.Get_Basic_Check(), "Amount"));
            Assert.Equal(20m, Dec(bankSql.Get_Invoice_Credit_Transactions(open.ToString()), "Amount"));
            Assert.Equal(10, Int(bankSql.Get_Invoice_Credit_Status(refund.ToString()), "Status"));
            Assert.Equal(15m, Dec(bankSql.Get_SupplierInvoice_Credit_Transactions(bill.ToString()), "Amount"));
            Assert.Equal("IL", One(new CompanySQL().Load_Company_Information())["State"]);

            CustomerSQL customers = new CustomerSQL();
            // Both customers, the one with no invoices included.
            Assert.Equal(2, Count(customers.Load_All_Customers_Report()));
            Assert.Equal(1003, Int(customers.Load_All_Customers_Refunds(), "Invoice_Number"));
            Assert.Equal(1001, Int(customers.Load_All_Customers_With_Open_Invoices(), "Invoice_Number"));
            Assert.Equal(2, Count(customers.Load_All_Customers_With_Paid_Invoices_SubReport()));
            Assert.Equal("Dunn Homes", customers.Get_Customer_By_ID(dunn));
            Assert.Equal("Dunn Homes", customers.Get_Customer_By_InvoiceID(paid));
            Assert.Equal(1003, Int(customers.Load_All_Customer_Credits(), "Invoice_Number"));
            Assert.Equal(1001, Int(customers.Load_All_Customer_Credits_Used(), "Invoice_Number"));
            // Period 2 holds the open invoice's 108, 45 days past due.
            Assert.Equal(108m, customers.Get_Customer_AR_Amount(dunn, 2));
            Assert.Equal(2, Count(customers.Load_All_Customers_With_Open_And_Paid_Invoices()));
            Assert.Equal("Tile Depot", One(customers.Load_All_Customers_UnBilled_Items())["Name"]);
            Assert.Equal("Ann", One(customers.Load_All_Customers_UnBilled_Hours())["Nickname"]);
            Assert.Equal(2, Count(customers.Load_Invoice_Payments()));
            Assert.Equal(10m, Dec(customers.Load_Estimate(), "ExtCost"));

            InvoiceSQL invoices = new InvoiceSQL();
            Assert.Equal("Dunn Homes", invoices.Get_Customer_From_Invoice_Number(open));
            Assert.Equal(2, Count(invoices.Get_Invoice_Payments()));
            // The deposited payment has a deposit link; the 30 with none reads as undeposited.
            Assert.False(invoices.Get_Fund_Is_Undeposited(deposited.ToString()));
            Assert.True(invoices.Get_Fund_Is_Undeposited(undeposited.ToString()));
            Assert.Equal("Tile", One(invoices.Load_Invoice())["Item_Name"]);
            Assert.Equal(30m, Dec(invoices.Get_Invoice_Payment_Simple(open), "Amount"));
            // Summed over rows: 100 + 200 + 20 = 320, the customer's invoice totals without tax,
            // across open, paid and refund.
            Assert.Equal(320m, Rows(new SalesSQL().Sales_By_Customer()).Rows.Cast<DataRow>().Sum(r => Convert.ToDecimal(r["Total"])));

            SuppliersSQL suppliers = new SuppliersSQL();
            Assert.Equal("IL", One(suppliers.Load_All_Suppliers())["Abbrev"]);
            // Two open bills are expected for the supplier.
            Assert.Equal(2, Count(suppliers.Load_All_Suppliers_Open_Bills()));
            Assert.Equal("Tile Depot", suppliers.Get_Supplier_By_APPaymentID(ap.AP_Payment_Id_Number));
            Assert.Equal(15m, Dec(suppliers.Load_All_Suppliers_Credits(), "Amount"));
            Assert.Equal(5001, Int(suppliers.Load_All_Suppliers_Credits_Used(), "Invoice_Number"));
            // Both bill items, Grout and Broken tile, are listed as purchased.
            Assert.Equal(2, Count(suppliers.Load_All_Suppliers_Items_Purchased()));
            // One row is expected here, the credit bill's item.
            Assert.Equal("Broken tile", One(suppliers.Load_All_Suppliers_Invoice())["Item_Name"]);
            NoError();
        }
    }
}
