/*
 * Drives the supplier credit list, the Supplier_Credit form, Create_Vendor and the Credit_Supplier
 * panel through their event handlers, then checks grids, labels and tables. Start seeds a company
 * and a current user; Supplier and Credit write data straight through the backend objects.
 * Handlers open forms without returning them, so Opened looks them up among the open forms. After
 * a write, tests call DatabaseChangeEvent themselves to reload a form before reading its grid.
 * CloseAll disposes every open form before each TestDatabase scope ends.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Cyrofen.Backend;
using Cyrofen.Backend.Objects;
using Cyrofen.Bank.Register;
using Cyrofen.Helpers;
using Cyrofen.Vendors;
using Cyrofen.Vendors.Credits;
using Xunit;

namespace Cyrofen.Tests
{
    /// <summary>
    /// The supplier credit list, the supplier credit form, Create_Vendor and the Credit_Supplier
    /// panel, driven as a user drives them.
    /// </summary>
    public class SupplierCreditTests
    {
        /// <summary>
        /// Last picks the most recently opened form of that type. It throws if none is open.
        /// </summary>
        static T Opened<T>() where T : Form { return Application.OpenForms.OfType<T>().Last(); }

        static void CloseAll()
        {
            // The forms are copied to a list first because disposing a form removes it from
            // Application.OpenForms while it is being walked.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
        }

        static void Start()
        {
            // Loading the inserted company sets objCompany.Company_Id_Number, which Supplier and
            // the bank account in the refund test read. Start must therefore run before either of
            // them.
            Guid company = Guid.NewGuid();
            objCompany.Insert_Company(company, "Acme Builders", "", DateTime.Today, "", "1 Main St", "555-0100", "555-0101", "office@acme.example", "", "");
            objCompany.Load_Company(company.ToString());
            Current_User.User_Id_Number = Guid.NewGuid();
        }

        static Guid Supplier(string name)
        {
            // Every text field is given an empty string instead of null. The insert must report 1.
            objSupplier s = new objSupplier { Supplier_Id_Number = Guid.NewGuid(), Company_Id_Number = objCompany.Company_Id_Number, Name = name, Code = "", Account_Number = "", Address = "4 Mill Rd", BillingAddress = "", Office_Phone = "", Office_Fax = "", Email_Address = "", Salesman_Name = "", Salesman_Phone = "", Salesman_Cell = "", Salesman_Email = "", Note = "" };
            Assert.Equal(1, s.InsertSupplier(s));
            return s.Supplier_Id_Number;
        }

        /// <summary>A kept credit, as Supplier_Credit and Credit_Supplier leave it; returns its invoice id.</summary>
        static Guid Credit(Guid supplier, int number, decimal amount)
        {
            // A credit invoice with no job, with status Credit and the given total.
            objInvoice inv = new objInvoice { invoiceID = Guid.NewGuid(), jobID = Guid.Empty, invoiceNumber = number, invoiceName = "Return", status = (int)InvoiceStatus.Credit, total = amount, invoiceCreateDate = DateTime.Now, creationDate = DateTime.Now, modifiedDate = DateTime.Now, poNumber = "", note = "", private_note = "", details_note = "" };
            Assert.Equal(1, inv.InsertInvoice(inv));
            // A bill with status 4 ties the invoice to the supplier.
            objSupplierInvoices bill = new objSupplierInvoices { Supplier_Invoice_Id_Number = Guid.NewGuid(), Supplier_Id_Number = supplier, Invoice_Id_Number = inv.invoiceID, Bill_Date = DateTime.Now, Due_Date = DateTime.Now, Memo = "Credit Invoice", Status = 4 };
            bill.InsertBill(bill);
            // The credit carries the full amount with status Unknown. The invoice id is returned
            // because the list grid is searched by it.
            objSupplierCredit sc = new objSupplierCredit { Supplier_Credit_Id_Number = Guid.NewGuid(), Supplier_Id_Number = supplier, Invoice_Id_Number = inv.invoiceID, Amount = amount, CreationDate = DateTime.Now, ModifiedDate = DateTime.Now, Status = (int)CreditStatus.Unknown };
            Assert.Equal(1, sc.InsertSupplierCredit(sc));
            return inv.invoiceID;
        }

        static DataGridViewRow Row(DataGridView grid, Guid invoice)
        {
            // Column 7 of the list grid holds the invoice id. Single throws unless exactly one row
            // matches.
            return grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[7].Value.ToString() == invoice.ToString());
        }

        [Fact]
        public void SupplierCreatedThroughCreateVendorIsOfferedInTheSupplierList()
        {
            using (new TestDatabase())
            {
                Start();
                Primary_Screen main = new Primary_Screen();
                main.Show();
                // Opens the list from the main window's Suppliers menu, as a user would.
                ToolStripMenuItem menu = FormDriver.Get<MenuStrip>(main, "mnuPrimary").Items.OfType<ToolStripMenuItem>().Single(m => m.Text == "Suppliers");
                menu.DropDownItems.OfType<ToolStripItem>().Single(m => m.Text == "Supplier Credits").PerformClick();
                Manage_Supplier_Credits list = Opened<Manage_Supplier_Credits>();
                // With no credits listed, the grid shows a single label prompting the user to
                // create one.
                Label info = FormDriver.Get<DataGridView>(list, "dgvCredits").Controls.OfType<Label>().Single();
                Assert.Equal("Please Create a Supplier Credit", info.Text);
                // With no credit listed, Void, Refund and a double-click do nothing.
                foreach (string handler in new[] { "btnVoid_Click", "btnRefundSupplier_Click", "dgvCredits_DoubleClick" })
                    FormDriver.Raise(list, handler);
                // Clicking the label opens Supplier_Credit as an MDI child of the main window.
                FormDriver.Invoke(info, "OnClick", EventArgs.Empty);
                Supplier_Credit form = Opened<Supplier_Credit>();
                Assert.Same(main, form.MdiParent);

                ComboBox suppliers = FormDriver.Get<ComboBox>(form, "cbxCustomer");
                // Index 0 is the "Create a New Supplier" entry, and committing it opens
                // Create_Vendor.
                suppliers.SelectedIndex = 0;
                FormDriver.Raise(form, "cbxCustomer_SelectionChangeCommitted");
                Create_Vendor vendor = Opened<Create_Vendor>();
                FormDriver.Get<TextBox>(vendor, "txtName").Text = "Pine Lumber";
                FormDriver.Get<TextBox>(vendor, "txtAddress").Text = "4 Mill Rd" + Environment.NewLine + "Bend, OR 97701";
                FormDriver.Get<ComboBox>(vendor, "cbxPaymentTerms").SelectedValue = (int)BillingTerms.Net30;
                // A successful save disposes the vendor form.
                FormDriver.Raise(vendor, "btnSave_Click");
                Assert.True(vendor.IsDisposed);

                // Reloads the supplier combo. The placeholder stays first, with the new supplier
                // after it.
                form.DatabaseChangeEvent(null, EventArgs.Empty);
                Assert.Equal(new[] { "-  Create a New Supplier  -", "Pine Lumber" }, ((DataTable)suppliers.DataSource).Rows.Cast<DataRow>().Select(r => r["Name"].ToString()));
                suppliers.SelectedIndex = 1;
                FormDriver.Raise(form, "cbxCustomer_SelectionChangeCommitted");
                // Picking the supplier fills the address with both typed lines. The terms chosen
                // in Create_Vendor, Net 30, are stored with the supplier.
                Assert.Equal("4 Mill Rd" + Environment.NewLine + "Bend, OR 97701", FormDriver.Get<TextBox>(form, "txtAddress").Text);
                Assert.Equal((int)BillingTerms.Net30, new objSupplier().GetSupplierBillingTerms(new Guid(suppliers.SelectedValue.ToString())));
                CloseAll();
            }
        }

        [Fact]
        public void CreditCreatedAndKeptShowsInTheListWithItsAmount()
        {
            using (new TestDatabase())
            {
                Start();
                Supplier("Pine Lumber");
                Manage_Supplier_Credits list = new Manage_Supplier_Credits();
                list.Show();
                FormDriver.Raise(list, "btnCreate_Click");
                Supplier_Credit form = Opened<Supplier_Credit>();
                // Index 1 is the single supplier, after the placeholder entry.
                FormDriver.Get<ComboBox>(form, "cbxCustomer").SelectedIndex = 1;
                FormDriver.Raise(form, "cbxCustomer_SelectionChangeCommitted");
                FormDriver.Get<TextBox>(form, "txtInvoiceName").Text = "Returned studs";
                DataGridView items = FormDriver.Get<DataGridView>(form, "dgvItems");
                items.Rows.Add();
                items.CurrentCell = items.Rows[0].Cells["Price"];
                // The begin and end edit handlers are invoked with null args around the typed
                // values. They work from the current cell, which is set before each pair.
                FormDriver.Invoke(form, "dgvItems_CellBeginEdit", null, null);
                items.Rows[0].Cells["Description"].Value = "2x4 studs";
                items.Rows[0].Cells["Quantity"].Value = "3";
                items.Rows[0].Cells["Price"].Value = "12.50";
                FormDriver.Invoke(form, "dgvIteml_CellEndEdit", null, null);
                items.CurrentCell = items.Rows[0].Cells["Cost"];  // the cost typed after the price
                FormDriver.Invoke(form, "dgvItems_CellBeginEdit", null, null);
                items.Rows[0].Cells["Cost"].Value = "10.00";
                Assert.Empty(FormDriver.AnsweringDialogs(() => FormDriver.Invoke(form, "dgvIteml_CellEndEdit", null, null)));  // the price "$12.50" passes the cell check
                // 3 × 12.50 = 37.50.
                Assert.Equal(37.5m.ToString("C"), FormDriver.Get<TextBox>(form, "txtTotal").Text);

                Assert.Contains("Save was successful!", FormDriver.AnsweringDialogs(() => FormDriver.Raise(form, "btnCreateCredit_Click")));
                DataRow credit = Books.Rows("SELECT L.Price, L.GP_Percentage, I.Average_GP FROM tbl_Invoice AS I INNER JOIN tbl_Invoice_Items AS L ON I.Invoice_Id_Number = L.Invoice_Id_Number WHERE I.Invoice_Id_Number=@p0", FormDriver.Get<Guid>(form, "inInvoice_Id")).Rows[0];
                // Price 12.50 over cost 10.00 gives a 25% markup, (12.50 − 10) / 10. That figure
                // is stored as the line's GP percentage and as the invoice average.
                Assert.Equal("12.5 25 25", string.Join(" ", credit.ItemArray.Select(InvoiceTests.Num)));
                form.DatabaseChangeEvent(null, EventArgs.Empty);  // the timer's refresh after the save's write
                Assert.Equal("Pine Lumber", FormDriver.Get<ComboBox>(form, "cbxCustomer").Text);
                FormDriver.Raise(form, "cbxCustomer_SelectionChangeCommitted");
                // Reselecting the supplier after the save leaves Create disabled.
                Assert.False(FormDriver.Get<Button>(form, "btnCreateCredit").Enabled);   // saved once: no second insert
                // The panel is docked inside the credit form. Keeping the credit disposes it.
                Credit_Supplier panel = form.Controls.OfType<Credit_Supplier>().Single();
                Assert.Equal(DockStyle.Right, panel.Dock);
                FormDriver.AnsweringDialogs(() => FormDriver.Raise(panel, "btnKeepCredit_Click"));
                Assert.True(panel.IsDisposed);

                list.DatabaseChangeEvent(null, EventArgs.Empty);
                DataGridViewRow row = FormDriver.Get<DataGridView>(list, "dgvCredits").Rows.Cast<DataGridViewRow>().Single();
                // Cells 2 to 6 show supplier name, credit number 1001, amount $37.50, $0 and
                // $37.50. The number was never typed, so 1001 is the one the form offered.
                Assert.Equal(new[] { "Pine Lumber", "1001", 37.5m.ToString("C"), 0m.ToString("C"), 37.5m.ToString("C") },
                             new[] { 2, 3, 4, 5, 6 }.Select(i => row.Cells[i].Value.ToString()));
                CloseAll();
            }
        }

        /// <summary>
        /// Lines are taxed on the extension their price gives, a line with no price yet is passed
        /// over when the tax group is picked again, and a credit numbered above 32767 is saved.
        /// </summary>
        [Fact]
        public void TaxedLineIsTaxedOnTheExtensionItsPriceGives()
        {
            using (new TestDatabase())
            {
                Start();
                Supplier("Pine Lumber");
                // A taxable catalogue item costing 4 with a 0 markup.
                Books.Run("INSERT INTO tbl_Items (Item_Id_Number, Reference_Number, Name, Cost, GP_Percentage, Taxable) VALUES (@p0, 'BOLT', 'Bolt', 4, 0, 1)", Guid.NewGuid());
                Guid group = Books.TaxGroup();
                Supplier_Credit form = new Supplier_Credit("Create", Guid.Empty);
                form.Show();
                FormDriver.Get<ComboBox>(form, "cbxCustomer").SelectedIndex = 1;
                FormDriver.Raise(form, "cbxCustomer_SelectionChangeCommitted");
                Books.Pick(form, "cbxSalesTax", group, "cbxSalesTax_SelectionChangeCommitted_1");
                DataGridView items = FormDriver.Get<DataGridView>(form, "dgvItems");
                items.Rows.Add();
                items.CurrentCell = items.Rows[0].Cells["Price"];
                FormDriver.Invoke(form, "dgvItems_CellBeginEdit", null, null);
                items.Rows[0].Cells["Quantity"].Value = "3";
                items.Rows[0].Cells["Price"].Value = "12.50";
                items.Rows[0].Cells["Taxed"].Value = true;
                FormDriver.Invoke(form, "dgvIteml_CellEndEdit", null, null);
                // 3 × 12.50 = 37.50, and 8% of that is 3.
                Assert.Equal(3m, Convert.ToDecimal(items.Rows[0].Cells["TaxAmount"].Value));   // 8% of 37.50

                items.Rows.Add();                                   // a catalogue item at cost (markup 0) is priced and taxed on its cost
                items.CurrentCell = items.Rows[1].Cells["Item"];
                FormDriver.Invoke(form, "dgvItems_CellBeginEdit", null, null);
                items.Rows[1].Cells["Item"].Value = "BOLT";
                FormDriver.Invoke(form, "dgvIteml_CellEndEdit", null, null);
                // With no markup the price equals the cost, 4. Tax is 8% of 4, which is 0.32.
                Assert.Equal(4m.ToString("C") + " 0.32", items.Rows[1].Cells["ExtPrice"].Value + " " + items.Rows[1].Cells["TaxAmount"].Value);
                items.Rows[items.Rows.Add()].Cells["Description"].Value = "Washers";   // a line with no price yet when the group is picked again
                // Picking the group again retaxes the lines, and the priceless Washers line raises
                // no dialog.
                Assert.Empty(FormDriver.AnsweringDialogs(() => Books.Pick(form, "cbxSalesTax", group, "cbxSalesTax_SelectionChangeCommitted_1")));
                FormDriver.Get<TextBox>(form, "txtInvoiceName").Text = "Returned bolts";
                // 40000 exceeds 32767, and the saved number reads back unchanged.
                FormDriver.Get<TextBox>(form, "txtInvoiceNumber").Text = "40000";
                Assert.Contains("Save was successful!", FormDriver.AnsweringDialogs(() => FormDriver.Raise(form, "btnCreateCredit_Click")));
                Assert.Equal("40000", InvoiceTests.Num(Books.Rows("SELECT Invoice_Number FROM tbl_Invoice").Rows[0][0]));
                CloseAll();
            }
        }

        [Fact]
        public void RefundFromTheListAddsARegisterEntryAndUsesUpTheCredit()
        {
            using (new TestDatabase())
            {
                Start();
                Guid supplier = Supplier("Pine Lumber");
                Guid invoice = Credit(supplier, 1001, 80m);
                // A bank account so the refund panel's bank combo has an entry at index 0.
                objAccount bank = new objAccount { Account_Id_Number = Guid.NewGuid(), Company_Id_Number = objCompany.Company_Id_Number, Account_Name = "Checking", Account_Type = (int)AccountType.BankAccount, Status = 0, CreationDate = DateTime.Now, ModifiedDate = DateTime.Now };
                Assert.Equal(1, bank.InsertAccount(bank));

                Manage_Supplier_Credits list = new Manage_Supplier_Credits();
                list.Show();
                DataGridView grid = FormDriver.Get<DataGridView>(list, "dgvCredits");
                // The refund acts on the row holding the current cell, so the row is found by its
                // invoice id.
                grid.CurrentCell = Row(grid, invoice).Cells[1];
                FormDriver.Raise(list, "btnRefundSupplier_Click");
                Credit_Supplier panel = list.Controls.OfType<Credit_Supplier>().Single();
                FormDriver.Get<ComboBox>(panel, "cbxBankAccount").SelectedIndex = 0;
                FormDriver.Get<TextBox>(panel, "txtReference").Text = "CHK-77";
                // The refund writes a register entry against the chosen account with the typed
                // reference.
                FormDriver.AnsweringDialogs(() => FormDriver.Raise(panel, "btnRefund_Click"));

                Account_Register register = new Account_Register();
                register.Show();
                FormDriver.Get<ComboBox>(register, "cbxBankAccount").SelectedIndex = 0;
                FormDriver.Raise(register, "cbxBankAccount_SelectedValueChanged");
                DataGridViewRow entry = FormDriver.Get<DataGridView>(register, "dgvAccount").Rows.Cast<DataGridViewRow>().Single();
                // One Deposit entry naming the supplier, with reference CHK-77 and $80.
                Assert.Equal(new[] { "Deposit", "Pine Lumber", "CHK-77", 80m.ToString("C") },
                             new[] { "Transaction_Type", "Company", "Ref_Number", "Deposit" }.Select(c => Convert.ToString(entry.Cells[c].Value)));
                list.DatabaseChangeEvent(null, EventArgs.Empty);
                // After the refund, cell 6 shows $0 left on the credit.
                Assert.Equal(0m.ToString("C"), Row(grid, invoice).Cells[6].Value);
                CloseAll();
            }
        }

        /// <summary>
        /// Two credits of one supplier, 100 with 30 spent on a bill and 50 unused: voiding the unused
        /// one leaves the other's 30 as it was, and the used one, opened, shows what is left.
        /// </summary>
        [Fact]
        public void UnusedCreditVoidsAndAUsedOneIsRefused()
        {
            using (new TestDatabase())
            {
                Start();
                Guid supplier = Supplier("Pine Lumber");
                Guid used = Credit(supplier, 1001, 100m);
                Guid unused = Credit(supplier, 1002, 50m);
                // 30 is spent from the supplier's credits on a bill id not otherwise used. The
                // grid later shows that 30 against the 100 credit.
                new objSupplierCreditUse().SpendCredit(supplier, Guid.NewGuid(), 30m);

                Manage_Supplier_Credits list = new Manage_Supplier_Credits();
                list.Show();
                DataGridView grid = FormDriver.Get<DataGridView>(list, "dgvCredits");
                grid.CurrentCell = Row(grid, unused).Cells[1];
                // The confirmation is answered "Yes". The unused credit's status becomes Voided.
                Assert.Contains("Credit voided successfully!", FormDriver.AnsweringDialogs(() => FormDriver.Raise(list, "btnVoid_Click"), "Yes"));
                Assert.Equal((int)CreditStatus.Voided, Convert.ToInt32(new objSupplierCredit().GetCreditInvoiceBySupplierId(supplier).Rows.Cast<DataRow>()
                    .Single(r => r["Invoice_Id_Number"].ToString() == unused.ToString())["Status"]));

                list.DatabaseChangeEvent(null, EventArgs.Empty);
                // The used credit still shows 30 used after the other was voided.
                Assert.Equal(30m.ToString("C"), Row(grid, used).Cells[5].Value);
                grid.CurrentCell = Row(grid, used).Cells[1];
                Assert.Contains("This credit has been used. You cannot void this credit.", FormDriver.AnsweringDialogs(() => FormDriver.Raise(list, "btnVoid_Click"), "Yes"));

                // The double-click opens the credit on the current row, the used one. Its label
                // shows 100 − 30 = 70 left.
                FormDriver.Raise(list, "dgvCredits_DoubleClick");
                Supplier_Credit view = Opened<Supplier_Credit>();
                Assert.Equal("Amount left: " + 70m.ToString("C"), FormDriver.Get<Label>(view, "lblCreditUsed2").Text);
                Assert.Equal("4 Mill Rd", FormDriver.Get<TextBox>(view, "txtAddress").Text);
                // Picking the unused credit in the lookup makes it the one printed. The print
                // control, docked right in the form, carries its invoice id as Report_Param.
                FormDriver.Get<DevExpress.XtraEditors.LookUpEdit>(view, "lueInvoice").EditValue = unused;   // another credit picked: it is the one printed
                FormDriver.Raise(view, "btnDeliverEstimate_Click");
                Print_Supplier_Credit_Invoice print = view.Controls.OfType<Print_Supplier_Credit_Invoice>().Single();
                Assert.Equal(DockStyle.Right, print.Dock);
                Assert.Equal(unused.ToString(), FormDriver.Get<string>(print, "Report_Param"));
                CloseAll();
            }
        }
    }
}
