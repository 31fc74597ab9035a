/*
 * Books seeds one company with a customer, a job and a bank account, keeps their ids in static
 * fields and shows the main window. Its Open clicks the menus, Rows and Run send SQL whose @p
 * parameters are all typed as unique identifiers, and Answering answers the message boxes an
 * action shows; CreditTests uses these helpers too. Each InvoiceTests test runs inside a
 * TestDatabase block, calls Books.Start, fills the invoice form through its handlers and saves. It
 * then compares the stored invoice, line, tax, billable and payment rows, with Num formatting the
 * numbers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cyrofen.Backend;
using Cyrofen.Backend.Objects;
using Cyrofen.Bank.Payments;
using Cyrofen.Customers.Jobs.Invoices;
using Xunit;

namespace Cyrofen.Tests
{
    /// <summary>
    /// A company with a customer, a job and a bank account, the forms opened from the main
    /// window's menu, and the rows they write.
    /// </summary>
    static class Books
    {
        /// <summary>
        /// Static and replaced by every Start call, so a test must call Start before reading them.
        /// </summary>
        public static Guid Customer, Job, Account;

        public static Primary_Screen Start()
        {
            // The static company id is set before Insert_Company, which receives it as the new
            // key; the account below is tied to the same id.
            objCompany.Company_Id_Number = Guid.NewGuid();
            objCompany.Company_Name = "Acme Plumbing";
            Current_User.User_Id_Number = Guid.NewGuid();
            objCompany.Insert_Company(objCompany.Company_Id_Number, "Acme Plumbing", "1", DateTime.Today, "", "", "", "", "", "", "");
            // Net30 terms and an address that the view test expects on the invoice form.
            objCustomer c = new objCustomer { Customer_Id_Number = Guid.NewGuid(), Company_Name = "Cedar Homes", Address = "1 Elm St", City = "Reno", State = "NV", Zip = "89501", Billing_Terms = (int)BillingTerm.Net30 };
            c.Insert_Customer(c);
            Customer = c.Customer_Id_Number;
            objJob j = new objJob { Job_Id_Number = Guid.NewGuid(), customerID = Customer, jobName = "Kitchen", creationDate = DateTime.Now, modifiedDate = DateTime.Now, jobStartDate = DateTime.Now, jobEndDate = DateTime.Now };
            j.CreateJob(j);
            Job = j.Job_Id_Number;
            objAccount a = new objAccount { Account_Id_Number = Guid.NewGuid(), Company_Id_Number = objCompany.Company_Id_Number, Account_Name = "Checking", Account_Type = (int)AccountType.BankAccount, CreationDate = DateTime.Now, ModifiedDate = DateTime.Now };
            a.InsertAccount(a);
            Account = a.Account_Id_Number;
            // The main window starts its network check (a BackgroundWorker) with no context of the
            // test's, so the check runs on the thread pool and the test need not wait for it.
            System.Threading.SynchronizationContext test = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            Primary_Screen main = new Primary_Screen();
            // The test's context is restored right after the window is built, so only the
            // constructor runs without it.
            System.Threading.SynchronizationContext.SetSynchronizationContext(test);
            main.Show();
            return main;
        }

        /// <summary>Clicks Menu → Entry on the main window and returns the form it opened.</summary>
        public static T Open<T>(Primary_Screen main, string Menu, string Entry) where T : Form
        {
            // Reads the menu through the form's mnuPrimary field; Single fails on a missing or
            // repeated caption, and Last returns the newest child of type T.
            MenuStrip menu = FormDriver.Get<MenuStrip>(main, "mnuPrimary");
            ToolStripMenuItem top = menu.Items.Cast<ToolStripMenuItem>().Single(i => i.Text == Menu);
            top.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == Entry).PerformClick();
            return main.MdiChildren.OfType<T>().Last();
        }

        public static DataTable Rows(string sql, params object[] values)
        {
            SqlCeCommand cmd = new SqlCeCommand();
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.Add(new SqlCeParameter("@p" + i, SqlDbType.UniqueIdentifier)).Value = values[i];
            return new Cyrofen.Backend.Database.Database().SQL_SELECT(sql, cmd);
        }

        public static void Run(string sql, params object[] values)
        {
            SqlCeCommand cmd = new SqlCeCommand();
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.Add(new SqlCeParameter("@p" + i, SqlDbType.UniqueIdentifier)).Value = values[i];
            // Same parameter rule as Rows; the statement runs through the backend's SQL_INSERT.
            new Cyrofen.Backend.Database.Database().SQL_INSERT(sql, cmd);
        }

        /// <summary>A sales tax group of one 8% code.</summary>
        public static Guid TaxGroup()
        {
            // Three inserts: the group, one 8% code and the row linking them; the returned group
            // id is what the forms select in their sales tax combo.
            Guid group = Guid.NewGuid(), code = Guid.NewGuid();
            Run("INSERT INTO tbl_Sales_Tax_Group (Sales_Tax_Group_Id_Number, Group_Name, Status) VALUES (@p0, 'Reno', 0)", group);
            Run("INSERT INTO tbl_Sales_Tax_Code (Sales_Tax_Code_Id_Number, Code_Name, Percentage, Status) VALUES (@p0, 'NV', 8, 0)", code);
            Run("INSERT INTO tbl_Sales_Tax_Code_Groups (Sales_Tax_Code_Groups_Id_Number, Sales_Tax_Code_Id_Number, Sales_Tax_Group_Id_Number) VALUES (@p0, @p1, @p2)", Guid.NewGuid(), code, group);
            return group;
        }

        /// <summary>An unpaid invoice of the given total (no tax) on the job, or on another job of the customer.</summary>
        public static Guid Invoice(int Number, decimal Total, Guid? OnJob = null)
        {
            // Unpaid, dated today, with no lines and no tax; the view test adds its own lines.
            objInvoice i = new objInvoice { invoiceID = Guid.NewGuid(), jobID = OnJob ?? Job, invoiceNumber = Number, invoiceName = "Work", status = (int)InvoiceStatus.Unpaid, total = Total, invoiceCreateDate = DateTime.Today, creationDate = DateTime.Now, modifiedDate = DateTime.Now };
            i.InsertInvoice(i);
            return i.invoiceID;
        }

        public static void Pick(Form form, string combo, object value, string handler)
        {
            // Like the estimate helper, but the handler name is given in full, since some handlers
            // carry a suffix such as _1.
            FormDriver.Get<ComboBox>(form, combo).SelectedValue = value;
            FormDriver.Raise(form, handler);
        }

        /// <summary>
        /// Runs the action, answering each message box it shows with the named button; returns
        /// the boxes' captions and texts.
        /// </summary>
        public static List<string> Answering(string Button, Action action)
        {
            List<string> shown = new List<string>();
            // A Windows Forms timer ticks through the message loop, so a box shown by the action
            // is answered from inside its own modal loop; every 100 ms each modal form is recorded
            // and answered.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    shown.Add(f.Text);
                    // Every private string field of the box is collected, which picks up the
                    // message text wherever that box type keeps it; some entries may be null.
                    shown.AddRange(f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                                    .Where(x => x.FieldType == typeof(string)).Select(x => (string)x.GetValue(f)));
                    // Ampersands are stripped so "&Yes" matches "Yes"; a box without that button
                    // is closed instead.
                    Button b = f.Controls.OfType<Button>().FirstOrDefault(x => x.Text.Replace("&", "") == Button);
                    if (b != null) b.PerformClick(); else f.Close();
                }
            };
            timer.Start();
            // finally stops the timer even when the action throws, so it cannot answer boxes from
            // a later step.
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return shown;
        }

        public static void CloseAll()
        {
            // A snapshot is taken first, because disposing removes forms from OpenForms during the
            // loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
        }
    }

    public class InvoiceTests
    {
        /// <summary>
        /// customDataGridView1 is the invoice's line grid.
        /// </summary>
        static DataGridView Grid(Form f) { return FormDriver.Get<DataGridView>(f, "customDataGridView1"); }

        /// <summary>Types a value into a line's cell as the user would: begin edit, value, end edit.</summary>
        static void Type(Invoice f, int row, string column, object value)
        {
            DataGridView grid = Grid(f);
            // Rows.Add inserts above the blank row, so the row at this index becomes a real line
            // and the blank row moves down.
            if (grid.Rows[row].IsNewRow)
                grid.Rows.Add();                        // typing in the blank row makes it a line
            grid.CurrentCell = grid.Rows[row].Cells[column];
            // Unlike FormDriver.Raise, this passes the grid as sender and the current cell's
            // coordinates, and sets the value between begin and end edit, as typing would.
            FormDriver.Invoke(f, "dataGridView1_CellBeginEdit", grid, new DataGridViewCellCancelEventArgs(grid.CurrentCell.ColumnIndex, row));
            grid.Rows[row].Cells[column].Value = value;
            FormDriver.Invoke(f, "dataGridView1_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.CurrentCell.ColumnIndex, row));
        }

        /// <summary>Opens Create Invoice, picks the customer and job and names the invoice.</summary>
        static Invoice Create(Primary_Screen main, string answer = "No")
        {
            // Customer first, then job; the job pick can show a box, answered with the given text
            // ("No" by default), and the billed-hours test answers "Yes" and then finds the job's
            // billable rows offered.
            Invoice f = Books.Open<Invoice>(main, "Invoices", "Create Invoice");
            Books.Pick(f, "cbxCustomerName", Books.Customer, "cbxCustomerName_SelectionChangeCommitted");
            Books.Answering(answer, () => Books.Pick(f, "cbxJobName", Books.Job, "cbxJobName_SelectionChangeCommitted"));
            FormDriver.Get<TextBox>(f, "txtInvoiceName").Text = "Kitchen cabinets";
            return f;
        }

        /// <summary>
        /// Returns the captured texts so tests can look for "Save was successful!".
        /// </summary>
        static List<string> Save(Invoice f) { return Books.Answering("OK", () => FormDriver.Raise(f, "btnSaveChanges_Click")); }

        /// <summary>A stored value as text, numbers without trailing zeros.</summary>
        public static string Num(object v) { decimal d; return decimal.TryParse(Convert.ToString(v), out d) ? (d / 1.0000000000000000000000000000m).ToString() : Convert.ToString(v); }

        static Guid Saved(Invoice f) { return FormDriver.Get<Guid>(f, "inInvoice_Id"); }

        [Fact]
        public void InvoiceSavedWithTwoLinesAndATaxGroupHasItsRowsAndTotals()
        {
            using (new TestDatabase())
            {
                Primary_Screen main = Books.Start();
                // CAB costs 100 with a 50% markup, so its line is priced 150 and taxed.
                Books.Run("INSERT INTO tbl_Items (Item_Id_Number, Reference_Number, Name, Cost, GP_Percentage, Taxable) VALUES (@p0, 'CAB', 'Cabinet', 100, 50, 1)", Guid.NewGuid());
                Guid group = Books.TaxGroup();

                Invoice f = Create(main);
                // The reference typed in lower case still finds the item, and the line becomes
                // Cabinet at 150.
                Type(f, 0, "Item", "cab");                  // taxed catalogue item: 100 + 50% = 150
                Type(f, 1, "Description", "Fitting");        // no price yet when the tax group is picked
                // Picking the group while a priceless Fitting line is present must show no box.
                Assert.Empty(Books.Answering("OK", () => Books.Pick(f, "cbxSalesTax", group, "cbxSalesTax_SelectionChangeCommitted_1")));
                Type(f, 1, "Quantity", "2");
                Type(f, 1, "Price", "40");                   // untaxed: 2 x 40 = 80
                Type(f, 0, "Quantity", "2");                 // the tax follows the new extended price
                // 2 × 150 = 300 at 8% gives 24; back at 1, 150 at 8% gives 12.
                Assert.Equal(24m, Convert.ToDecimal(Grid(f).Rows[0].Cells["TaxAmount"].Value));
                Type(f, 0, "Quantity", "1");
                Assert.Equal(12m, Convert.ToDecimal(Grid(f).Rows[0].Cells["TaxAmount"].Value));
                Assert.Contains("Save was successful!", Save(f));
                f.DatabaseChangeEvent(null, EventArgs.Empty);  // the timer's refresh after the save's write
                Books.Answering("No", () => Books.Pick(f, "cbxJobName", Books.Job, "cbxJobName_SelectionChangeCommitted"));
                Assert.False(FormDriver.Get<Button>(f, "btnSaveChanges").Enabled);   // saved once: no second insert
                // After the refresh and the second job pick, the three combos still hold the
                // customer, the job and the group.
                Assert.Equal(new object[] { Books.Customer, Books.Job, group }, new[] { "cbxCustomerName", "cbxJobName", "cbxSalesTax" }.Select(c => FormDriver.Get<ComboBox>(f, c).SelectedValue));

                DataRow inv = Books.Rows("SELECT * FROM tbl_Invoice").Rows.Cast<DataRow>().Single();
                // Total 150 + 2 × 40 = 230 without the 12 tax; the cost is the cabinet's 100 since
                // Fitting has none, and 130 matches (230 − 100) / 100.
                Assert.Equal("1001 Kitchen cabinets 1 230 12 100 130", string.Join(" ", new[] { "Invoice_Number", "Description", "Status", "Total", "Tax", "Cost", "Average_GP" }.Select(c => Num(inv[c]))));
                Assert.Equal(Saved(f), new Guid(inv["Invoice_Id_Number"].ToString()));
                // Ordered by name: the catalogue line keeps its 50 markup and its 12 tax, while
                // the typed line has no tax or GP.
                Assert.Equal(new[] { "Cabinet 1 150 12 50", "Fitting 2 40 0 0" },
                             Books.Rows("SELECT * FROM tbl_Invoice_Items ORDER BY Item_Name").Rows.Cast<DataRow>()
                                  .Select(r => string.Join(" ", new[] { "Item_Name", "Quantity", "Price", "Tax", "GP_Percentage" }.Select(c => Num(r[c])))));
                // The group is linked to the saved invoice through tbl_Sales_Tax_Invoice.
                Assert.Equal(group.ToString(), Books.Rows("SELECT Sales_Tax_Group_Id_Number FROM tbl_Sales_Tax_Invoice WHERE Invoice_Id_Number=@p0", Saved(f)).Rows[0][0].ToString());

                FormDriver.Raise(f, "btnDeliverEstimate_Click");
                // The print handler adds one Print_Invoice to the form.
                Assert.Single(f.Controls.OfType<Cyrofen.Helpers.Print_Invoice>());
                Books.CloseAll();
            }
        }

        /// <summary>Opens View Invoice and picks the invoice in its list.</summary>
        static Invoice View(Primary_Screen main, Guid id)
        {
            // Setting the lookup's EditValue loads that invoice into the form.
            Invoice f = Books.Open<Invoice>(main, "Invoices", "View Invoice");
            FormDriver.Get<DevExpress.XtraEditors.LookUpEdit>(f, "cbxInvoice").EditValue = id;
            return f;
        }

        /// <summary>
        /// Each row as "Status:BilledInvoice", joined with spaces; a billed row reads "1:" followed
        /// by the invoice id.
        /// </summary>
        static string Billed(string table) { return string.Join(" ", Books.Rows("SELECT Status, BilledInvoice FROM " + table).Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1])); }

        [Fact]
        public void BilledHoursAndItemsAreMarkedWithTheInvoiceAndUnmarkedByItsVoid()
        {
            using (new TestDatabase())
            {
                Primary_Screen main = Books.Start();
                // Three billable hours at cost 15 and two items at cost 5, both billable and with
                // Status 0.
                Books.Run("INSERT INTO tbl_Billable_Hours (Billable_Hours_Id_Number, Job_Id_Number, Item_Name, Reference_Number, Quantity, Cost, Billable, Status) VALUES (@p0, @p1, 'Plumber', 'HRS', 3, 15, 1, 0)", Guid.NewGuid(), Books.Job);
                Books.Run("INSERT INTO tbl_Billable_Items (Billable_Items_Id_Number, Job_Id_Number, Item_Name, Reference_Number, Quantity, Cost, Billable, Status) VALUES (@p0, @p1, 'Pipe', 'PIPE', 2, 5, 1, 0)", Guid.NewGuid(), Books.Job);

                Invoice f = Create(main, "Yes");
                DataGridView offered = FormDriver.Get<DataGridView>(f, "dgvBillableItem");
                // Cell 3 of the offer grid holds the name; both rows are ticked and then added as
                // lines.
                Assert.Equal(new[] { "Plumber", "Pipe" }, offered.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[3].Value));
                foreach (DataGridViewRow r in offered.Rows) r.Cells[0].Value = true;
                FormDriver.Raise(f, "btnAddItems_Click");
                Type(f, 0, "Price", "20");                     // the hours at 3 x 20; the pipe stays 2 x 5
                Assert.Contains("Save was successful!", Save(f));
                Guid id = Saved(f);
                // 60 + 10 = 70; the pipe's price comes over as its cost of 5.
                Assert.Equal("70", Num(Books.Rows("SELECT Total FROM tbl_Invoice").Rows[0][0]));
                Assert.Equal("1:" + id, Billed("tbl_Billable_Hours"));
                Assert.Equal("1:" + id, Billed("tbl_Billable_Items"));

                // A payment of 70 on the bank account whose Referral_Id is the invoice, so the
                // void has a transaction to change.
                objAccountTransaction paid = new objAccountTransaction { Account_Transaction_Id_Number = Guid.NewGuid(), Account_Id_Number = Books.Account, Referral_Id = id, Referral_Type = 3, Amount = 70, CreationDate = DateTime.Now, ModifiedDate = DateTime.Now };
                paid.InsertAccountTransaction(paid);

                f = View(main, id);
                // "Yes" confirms the void.
                Books.Answering("Yes", () => FormDriver.Raise(f, "btnVoidInvoice_Click"));
                Assert.Equal((long)InvoiceStatus.Voided, Convert.ToInt64(Books.Rows("SELECT Status FROM tbl_Invoice").Rows[0][0]));
                // The void sets both billable rows back to Status 0.
                Assert.StartsWith("0:", Billed("tbl_Billable_Hours"));
                Assert.StartsWith("0:", Billed("tbl_Billable_Items"));
                // The payment row's Reconcile_Status reads 2 after the void.
                Assert.Equal("2", Num(Books.Rows("SELECT Reconcile_Status FROM tbl_Account_Transaction").Rows[0][0]));
                Books.CloseAll();
            }
        }

        [Fact]
        public void SavedInvoiceReopenedInViewShowsItsLinesAndCustomer()
        {
            using (new TestDatabase())
            {
                Primary_Screen main = Books.Start();
                // A second customer, so the address check shows that the form took the invoice's
                // own customer.
                objCustomer other = new objCustomer { Customer_Id_Number = Guid.NewGuid(), Company_Name = "Aspen Builders", Address = "9 Oak Ave", City = "Elko", State = "NV", Zip = "89801" };
                other.Insert_Customer(other);
                // The stored total is 130, but the form works its total out from the lines.
                Guid id = Books.Invoice(1001, 130);
                foreach (string[] line in new[] { new[] { "Cabinet", "1", "100", "8" }, new[] { "Fitting", "2", "15", "0" } })
                {
                    // Cabinet 1 × 100 with a tax of 8, and Fitting 2 × 15 untaxed.
                    objInvoiceItems item = new objInvoiceItems { invoiceItemID = Guid.NewGuid(), invoiceID = id, item = line[0], reference = "", quantity = decimal.Parse(line[1]), price = decimal.Parse(line[2]), tax = decimal.Parse(line[3]), creationDate = DateTime.Now, modifiedDate = DateTime.Now };
                    item.InsertInvoiceItem(item);
                }

                Invoice f = View(main, id);
                Assert.Equal(new[] { "Cabinet 1 $100 $100 8 1", "Fitting 2 $15 $30 0 " },
                             Grid(f).Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => string.Join(" ",
                                 new[] { "Description", "Quantity", "Price", "ExtPrice", "TaxAmount", "Taxed" }.Select(c => Convert.ToString(r.Cells[c].Value).Replace("¤", "$").Replace(".00", "")))));
                // 100 + 2 × 15 = 130, plus the 8 tax, gives 138.
                Assert.Equal(138m.ToString("C"), FormDriver.Get<TextBox>(f, "txtTotal").Text);
                Assert.Equal("1 Elm St", FormDriver.Get<TextBox>(f, "txtAddress").Text);
                Books.CloseAll();
            }
        }

        [Fact]
        public void AcceptPaymentFromAnInvoiceRecordsAPaymentForIt()
        {
            using (new TestDatabase())
            {
                Primary_Screen main = Books.Start();
                // A second job with its own invoice 1001 of 40, so the payment panel must pick the
                // viewed invoice's job and row, not these.
                objJob other = new objJob { Job_Id_Number = Guid.NewGuid(), customerID = Books.Customer, jobName = "Porch", creationDate = DateTime.Now, modifiedDate = DateTime.Now, jobStartDate = DateTime.Now, jobEndDate = DateTime.Now };
                other.CreateJob(other);
                Books.Invoice(1001, 40, other.Job_Id_Number);
                Guid id = Books.Invoice(1002, 100);

                Invoice f = View(main, id);
                // The payment button adds one Invoice_Payment panel preset to the invoice's
                // customer, job and current row.
                FormDriver.Raise(f, "btnInvoicePayment_Click");
                Invoice_Payment pay = f.Controls.OfType<Invoice_Payment>().Single();
                Assert.Equal(Books.Customer, FormDriver.Get<ComboBox>(pay, "cbxCustomer").SelectedValue);
                Assert.Equal(Books.Job, FormDriver.Get<ComboBox>(pay, "cbxJob").SelectedValue);
                DataGridView rows = FormDriver.Get<DataGridView>(pay, "dgvInvoices");
                Assert.Equal(id.ToString(), rows.CurrentRow.Cells["InvoiceID"].Value.ToString());

                FormDriver.Get<TextBox>(pay, "txtReference").Text = "Check 310";
                // Paying the full 100 due marks the invoice Paid.
                FormDriver.Get<TextBox>(pay, "txtAmount").Text = "100";
                List<string> shown = Books.Answering("OK", () => FormDriver.Raise(pay, "btnAcceptPayment_Click"));
                Assert.Contains("Payment applied successfully!", shown);
                // Single asserts exactly one payment row, tied to the viewed invoice.
                DataRow pmt = Books.Rows("SELECT * FROM tbl_Invoice_Payments").Rows.Cast<DataRow>().Single();
                Assert.Equal(id.ToString(), pmt["Invoice_Id_Number"].ToString());
                Assert.Equal("100", Num(pmt["Amount"]));
                Assert.Equal((long)InvoiceStatus.Paid, Convert.ToInt64(Books.Rows("SELECT Status FROM tbl_Invoice WHERE Invoice_Id_Number=@p0", id).Rows[0][0]));
                Books.CloseAll();
            }
        }
    }
}
