/*
 * Lays out eight captioned rows with Form_Fields, binds the customer list on load, and saves a new
 * active job for the chosen customer, closing only when CreateJob returns 1.
 */
namespace Cyrofen.Jobs
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Cyrofen.Backend;
    using Cyrofen.Backend.Objects;
    using Cyrofen.Helpers;

    /// <summary>
    /// Creates a job for a customer of the current company, picked from the list. The invoice,
    /// estimate and credit forms open it from their "Create a New Job" entry.
    /// </summary>
    public class Jobs_Customer : Form
    {
        private ComboBox cbxCustomer;
        private TextBox txtJobName;
        private TextBox txtSupervisorName;
        private TextBox txtSupervisorPhone;
        private TextBox txtAddress;
        private DateTimePicker dtpJobStartDate;
        private DateTimePicker dtpJobEndDate;
        private TextBox txtNotes;
        private Button btnSave;

        public Jobs_Customer()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Rows 0 to 7 are 27 px apart. Notes, on row 7, starts at y 201 and is 60 high, so it ends
        /// at 261, just above the button at 270.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbxCustomer = new ComboBox();
            this.txtJobName = new TextBox();
            this.txtSupervisorName = new TextBox();
            this.txtSupervisorPhone = new TextBox();
            this.txtAddress = new TextBox();
            this.dtpJobStartDate = new DateTimePicker();
            this.dtpJobEndDate = new DateTimePicker();
            this.txtNotes = new TextBox();
            this.btnSave = new Button();
            this.SuspendLayout();
            Form_Fields.Add_Field(this, "Customer", this.cbxCustomer, 0);
            Form_Fields.Add_Field(this, "Job Name", this.txtJobName, 1);
            Form_Fields.Add_Field(this, "Supervisor", this.txtSupervisorName, 2);
            Form_Fields.Add_Field(this, "Supervisor Phone", this.txtSupervisorPhone, 3);
            Form_Fields.Add_Field(this, "Address", this.txtAddress, 4);
            Form_Fields.Add_Field(this, "Start Date", this.dtpJobStartDate, 5);
            Form_Fields.Add_Field(this, "End Date", this.dtpJobEndDate, 6);
            Form_Fields.Add_Field(this, "Notes", this.txtNotes, 7);
            this.cbxCustomer.DropDownStyle = ComboBoxStyle.DropDownList;
            this.txtNotes.Multiline = true;
            this.txtNotes.Height = 60;
            this.btnSave.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold);
            this.btnSave.Location = new Point(230, 270);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(140, 37);
            this.btnSave.Text = "Create Job";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.Controls.Add(this.btnSave);
            this.ClientSize = new Size(390, 320);
            this.Name = "Jobs_Customer";
            this.Text = "Create a Job";
            this.Load += new EventHandler(this.Jobs_Customer_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void Jobs_Customer_Load(object sender, EventArgs e)
        {
            // Binding selects the first customer when the list has any. An empty list leaves
            // SelectedValue null, which the save rejects.
            this.cbxCustomer.DataSource = new objCustomer().Load_All_Customers_List();
            this.cbxCustomer.DisplayMember = "Company_Name";
            this.cbxCustomer.ValueMember = "Customer_Id_Number";
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // A job name of only spaces counts as blank.
            if (this.cbxCustomer.SelectedValue == null || this.txtJobName.Text.Trim() == "")
            {
                MessageBox.Show("Please pick the customer and name the job.");
                return;
            }
            objJob Job = new objJob();
            Job.Job_Id_Number = Guid.NewGuid();
            // SelectedValue is the Customer_Id_Number column bound on load.
            Job.customerID = new Guid(this.cbxCustomer.SelectedValue.ToString());
            Job.jobName = this.txtJobName.Text.Trim();
            Job.supervisorName = this.txtSupervisorName.Text;
            Job.supervisorPhone = this.txtSupervisorPhone.Text;
            Job.streetAddress = this.txtAddress.Text;
            Job.status = (int)CompanyStatus.Active;
            // The pickers start at the current date, so both dates default to today unless
            // changed.
            Job.jobStartDate = this.dtpJobStartDate.Value;
            Job.jobEndDate = this.dtpJobEndDate.Value;
            Job.notes = this.txtNotes.Text;
            Job.creationDate = DateTime.Now;
            Job.modifiedDate = DateTime.Now;
            Job.User_Id_Number = Current_User.User_Id_Number;
            // Any other return leaves the form open with its entries.
            if (Job.CreateJob(Job) == 1)
            {
                this.Close();
            }
        }
    }
}
