/*
 * Checks the estimate form as the main window's menu opens it. Each test gets a database that the
 * fixture creates in a field initializer and seeds in its constructor, and Dispose drops it after
 * closing every open form. Open clicks a menu entry and returns the newest estimate child, while
 * Pick, Enter and PickItem fill the header and lines through the handlers the controls fire. Save
 * presses the save button and expects the form to close. Stored writes an estimate and its lines
 * directly, so the edit and delete tests start from known rows, and Select reads tables back for
 * the assertions.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
using System.Windows.Forms;
using Cyrofen.Backend.Objects;
using Cyrofen.Customers.Jobs.Estimates;
using Xunit;

namespace Cyrofen.Tests
{
    /// <summary>
    /// The estimate screen opened from the main window's Estimates menu: a customer's job, an 8%
    /// tax group and two catalogue items (PIPE: cost 10, 50% markup, taxable; LABOR: cost 20, 25%
    /// markup, not taxable).
    /// </summary>
    public class EstimateTests : IDisposable
    {
        /// <summary>
        /// Created before the constructor body runs, so the seeding writes into this test's
        /// database; Dispose releases it only after the forms are gone.
        /// </summary>
        readonly TestDatabase db = new TestDatabase();
        readonly Backend.Database.Database sql = new Backend.Database.Database();
        readonly Primary_Screen main;
        /// <summary>
        /// Set by the constructor; xUnit builds a new instance per test, so each test has its own
        /// ids.
        /// </summary>
        Guid customer, job, taxGroup;

        public EstimateTests()
        {
            objCompany.Company_Id_Number = Guid.NewGuid();
            objCompany.Insert_Company(objCompany.Company_Id_Number, "Builder Co", "", DateTime.Today, "", "1 Main St", "", "", "", "", "");
            Current_User.User_Id_Number = Guid.NewGuid();
            objCustomer c = new objCustomer { Customer_Id_Number = Guid.NewGuid(), Company_Name = "Acme Roofing" };
            Assert.Equal(1, c.Insert_Customer(c));
            customer = c.Customer_Id_Number;
            objJob j = new objJob { Job_Id_Number = Guid.NewGuid(), customerID = customer, jobName = "Roof" };
            Assert.Equal(1, j.CreateJob(j));
            job = j.Job_Id_Number;

            // One 8% code linked into one group gives the group an 8% rate: a 15.00 taxed line
            // carries 1.20.
            objSalesTaxCode code = new objSalesTaxCode { Sales_Tax_Code_Id_Number = Guid.NewGuid(), Code_Name = "State", Percentage = 8 };
            code.InsertTaxCode(code);
            objSalesTaxGroup group = new objSalesTaxGroup { Sales_Tax_Group_Id_Number = Guid.NewGuid(), Group_Name = "Local" };
            group.InsertTaxGroup(group);
            group.InsertTaxCodeGroups(Guid.NewGuid(), code.Sales_Tax_Code_Id_Number, group.Sales_Tax_Group_Id_Number);
            taxGroup = group.Sales_Tax_Group_Id_Number;

            // Prices come out as cost plus markup, PIPE 10 + 50% = 15 and LABOR 20 + 25% = 25,
            // which the later totals rely on.
            sql.SQL_INSERT("INSERT INTO tbl_Items (Item_Id_Number, Reference_Number, Name, Cost, GP_Percentage, Taxable) VALUES ('" + Guid.NewGuid() + "', 'PIPE', 'Copper pipe', 10, 50, 1), ('" + Guid.NewGuid() + "', 'LABOR', 'Labour hour', 20, 25, 0)", new SqlCeCommand());

            // The main window must be shown for its menu entries to open estimate forms as MDI
            // children.
            main = new Primary_Screen();
            main.Show();
        }

        public void Dispose()
        {
            // The open forms are copied to a list first, because disposing a form removes it from
            // Application.OpenForms while the loop walks it.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            db.Dispose();
        }

        Estimate Open(string entry)
        {
            // Single fails if the menu or entry text is missing or repeated; Last takes the
            // estimate just opened even when others are still open.
            ToolStripMenuItem menu = main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().Single(i => i.Text == "Estimates");
            menu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == entry).PerformClick();
            return main.MdiChildren.OfType<Estimate>().Last();
        }

        static void Pick(Estimate form, string combo, Guid value)
        {
            FormDriver.Get<ComboBox>(form, combo).SelectedValue = value;
            // Setting SelectedValue in code does not raise SelectionChangeCommitted, so the
            // handler is raised by a name built from the combo's name.
            FormDriver.Raise(form, combo + "_SelectionChangeCommitted");
        }

        /// <summary>Types the text into a cell of the item grid and leaves the cell.</summary>
        static void Enter(Estimate form, int row, string column, string text)
        {
            DataGridView grid = FormDriver.Get<DataGridView>(form, "customDataGridView1");
            grid.CurrentCell = grid.Rows[row].Cells[column];
            // BeginEdit(true) creates the editing control, and EndEdit commits its text through
            // the grid, so the form's own edit handlers recalculate the line.
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        /// <summary>Clicks the Item cell of a row and double-clicks the catalogue item in the list it opens.</summary>
        static void PickItem(Estimate form, int row, string reference)
        {
            DataGridView grid = FormDriver.Get<DataGridView>(form, "customDataGridView1");
            grid.CurrentCell = grid.Rows[row].Cells["Item"];
            // Column 0 of the given row is passed as the clicked cell; the click must show the
            // item list, which is asserted before picking from it.
            FormDriver.Raise(form, "customDataGridView1_CellClick", new DataGridViewCellEventArgs(0, row));
            DataGridView items = FormDriver.Get<DataGridView>(form, "dgvPnlItems");
            Assert.True(items.Visible);
            // Single fails unless exactly one listed item has the reference.
            items.CurrentCell = items.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["ReferenceNumber"].Value == reference).Cells["ReferenceNumber"];
            FormDriver.Raise(form, "dgvPnlItems_DoubleClick");
        }

        static void Save(Estimate form)
        {
            // The form closes only when the estimate and its lines are saved.
            FormDriver.AnsweringDialogs(() => FormDriver.Get<Button>(form, "btnSaveChanges").PerformClick());
            Assert.True(form.IsDisposed);
        }

        /// <summary>Estimate 1001 for the job, 8% tax group: one PIPE at 15.00 (tax 1.20) and one LABOR at 25.00.</summary>
        Guid Stored()
        {
            // Its figures agree with its lines: total 15 + 25 = 40, cost 10 + 20 = 30, tax 8% of
            // 15 = 1.20, and 33.33 matches (40 − 30) / 30; the expiry is seven days on.
            objEstimates est = new objEstimates { estimateID = Guid.NewGuid(), jobID = job, estimateNumber = "1001", estimateName = "Old roof", estimateCreateDate = DateTime.Today, estimateExipryDate = DateTime.Today.AddDays(7), status = 1, cost = 30, average_gp = 33.33m, total = 40, tax = 1.20m, note = "", private_note = "", details_note = "", Sales_Tax_Group_Id_Number = taxGroup };
            Assert.Equal(1, est.InsertEstimate(est));
            foreach (objEstimateItems line in new[] {
                new objEstimateItems { reference = "PIPE", item = "Copper pipe", quantity = 1, cost = 10, price = 15, gpPercentage = 50, tax = 1.20m },
                new objEstimateItems { reference = "LABOR", item = "Labour hour", quantity = 1, cost = 20, price = 25, gpPercentage = 25, tax = 0 } })
            {
                line.estimateItemID = Guid.NewGuid();
                line.estimateID = est.estimateID;
                Assert.Equal(1, line.InsertEstimateItem(line));
            }
            return est.estimateID;
        }

        /// <summary>Opens Edit Estimate and picks the only estimate from its list.</summary>
        Estimate OpenStored()
        {
            Estimate form = Open("Edit Estimate");
            // Selecting index 0 loads the only stored estimate, whose number then shows in the
            // title.
            FormDriver.Get<ComboBox>(form, "cbxEstimate").SelectedIndex = 0;
            Assert.Equal("Estimate: 1001", form.Text);
            return form;
        }

        DataTable Select(string query) { return sql.SQL_SELECT(query, new SqlCeCommand()); }

        [Fact]
        public void EstimateWithTwoLinesIsStoredWithItsTotals()
        {
            // Both items are picked before the quantity changes, so PIPE's tax is worked out again
            // when its quantity becomes 3.
            Estimate form = Open("Create Estimate");
            Pick(form, "cbxCustomerName", customer);
            Pick(form, "cbxJobName", job);
            Pick(form, "cbxSalesTax", taxGroup);
            FormDriver.Get<TextBox>(form, "txtEstimateName").Text = "New roof";
            PickItem(form, 0, "PIPE");
            PickItem(form, 1, "LABOR");
            Enter(form, 0, "Quantity", "3");
            Save(form);

            // PIPE: 3 x 15.00 = 45.00, tax 3.60; LABOR: 1 x 25.00, untaxed. Cost 3 x 10 + 20 = 50.
            DataRow est = Select("SELECT * FROM tbl_Estimate").Rows.Cast<DataRow>().Single();
            Assert.Equal(70m, Convert.ToDecimal(est["Total"]));
            Assert.Equal(3.60m, Convert.ToDecimal(est["Tax"]));
            Assert.Equal(50m, Convert.ToDecimal(est["Cost"]));
            // 40 matches (70 − 50) / 50, the margin over cost.
            Assert.Equal(40m, Convert.ToDecimal(est["Average_GP"]));
            Assert.Equal(taxGroup, new Guid(est["Sales_Tax_Group_Id_Number"].ToString()));
            Assert.Equal(Convert.ToDateTime(est["Creation_Date"]).AddDays(7), Convert.ToDateTime(est["Expiration_Date"]));
            // Ordered by reference, so LABOR comes before PIPE.
            var lines = Select("SELECT Reference_Number, Quantity, Price, Tax, GP_Percentage FROM tbl_Estimate_Items ORDER BY Reference_Number").Rows.Cast<DataRow>()
                .Select(r => r[0] + " " + Convert.ToDecimal(r[1]) + " " + Convert.ToDecimal(r[2]) + " " + Convert.ToDecimal(r[3]) + " " + Convert.ToDecimal(r[4]));
            Assert.Equal(new[] { "LABOR 1 25 0 25", "PIPE 3 15 3.6 50" }, lines);
        }

        [Fact]
        public void EditReplacesTheLines()
        {
            Stored();
            Estimate form = OpenStored();
            // Row 1 is LABOR and row 2 is the blank row after the two stored lines.
            Enter(form, 1, "Quantity", "4");
            Enter(form, 2, "Description", "Flashing");   // no price yet when the group is picked again
            Assert.Empty(FormDriver.AnsweringDialogs(() => Pick(form, "cbxSalesTax", taxGroup)));
            gblSystem.LastDatabaseChange = DateTime.Now;   // another screen writes: the timer's refresh keeps what is chosen
            form.DatabaseChangeEvent(null, EventArgs.Empty);
            Save(form);

            // LABOR: 4 x 25.00, untaxed. Cost 10 + 4 x 20 = 90.
            DataRow est = Select("SELECT * FROM tbl_Estimate").Rows.Cast<DataRow>().Single();
            // PIPE's 15 plus LABOR's 100 gives 115, without the tax.
            Assert.Equal(115m, Convert.ToDecimal(est["Total"]));
            Assert.Equal(1.20m, Convert.ToDecimal(est["Tax"]));
            // Job and group survive the refresh and are saved unchanged.
            Assert.Equal(job + " " + taxGroup, est["Job_Id_Number"] + " " + est["Sales_Tax_Group_Id_Number"]);
            var lines = Select("SELECT Reference_Number, Quantity, Tax FROM tbl_Estimate_Items ORDER BY Reference_Number").Rows.Cast<DataRow>()
                .Select(r => r[0] + " " + Convert.ToDecimal(r[1]) + " " + Convert.ToDecimal(r[2]));
            Assert.Equal(new[] { " 0 0", "LABOR 4 0", "PIPE 1 1.2" }, lines);   // Flashing has no reference or quantity
        }

        [Fact]
        public void DeleteRemovesTheEstimateAndItsLines()
        {
            Stored();
            Estimate form = OpenStored();
            // No answer is given, so each box that appears is closed rather than clicked.
            FormDriver.AnsweringDialogs(() => FormDriver.Get<Button>(form, "btnDeleteEstimate").PerformClick());
            Assert.True(form.IsDisposed);
            // Both the estimate and its lines are gone.
            Assert.Equal(0, Select("SELECT * FROM tbl_Estimate").Rows.Count);
            Assert.Equal(0, Select("SELECT * FROM tbl_Estimate_Items").Rows.Count);
        }

        /// <summary>
        /// A new estimate saved without lines is stored but reported unsaved, so the form stays
        /// open; Print Estimate then prints the stored estimate, not Guid.Empty.
        /// </summary>
        [Fact]
        public void PrintAfterSavingANewEstimateTakesItsId()
        {
            Estimate form = Open("Create Estimate");
            Pick(form, "cbxCustomerName", customer);
            Pick(form, "cbxJobName", job);
            FormDriver.Get<TextBox>(form, "txtEstimateName").Text = "New roof";
            // A header without lines leaves the form open after the save.
            FormDriver.AnsweringDialogs(() => FormDriver.Get<Button>(form, "btnSaveChanges").PerformClick());
            Assert.False(form.IsDisposed);

            // The print panel's report parameter must equal the id of the only stored estimate,
            // read back as text.
            FormDriver.Get<Button>(form, "btnDeliverEstimate").PerformClick();
            Helpers.Print_Estimate print = form.Controls.OfType<Helpers.Print_Estimate>().Single();
            Assert.Equal(Select("SELECT Estimate_Id_Number FROM tbl_Estimate").Rows[0][0].ToString(), FormDriver.Get<string>(print, "Report_Param"));
        }
    }
}
