using System;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using PelsaZa.General;

namespace PelsaZa.Reports.Bank
{
    /// <summary>
    /// Every transaction of the company's bank accounts, by account and then by date, with the
    /// payee, the kind (deposit, payment or void) and the amount.
    /// </summary>
    public class Bank_Transactions : Telerik.Reporting.Report
    {
        private PageHeaderSection pageHeader;
        private DetailSection detail;
        private PageFooterSection pageFooter;
        private Group group1;
        private GroupFooterSection groupFooterSection1;
        private GroupHeaderSection groupHeaderSection1;
        private TextBox textBox19;
        private TextBox textBox20;
        private TextBox textBox1;
        private TextBox textBox3;
        private TextBox textBox4;
        private TextBox textBox5;
        private TextBox textBox2;
        private TextBox textBox6;
        private TextBox textBox7;
        private TextBox textBox8;
        private TextBox textBox9;
        private TextBox textBox10;
        private TextBox textBox11;
        private TextBox txtReferral;
        private TextBox textBox12;
        private TextBox txtType;
        private TextBox textBox13;
        private TextBox txtReferralType;
        private TextBox txtReconcileStatus;
        private TextBox textBox22;

        public Bank_Transactions()
        {
            InitializeComponent();
            // As in List_Checks, all transactions are loaded and the CompanyID filter keeps the
            // company's own.
            var BankFunctions = new SQL.Bank.BankSQL();
            this.DataSource = BankFunctions.Get_Bank_Transactions();
        }

        private TextBox NewTextBox(string Name, double X, double Width, string Value)
        {
            TextBox Box = new TextBox();
            Box.Name = Name;
            Box.Location = new PointU(Unit.Inch(X), Unit.Inch(0D));
            Box.Size = new SizeU(Unit.Inch(Width), Unit.Inch(0.2D));
            Box.Value = Value;
            return Box;
        }

        private TextBox NewColumnHeader(string Name, double X, double Width, string Value)
        {
            TextBox Box = NewTextBox(Name, X, Width, Value);
            Box.Location = new PointU(Unit.Inch(X), Unit.Inch(0.2D));
            Box.Style.BackgroundColor = System.Drawing.Color.Black;
            Box.Style.Color = System.Drawing.Color.White;
            Box.Style.Font.Bold = true;
            return Box;
        }

