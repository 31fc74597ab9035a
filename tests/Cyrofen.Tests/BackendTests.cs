using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Reflection;
using System.Windows.Forms;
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
            Guid id = Guid.NewGuid();
            Exec("INSERT INTO tbl_Customer (Customer_Id_Number, Company_Id_Number, Company_Name, Billing_Terms, Company_Status, State) VALUES (@p0, @p1, @p2, @p3, 0, 'IL')", id, company, name, terms);
            return id;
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
    }
}
