/*
 * Builds a Telerik report that lists checks for one company, grouped by account name, with the
 * company letterhead in the page header and page numbers in the footer. The constructor builds the
 * layout and binds the full check list. A report filter on the CompanyID parameter keeps only
 * matching rows. For each detail row, detail_ItemDataBound swaps the bound referral id for a payee
 * name.
 */
using System;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using PelsaZa.General;

namespace PelsaZa.Reports.Bank
{
    public class List_Checks : Telerik.Reporting.Report
    {
        private PageHeaderSection pageHeader;
        private DetailSection detail;
        private PageFooterSection pageFooter;
        /// <summary>
        /// Groups rows by Account_Name, and its header repeats the account name and the column
        /// titles for each account.
        /// </summary>
        private Group group1;
        private GroupFooterSection groupFooterSection1;
        private GroupHeaderSection groupHeaderSection1;
        private TextBox textBox19;
        private TextBox textBox20;
        private TextBox textBox1;
        private TextBox textBox3;
        private TextBox textBox4;
        private TextBox textBox5;
        private TextBox textBox6;
        private TextBox textBox2;
        private TextBox textBox22;
        private TextBox textBox7;
        private TextBox textBox8;
        private TextBox textBox10;
        private TextBox textBox11;
        private TextBox txtReferral;
        private TextBox textBox12;
        private TextBox textBox13;
        /// <summary>
        /// This box is hidden and nearly zero width, and only carries Referral_Type for the detail
        /// handler.
        /// </summary>
        private TextBox txtReferralType;

        public List_Checks()
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
            // The full check list is loaded here, and only the Company_Id_Number filter on the
            // CompanyID parameter narrows it to one company.
            var BankFunctions = new SQL.Bank.BankSQL();
            this.DataSource = BankFunctions.Get_List_Of_Checks();
        }