        private void InitializeComponent()
        {
            ReportParameter reportParameter1 = new ReportParameter();
            this.pageHeader = new PageHeaderSection();
            this.detail = new DetailSection();
            this.pageFooter = new PageFooterSection();
            this.group1 = new Group();
            this.groupFooterSection1 = new GroupFooterSection();
            this.groupHeaderSection1 = new GroupHeaderSection();
            //
            // pageHeader
            //
            this.textBox19 = NewTextBox("textBox19", 4.9D, 1.9D, "Bank Transactions");
            this.textBox19.Size = new SizeU(Unit.Inch(1.9D), Unit.Inch(0.3D));
            this.textBox19.Style.Font.Size = Unit.Point(15D);
            this.textBox19.Style.TextAlign = HorizontalAlign.Right;
            this.textBox20 = NewTextBox("textBox20", 4.9D, 1.9D, "=Now()");
            this.textBox20.Location = new PointU(Unit.Inch(4.9D), Unit.Inch(0.3D));
            this.textBox20.Style.Font.Size = Unit.Point(8D);
            this.textBox20.Style.TextAlign = HorizontalAlign.Right;
            this.textBox1 = NewTextBox("textBox1", 0D, 2.7D, "=Company_Name");
            this.textBox1.Size = new SizeU(Unit.Inch(2.7D), Unit.Inch(0.3D));
            this.textBox1.Style.Font.Bold = true;
            this.textBox1.Style.Font.Size = Unit.Point(18D);
            this.textBox3 = NewTextBox("textBox3", 0D, 2.7D, "=Street_Address + \", \" + City + \"    \" + Zip");
            this.textBox3.Location = new PointU(Unit.Inch(0D), Unit.Inch(0.3D));
            this.textBox3.Style.Font.Size = Unit.Point(8D);
            this.pageHeader.Height = Unit.Inch(0.8D);
            this.pageHeader.Items.AddRange(new ReportItemBase[] {
                this.textBox19,
                this.textBox20,
                this.textBox1,
                this.textBox3});
            this.pageHeader.Name = "pageHeader";
            //
            // groupHeaderSection1: the account, then the column headings
            //
            this.textBox2 = NewTextBox("textBox2", 0D, 2.1D, "=Account_Name");
            this.textBox2.Style.Font.Bold = true;
            this.textBox6 = NewColumnHeader("textBox6", 0D, 0.9D, "Date");
            this.textBox7 = NewColumnHeader("textBox7", 0.9D, 2D, "Paid To");
            this.textBox8 = NewColumnHeader("textBox8", 2.9D, 1.6D, "Memo");
            this.textBox9 = NewColumnHeader("textBox9", 4.5D, 0.8D, "Reference");
            this.textBox10 = NewColumnHeader("textBox10", 5.3D, 0.7D, "Type");
            this.textBox11 = NewColumnHeader("textBox11", 6D, 0.8D, "Amount");
            this.textBox11.Style.TextAlign = HorizontalAlign.Right;
            this.groupHeaderSection1.Height = Unit.Inch(0.4D);
            this.groupHeaderSection1.Items.AddRange(new ReportItemBase[] {
                this.textBox2,
                this.textBox6,
                this.textBox7,
                this.textBox8,
                this.textBox9,
                this.textBox10,
                this.textBox11});
            this.groupHeaderSection1.Name = "groupHeaderSection1";
            this.groupFooterSection1.Height = Unit.Inch(0.2D);
            this.groupFooterSection1.Name = "groupFooterSection1";
            //
            // detail: one transaction; the referral and status boxes are filled in ItemDataBound
            //
            this.textBox4 = NewTextBox("textBox4", 0D, 0.9D, "=CDate(CreationDate)");
            this.textBox4.Format = "{0:d}";
            this.txtReferral = NewTextBox("txtReferral", 0.9D, 2D, "=Referral_Id");
            this.textBox12 = NewTextBox("textBox12", 2.9D, 1.6D, "=Memo");
            this.textBox5 = NewTextBox("textBox5", 4.5D, 0.8D, "=Ref_Number");
            this.txtType = NewTextBox("txtType", 5.3D, 0.7D, "=Transaction_Type");
            this.textBox13 = NewTextBox("textBox13", 6D, 0.8D, "=Amount");
            this.textBox13.Format = "{0:C2}";
            this.textBox13.Style.TextAlign = HorizontalAlign.Right;
            this.txtReferralType = NewTextBox("txtReferralType", 0D, 0.05D, "=Referral_Type");
            this.txtReferralType.Style.Visible = false;
            this.txtReconcileStatus = NewTextBox("txtReconcileStatus", 0D, 0.05D, "=Reconcile_Status");
            this.txtReconcileStatus.Style.Visible = false;
            this.detail.Height = Unit.Inch(0.2D);
            this.detail.Items.AddRange(new ReportItemBase[] {
                this.textBox4,
                this.txtReferral,
                this.textBox12,
                this.textBox5,
                this.txtType,
                this.textBox13,
                this.txtReferralType,
                this.txtReconcileStatus});
            this.detail.Name = "detail";
            this.detail.ItemDataBound += new System.EventHandler(this.detail_ItemDataBound);
            //
            // pageFooter
            //
            this.textBox22 = NewTextBox("textBox22", 5.7D, 1.1D, "=PageNumber");
            this.textBox22.Location = new PointU(Unit.Inch(5.7D), Unit.Inch(0.1D));
            this.textBox22.Style.TextAlign = HorizontalAlign.Right;
            this.pageFooter.Height = Unit.Inch(0.4D);
            this.pageFooter.Items.AddRange(new ReportItemBase[] {
                this.textBox22});
            this.pageFooter.Name = "pageFooter";
            //
            // group1
            //
            this.group1.GroupFooter = this.groupFooterSection1;
            this.group1.GroupHeader = this.groupHeaderSection1;
            this.group1.Grouping.AddRange(new Telerik.Reporting.Data.Grouping[] {
                new Telerik.Reporting.Data.Grouping("Account_Name")});
            //
            // Bank_Transactions
            //
            this.Filters.AddRange(new Telerik.Reporting.Data.Filter[] {
                new Telerik.Reporting.Data.Filter("Company_Id_Number", Telerik.Reporting.Data.FilterOperator.Equal, "=Parameters.CompanyID")});
            this.Sortings.AddRange(new Telerik.Reporting.Data.Sorting[] {
                new Telerik.Reporting.Data.Sorting("CreationDate", Telerik.Reporting.Data.SortDirection.Asc)});
            this.Groups.AddRange(new Group[] {
                this.group1});
            this.Items.AddRange(new ReportItemBase[] {
                this.groupHeaderSection1,
                this.groupFooterSection1,
                this.pageHeader,
                this.detail,
                this.pageFooter});
            this.PageSettings.Landscape = false;
            this.PageSettings.Margins.Bottom = Unit.Inch(1D);
            this.PageSettings.Margins.Left = Unit.Inch(0.5D);
            this.PageSettings.Margins.Right = Unit.Inch(0.5D);
            this.PageSettings.Margins.Top = Unit.Inch(1D);
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            reportParameter1.Name = "CompanyID";
            this.ReportParameters.Add(reportParameter1);
            this.Style.BackgroundColor = System.Drawing.Color.White;
            this.Width = Unit.Inch(6.8D);
        }

        private void detail_ItemDataBound(object sender, EventArgs e)
        {
            var General_Functions = new General_Functions();
            var section = (Telerik.Reporting.Processing.DetailSection)sender;

            var textRef = (Telerik.Reporting.Processing.TextBox)section.ChildElements.Find("txtReferral", false)[0];
            var textRefType = (Telerik.Reporting.Processing.TextBox)section.ChildElements.Find("txtReferralType", false)[0];
            var textType = (Telerik.Reporting.Processing.TextBox)section.ChildElements.Find("txtType", false)[0];
            var textStatus = (Telerik.Reporting.Processing.TextBox)section.ChildElements.Find("txtReconcileStatus", false)[0];

            // The payee in place of the Referral_Id, as List_Checks shows it.
            textRef.Value = General_Functions.Get_Transaction_Customer(new Guid(textRef.Text), Convert.ToInt16(textRefType.Text));

            // Transaction_Type 0 is a deposit and 1 a payment; a voided row (Reconcile_Status 2)
            // says so instead.
            if (textStatus.Text == "2")
                textType.Value = "Void";
            else
                textType.Value = textType.Text == "0" ? "Deposit" : "Payment";
        }
    }
}