        /// <summary>
        /// The Company, Check Number and Amount headers sit at the same X positions as txtReferral,
        /// textBox12 and textBox13, so moving a column means moving its header too.
        /// </summary>
        private void InitializeComponent()
        {
            ReportParameter reportParameter1 = new ReportParameter();
            this.pageHeader = new PageHeaderSection();
            this.textBox19 = new TextBox();
            this.textBox20 = new TextBox();
            this.textBox1 = new TextBox();
            this.textBox3 = new TextBox();
            this.textBox4 = new TextBox();
            this.textBox5 = new TextBox();
            this.detail = new DetailSection();
            this.textBox11 = new TextBox();
            this.txtReferral = new TextBox();
            this.textBox12 = new TextBox();
            this.textBox13 = new TextBox();
            this.txtReferralType = new TextBox();
            this.pageFooter = new PageFooterSection();
            this.textBox22 = new TextBox();
            this.group1 = new Group();
            this.groupFooterSection1 = new GroupFooterSection();
            this.groupHeaderSection1 = new GroupHeaderSection();
            this.textBox6 = new TextBox();
            this.textBox2 = new TextBox();
            this.textBox7 = new TextBox();
            this.textBox8 = new TextBox();
            this.textBox10 = new TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            //
            // pageHeader
            //
            this.pageHeader.Height = Unit.Inch(1.8000000715255737D);
            this.pageHeader.Items.AddRange(new ReportItemBase[] {
                this.textBox19,
                this.textBox20,
                this.textBox1,
                this.textBox3,
                this.textBox4,
                this.textBox5});
            this.pageHeader.Name = "pageHeader";
            //
            // textBox19
            //
            this.textBox19.Location = new PointU(Unit.Inch(4.900077819824219D), Unit.Inch(3.9378803194267675E-05D));
            this.textBox19.Name = "textBox19";
            this.textBox19.Size = new SizeU(Unit.Inch(1.9000005722045898D), Unit.Inch(0.2999607026576996D));
            this.textBox19.Style.Font.Size = Unit.Point(15D);
            this.textBox19.Style.TextAlign = HorizontalAlign.Right;
            this.textBox19.Value = "List Checks";
            //
            // textBox20
            //
            this.textBox20.Location = new PointU(Unit.Inch(4.900077819824219D), Unit.Inch(0.30007871985435486D));
            this.textBox20.Name = "textBox20";
            this.textBox20.Size = new SizeU(Unit.Inch(1.9000002145767212D), Unit.Inch(0.2000001221895218D));
            this.textBox20.Style.Font.Size = Unit.Point(8D);
            this.textBox20.Style.TextAlign = HorizontalAlign.Right;
            this.textBox20.Value = "=Now()";
            //
            // textBox1
            //
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new SizeU(Unit.Inch(2.700000047683716D), Unit.Inch(0.30000004172325134D));
            this.textBox1.Style.Font.Bold = true;
            this.textBox1.Style.Font.Size = Unit.Point(18D);
            this.textBox1.Value = "=Company_Name";
            //
            // textBox3
            //
            this.textBox3.Location = new PointU(Unit.Inch(0D), Unit.Inch(0.30007871985435486D));
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new SizeU(Unit.Inch(2.699960708618164D), Unit.Inch(0.19999997317790985D));
            this.textBox3.Style.Font.Size = Unit.Point(8D);
            this.textBox3.Value = "=Street_Address";
            //
            // textBox4
            //
            this.textBox4.Location = new PointU(Unit.Inch(0D), Unit.Inch(0.500157356262207D));
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new SizeU(Unit.Inch(2.699960708618164D), Unit.Inch(0.19999997317790985D));
            this.textBox4.Style.Font.Size = Unit.Point(8D);
            this.textBox4.Value = "=City + \", \" + StateName + \"    \" + Zip";
            //
            // textBox5
            //
            this.textBox5.Location = new PointU(Unit.Inch(0D), Unit.Inch(0.7002360224723816D));
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new SizeU(Unit.Inch(2.699960708618164D), Unit.Inch(0.19999997317790985D));
            this.textBox5.Style.Font.Size = Unit.Point(8D);
            this.textBox5.Value = "=\"Phone: \" + Office_Phone + \"  Fax: \" + Office_Fax";
            //
            // detail
            //
            this.detail.Height = Unit.Inch(0.19999980926513672D);
            this.detail.Items.AddRange(new ReportItemBase[] {
                this.textBox11,
                this.txtReferral,
                this.textBox12,
                this.textBox13,
                this.txtReferralType});
            this.detail.Name = "detail";
            this.detail.ItemDataBound += new System.EventHandler(this.detail_ItemDataBound);
            //
            // textBox11
            //
            this.textBox11.Format = "{0:d}";
            this.textBox11.Location = new PointU(Unit.Inch(0.09999998658895493D), Unit.Inch(0D));
            this.textBox11.Name = "textBox11";
            this.textBox11.Size = new SizeU(Unit.Inch(1.0000001192092896D), Unit.Inch(0.19999980926513672D));
            this.textBox11.Value = "=CDate(CreationDate)";
            //
            // txtReferral
            //
            this.txtReferral.Location = new PointU(Unit.Inch(1.1000789403915405D), Unit.Inch(3.941853719879873E-05D));
            this.txtReferral.Name = "txtReferral";
            this.txtReferral.Size = new SizeU(Unit.Inch(3.399921178817749D), Unit.Inch(0.19999980926513672D));
            this.txtReferral.Value = "=Referral_Id";
            //
            // textBox12
            //
            this.textBox12.Location = new PointU(Unit.Inch(4.5000786781311035D), Unit.Inch(3.941853719879873E-05D));
            this.textBox12.Name = "textBox12";
            this.textBox12.Size = new SizeU(Unit.Inch(1.0999212265014648D), Unit.Inch(0.19999980926513672D));
            this.textBox12.Style.TextAlign = HorizontalAlign.Right;
            this.textBox12.Value = "=Ref_Number";
            //
            // textBox13
            //
            this.textBox13.Format = "{0:C2}";
            this.textBox13.Location = new PointU(Unit.Inch(5.600118160247803D), Unit.Inch(0D));
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new SizeU(Unit.Inch(1.199920654296875D), Unit.Inch(0.19999980926513672D));
            this.textBox13.Style.TextAlign = HorizontalAlign.Right;
            this.textBox13.Value = "=Amount";
            //
            // txtReferralType
            //
            this.txtReferralType.Name = "txtReferralType";
            this.txtReferralType.Size = new SizeU(Unit.Inch(0.0520833320915699D), Unit.Inch(0.19999980926513672D));
            this.txtReferralType.Style.Visible = false;
            this.txtReferralType.Value = "=Referral_Type";
            //
            // pageFooter
            //
            this.pageFooter.Height = Unit.Inch(0.39999961853027344D);
            this.pageFooter.Items.AddRange(new ReportItemBase[] {
                this.textBox22});
            this.pageFooter.Name = "pageFooter";
            //
            // textBox22
            //
            this.textBox22.Location = new PointU(Unit.Inch(5.700117588043213D), Unit.Inch(0.09999974817037582D));
            this.textBox22.Name = "textBox22";
            this.textBox22.Size = new SizeU(Unit.Inch(1.0999603271484375D), Unit.Inch(0.19999997317790985D));
            this.textBox22.Style.TextAlign = HorizontalAlign.Right;
            this.textBox22.Value = "=PageNumber";
            //
            // group1
            //
            this.group1.GroupFooter = this.groupFooterSection1;
            this.group1.GroupHeader = this.groupHeaderSection1;
            this.group1.Grouping.AddRange(new Telerik.Reporting.Data.Grouping[] {
                new Telerik.Reporting.Data.Grouping("Account_Name")});
            //
            // groupFooterSection1
            //
            this.groupFooterSection1.Height = Unit.Inch(0.4999214708805084D);
            this.groupFooterSection1.Name = "groupFooterSection1";
            //
            // groupHeaderSection1
            //
            this.groupHeaderSection1.Height = Unit.Inch(0.40007877349853516D);
            this.groupHeaderSection1.Items.AddRange(new ReportItemBase[] {
                this.textBox6,
                this.textBox2,
                this.textBox7,
                this.textBox8,
                this.textBox10});
            this.groupHeaderSection1.Name = "groupHeaderSection1";
            //
            // textBox6
            //
            this.textBox6.Location = new PointU(Unit.Inch(3.941853719879873E-05D), Unit.Inch(0.20007865130901337D));
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new SizeU(Unit.Inch(1.0999606847763062D), Unit.Inch(0.19999997317790985D));
            this.textBox6.Style.BackgroundColor = System.Drawing.Color.Black;
            this.textBox6.Style.Color = System.Drawing.Color.White;
            this.textBox6.Style.Font.Bold = true;
            this.textBox6.Value = "Date";
            //
            // textBox2
            //
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new SizeU(Unit.Inch(2.1000001430511475D), Unit.Inch(0.19999980926513672D));
            this.textBox2.Style.Font.Bold = true;
            this.textBox2.Value = "=Account_Name";
            //
            // textBox7
            //
            this.textBox7.Location = new PointU(Unit.Inch(1.1000789403915405D), Unit.Inch(0.2000395506620407D));
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new SizeU(Unit.Inch(3.399921178817749D), Unit.Inch(0.19999997317790985D));
            this.textBox7.Style.BackgroundColor = System.Drawing.Color.Black;
            this.textBox7.Style.Color = System.Drawing.Color.White;
            this.textBox7.Style.Font.Bold = true;
            this.textBox7.Value = "Company";
            //
            // textBox8
            //
            this.textBox8.Location = new PointU(Unit.Inch(4.5000786781311035D), Unit.Inch(0.2000395506620407D));
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new SizeU(Unit.Inch(1.0999212265014648D), Unit.Inch(0.19999997317790985D));
            this.textBox8.Style.BackgroundColor = System.Drawing.Color.Black;
            this.textBox8.Style.Color = System.Drawing.Color.White;
            this.textBox8.Style.Font.Bold = true;
            this.textBox8.Value = "Check Number";
            //
            // textBox10
            //
            this.textBox10.Location = new PointU(Unit.Inch(5.600118160247803D), Unit.Inch(0.2000395506620407D));
            this.textBox10.Name = "textBox10";
            this.textBox10.Size = new SizeU(Unit.Inch(1.1999603509902954D), Unit.Inch(0.19999997317790985D));
            this.textBox10.Style.BackgroundColor = System.Drawing.Color.Black;
            this.textBox10.Style.Color = System.Drawing.Color.White;
            this.textBox10.Style.Font.Bold = true;
            this.textBox10.Style.TextAlign = HorizontalAlign.Right;
            this.textBox10.Value = "Amount";
            //
            // List_Checks
            //
            this.Filters.AddRange(new Telerik.Reporting.Data.Filter[] {
                new Telerik.Reporting.Data.Filter("Company_Id_Number", Telerik.Reporting.Data.FilterOperator.Equal, "=Parameters.CompanyID")});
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
            this.Width = Unit.Inch(6.80007791519165D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        /// <summary>
        /// This handler runs once for each bound detail row, so each check makes its own payee
        /// lookup.
        /// </summary>
        private void detail_ItemDataBound(object sender, EventArgs e)
        {
            var General_Functions = new General_Functions();
            var section = (Telerik.Reporting.Processing.DetailSection)sender;

            // Looks up the processing-time items by the names set in InitializeComponent, so
            // renaming either text box breaks this lookup.
            var textRef = (Telerik.Reporting.Processing.TextBox)section.ChildElements.Find("txtReferral", false)[0];
            var textRefType = (Telerik.Reporting.Processing.TextBox)section.ChildElements.Find("txtReferralType", false)[0];
            // Replaces the shown Referral_Id with the payee name. new Guid throws if the text is
            // not a Guid, and Convert.ToInt16 throws if the hidden type is not a small integer.
            textRef.Value = General_Functions.Get_Transaction_Payee(new Guid(textRef.Text), Convert.ToInt16(textRefType.Text));
        }
    }
}
