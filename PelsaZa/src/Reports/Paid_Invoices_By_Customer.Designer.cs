using Telerik.Reporting.Drawing;

namespace PelsaZa.Reports
{
    partial class Paid_Invoices_By_Customer
    {
        private Telerik.Reporting.PageHeaderSection pageHeader;
        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.PageFooterSection pageFooter;
        private Telerik.Reporting.TextBox textBox19;
        private Telerik.Reporting.TextBox textBox20;
        private Telerik.Reporting.TextBox textBox1;
        private Telerik.Reporting.TextBox textBox3;
        private Telerik.Reporting.TextBox textBox4;
        private Telerik.Reporting.TextBox textBox5;
        private Telerik.Reporting.Group group1;
        private Telerik.Reporting.GroupFooterSection groupFooterSection1;
        private Telerik.Reporting.GroupHeaderSection groupHeaderSection1;
        private Telerik.Reporting.TextBox textBox14;
        private Telerik.Reporting.TextBox textBox13;
        private Telerik.Reporting.TextBox textBox10;
        private Telerik.Reporting.TextBox textBox8;
        private Telerik.Reporting.TextBox textBox7;
        private Telerik.Reporting.TextBox textBox2;
        private Telerik.Reporting.TextBox textBox11;
        private Telerik.Reporting.TextBox textBox15;
        private Telerik.Reporting.TextBox txtTotal;
        private Telerik.Reporting.TextBox txtCreationDate;
        private Telerik.Reporting.TextBox textBox6;
        private Telerik.Reporting.Shape shape1;
        private Telerik.Reporting.TextBox textBox17;
        private Telerik.Reporting.TextBox textBox16;
        private Telerik.Reporting.Group group2;
        private Telerik.Reporting.GroupFooterSection groupFooterSection2;
        private Telerik.Reporting.GroupHeaderSection groupHeaderSection2;
        private Telerik.Reporting.TextBox textBox12;
        private Telerik.Reporting.TextBox txtBillingTerm;
        private Telerik.Reporting.TextBox txtDueDate;

        private void InitializeComponent()
        {
            Telerik.Reporting.ReportParameter reportParameter1 = new Telerik.Reporting.ReportParameter();
            this.pageHeader = new Telerik.Reporting.PageHeaderSection();
            this.textBox19 = new Telerik.Reporting.TextBox();
            this.textBox20 = new Telerik.Reporting.TextBox();
            this.textBox1 = new Telerik.Reporting.TextBox();
            this.textBox3 = new Telerik.Reporting.TextBox();
            this.textBox4 = new Telerik.Reporting.TextBox();
            this.textBox5 = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.textBox11 = new Telerik.Reporting.TextBox();
            this.textBox15 = new Telerik.Reporting.TextBox();
            this.txtTotal = new Telerik.Reporting.TextBox();
            this.txtCreationDate = new Telerik.Reporting.TextBox();
            this.textBox6 = new Telerik.Reporting.TextBox();
            this.txtBillingTerm = new Telerik.Reporting.TextBox();
            this.txtDueDate = new Telerik.Reporting.TextBox();
            this.pageFooter = new Telerik.Reporting.PageFooterSection();
            this.group1 = new Telerik.Reporting.Group();
            this.groupFooterSection1 = new Telerik.Reporting.GroupFooterSection();
            this.groupHeaderSection1 = new Telerik.Reporting.GroupHeaderSection();
            this.textBox14 = new Telerik.Reporting.TextBox();
            this.textBox13 = new Telerik.Reporting.TextBox();
            this.textBox10 = new Telerik.Reporting.TextBox();
            this.textBox8 = new Telerik.Reporting.TextBox();
            this.textBox7 = new Telerik.Reporting.TextBox();
            this.textBox2 = new Telerik.Reporting.TextBox();
            this.textBox12 = new Telerik.Reporting.TextBox();
            this.shape1 = new Telerik.Reporting.Shape();
            this.textBox17 = new Telerik.Reporting.TextBox();
            this.textBox16 = new Telerik.Reporting.TextBox();
            this.group2 = new Telerik.Reporting.Group();
            this.groupFooterSection2 = new Telerik.Reporting.GroupFooterSection();
            this.groupHeaderSection2 = new Telerik.Reporting.GroupHeaderSection();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // pageHeader
            // 
            this.pageHeader.Height = new Unit(1.5D, UnitType.Inch);
            this.pageHeader.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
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
            this.textBox19.Location = new PointU(new Unit(5.0999603271484375D, UnitType.Inch), new Unit(3.933906555175781E-05D, UnitType.Inch));
            this.textBox19.Name = "textBox19";
            this.textBox19.Size = new SizeU(new Unit(1.9000005722045898D, UnitType.Inch), new Unit(0.2999607026576996D, UnitType.Inch));
            this.textBox19.Style.Font.Size = new Unit(15D, UnitType.Point);
            this.textBox19.Style.TextAlign = HorizontalAlign.Right;
            this.textBox19.Value = "Paid Invoices";
            // 
            // textBox20
            // 
            this.textBox20.Location = new PointU(new Unit(5.0999603271484375D, UnitType.Inch), new Unit(0.30007871985435486D, UnitType.Inch));
            this.textBox20.Name = "textBox20";
            this.textBox20.Size = new SizeU(new Unit(1.9000002145767212D, UnitType.Inch), new Unit(0.2000001221895218D, UnitType.Inch));
            this.textBox20.Style.Font.Size = new Unit(8D, UnitType.Point);
            this.textBox20.Style.TextAlign = HorizontalAlign.Right;
            this.textBox20.Value = "=Now()";
            // 
            // textBox1
            // 
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new SizeU(new Unit(3.5D, UnitType.Inch), new Unit(0.30000004172325134D, UnitType.Inch));
            this.textBox1.Style.Font.Bold = true;
            this.textBox1.Style.Font.Size = new Unit(18D, UnitType.Point);
            this.textBox1.Value = "=CompanyName";
            // 
            // textBox3
            // 
            this.textBox3.Location = new PointU(new Unit(0D, UnitType.Inch), new Unit(0.30007871985435486D, UnitType.Inch));
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new SizeU(new Unit(2.699960708618164D, UnitType.Inch), new Unit(0.19999997317790985D, UnitType.Inch));
            this.textBox3.Style.Font.Size = new Unit(8D, UnitType.Point);
            this.textBox3.Value = "=Street_Address";
            // 
            // textBox4
            // 
            this.textBox4.Location = new PointU(new Unit(0D, UnitType.Inch), new Unit(0.500157356262207D, UnitType.Inch));
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new SizeU(new Unit(2.699960708618164D, UnitType.Inch), new Unit(0.19999997317790985D, UnitType.Inch));
            this.textBox4.Style.Font.Size = new Unit(8D, UnitType.Point);
            this.textBox4.Value = "=City + \", \" + State + \"    \" + Zip";
            // 
            // textBox5
            // 
            this.textBox5.Location = new PointU(new Unit(0D, UnitType.Inch), new Unit(0.7002360224723816D, UnitType.Inch));
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new SizeU(new Unit(2.699960708618164D, UnitType.Inch), new Unit(0.19999997317790985D, UnitType.Inch));
            this.textBox5.Style.Font.Size = new Unit(8D, UnitType.Point);
            this.textBox5.Value = "=\"Phone: \" + Office_Phone + \"  Fax: \" + Office_Fax";
            // 
            // detail
            // 
            this.detail.Height = new Unit(0.20007944107055664D, UnitType.Inch);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox11,
            this.textBox15,
            this.txtTotal,
            this.txtCreationDate,
            this.textBox6,
            this.txtBillingTerm,
            this.txtDueDate});
            this.detail.Name = "detail";
            this.detail.ItemDataBound += new System.EventHandler(this.detail_ItemDataBound);
            // 
            // textBox11
            // 
            this.textBox11.Location = new PointU(new Unit(2.7669837474823D, UnitType.Inch), new Unit(7.979074871400371E-05D, UnitType.Inch));
            this.textBox11.Name = "textBox11";
            this.textBox11.Size = new SizeU(new Unit(1.399763584136963D, UnitType.Inch), new Unit(0.19999980926513672D, UnitType.Inch));
            this.textBox11.Value = "=JobName";
            // 
            // textBox15
            // 
            this.textBox15.Location = new PointU(new Unit(4.166826248168945D, UnitType.Inch), new Unit(7.979074871400371E-05D, UnitType.Inch));
            this.textBox15.Name = "textBox15";
            this.textBox15.Size = new SizeU(new Unit(1.7998809814453125D, UnitType.Inch), new Unit(0.2000001221895218D, UnitType.Inch));
            this.textBox15.Value = "=Description";
            // 
            // txtTotal
            // 
            this.txtTotal.Format = "{0:C2}";
            this.txtTotal.Location = new PointU(new Unit(5.966785907745361D, UnitType.Inch), new Unit(7.947286212584004E-05D, UnitType.Inch));
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Size = new SizeU(new Unit(0.9999211430549622D, UnitType.Inch), new Unit(0.19999980926513672D, UnitType.Inch));
            this.txtTotal.Style.TextAlign = HorizontalAlign.Right;
            this.txtTotal.Value = "=Total + Tax";
            // 
            // txtCreationDate
            // 
            this.txtCreationDate.Format = "{0:d}";
            this.txtCreationDate.Location = new PointU(new Unit(0.09980297088623047D, UnitType.Inch), new Unit(7.915496826171875E-05D, UnitType.Inch));
            this.txtCreationDate.Name = "txtCreationDate";
            this.txtCreationDate.Size = new SizeU(new Unit(0.9000787734985352D, UnitType.Inch), new Unit(0.2000001221895218D, UnitType.Inch));
            this.txtCreationDate.Value = "=CDate(Creation_Date)";
            // 
            // textBox6
            // 
            this.textBox6.Location = new PointU(new Unit(0.9999606013298035D, UnitType.Inch), new Unit(7.915496826171875E-05D, UnitType.Inch));
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new SizeU(new Unit(0.8000394701957703D, UnitType.Inch), new Unit(0.19999980926513672D, UnitType.Inch));
            this.textBox6.Value = "=Invoice_Number";
            // 
            // txtBillingTerm
            // 
            this.txtBillingTerm.Name = "txtBillingTerm";
            this.txtBillingTerm.Size = new SizeU(new Unit(0.052083492279052734D, UnitType.Inch), new Unit(0.2000001221895218D, UnitType.Inch));
            this.txtBillingTerm.Style.Visible = false;
            this.txtBillingTerm.Value = "=Billing_Terms";
            // 
            // txtDueDate
            // 
            this.txtDueDate.Location = new PointU(new Unit(1.8000788688659668D, UnitType.Inch), new Unit(7.979074871400371E-05D, UnitType.Inch));
            this.txtDueDate.Name = "txtDueDate";
            this.txtDueDate.Size = new SizeU(new Unit(0.9668259620666504D, UnitType.Inch), new Unit(0.2000001221895218D, UnitType.Inch));
            // 
            // pageFooter
            // 
            this.pageFooter.Height = new Unit(0.4000002443790436D, UnitType.Inch);
            this.pageFooter.Name = "pageFooter";
            // 
            // group1
            // 
            this.group1.GroupFooter = this.groupFooterSection1;
            this.group1.GroupHeader = this.groupHeaderSection1;
            this.group1.Groupings.AddRange(new Telerik.Reporting.Data.Grouping[] {
            new Telerik.Reporting.Data.Grouping("=CustomerCompanyName")});
            this.group1.Name = "group1";
            this.group1.Sortings.AddRange(new Telerik.Reporting.Data.Sorting[] {
            new Telerik.Reporting.Data.Sorting("=CustomerCompanyName", Telerik.Reporting.Data.SortDirection.Asc)});
            // 
            // groupFooterSection1
            // 
            this.groupFooterSection1.Height = new Unit(0.3999999463558197D, UnitType.Inch);
            this.groupFooterSection1.Name = "groupFooterSection1";
            this.groupFooterSection1.PageBreak = Telerik.Reporting.PageBreak.After;
            // 
            // groupHeaderSection1
            // 
            this.groupHeaderSection1.Height = new Unit(0.4000791013240814D, UnitType.Inch);
            this.groupHeaderSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox14,
            this.textBox13,
            this.textBox10,
            this.textBox8,
            this.textBox7,
            this.textBox2,
            this.textBox12});
            this.groupHeaderSection1.Name = "groupHeaderSection1";
            // 
            // textBox14
            // 
            this.textBox14.Location = new PointU(new Unit(4.183413028717041D, UnitType.Inch), new Unit(0.20007944107055664D, UnitType.Inch));
            this.textBox14.Name = "textBox14";
            this.textBox14.Size = new SizeU(new Unit(1.7998813390731812D, UnitType.Inch), new Unit(0.19999997317790985D, UnitType.Inch));
            this.textBox14.Style.BackgroundColor = System.Drawing.Color.Black;
            this.textBox14.Style.Color = System.Drawing.Color.White;
            this.textBox14.Style.Font.Bold = true;
            this.textBox14.Value = "Description";
            // 
            // textBox13
            // 
            this.textBox13.Location = new PointU(new Unit(5.983373641967773D, UnitType.Inch), new Unit(0.2000792771577835D, UnitType.Inch));
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new SizeU(new Unit(0.9833335876464844D, UnitType.Inch), new Unit(0.19999980926513672D, UnitType.Inch));
            this.textBox13.Style.BackgroundColor = System.Drawing.Color.Black;
            this.textBox13.Style.Color = System.Drawing.Color.White;
            this.textBox13.Style.Font.Bold = true;
            this.textBox13.Style.TextAlign = HorizontalAlign.Right;
            this.textBox13.Value = "Amount";
            // 
            // textBox10
            // 
            this.textBox10.Location = new PointU(new Unit(2.7835311889648438D, UnitType.Inch), new Unit(0.2000395506620407D, UnitType.Inch));
            this.textBox10.Name = "textBox10";
            this.textBox10.Size = new SizeU(new Unit(1.3998031616210938D, UnitType.Inch), new Unit(0.2000001221895218D, UnitType.Inch));
            this.textBox10.Style.BackgroundColor = System.Drawing.Color.Black;
            this.textBox10.Style.Color = System.Drawing.Color.White;
            this.textBox10.Style.Font.Bold = true;
            this.textBox10.Value = "Job";
            // 
            // textBox8
            // 
            this.textBox8.Location = new PointU(new Unit(0D, UnitType.Inch), new Unit(0.20007865130901337D, UnitType.Inch));
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new SizeU(new Unit(0.9999604821205139D, UnitType.Inch), new Unit(0.2000001221895218D, UnitType.Inch));
            this.textBox8.Style.BackgroundColor = System.Drawing.Color.Black;
            this.textBox8.Style.Color = System.Drawing.Color.White;
            this.textBox8.Style.Font.Bold = true;
            this.textBox8.Value = "Date";
            // 
            // textBox7
            // 
            this.textBox7.Location = new PointU(new Unit(1D, UnitType.Inch), new Unit(0.20007896423339844D, UnitType.Inch));
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new SizeU(new Unit(0.800000011920929D, UnitType.Inch), new Unit(0.19999980926513672D, UnitType.Inch));
            this.textBox7.Style.BackgroundColor = System.Drawing.Color.Black;
            this.textBox7.Style.Color = System.Drawing.Color.White;
            this.textBox7.Style.Font.Bold = true;
            this.textBox7.Value = "Invoice";
            // 
            // textBox2
            // 
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new SizeU(new Unit(2.1000001430511475D, UnitType.Inch), new Unit(0.19999980926513672D, UnitType.Inch));
            this.textBox2.Style.Font.Bold = true;
            this.textBox2.Value = "=CustomerCompanyName";
            // 
            // textBox12
            // 
            this.textBox12.Location = new PointU(new Unit(1.8000787496566772D, UnitType.Inch), new Unit(0.2000395506620407D, UnitType.Inch));
            this.textBox12.Name = "textBox12";
            this.textBox12.Size = new SizeU(new Unit(0.9833738207817078D, UnitType.Inch), new Unit(0.19999980926513672D, UnitType.Inch));
            this.textBox12.Style.BackgroundColor = System.Drawing.Color.Black;
            this.textBox12.Style.Color = System.Drawing.Color.White;
            this.textBox12.Style.Font.Bold = true;
            this.textBox12.Value = "Due";
            // 
            // shape1
            // 
            this.shape1.Location = new PointU(new Unit(4.183413028717041D, UnitType.Inch), new Unit(0D, UnitType.Inch));
            this.shape1.Name = "shape1";
            this.shape1.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shape1.Size = new SizeU(new Unit(2.7998809814453125D, UnitType.Inch), new Unit(0.0520833320915699D, UnitType.Inch));
            // 
            // textBox17
            // 
            this.textBox17.Format = "{0:C2}";
            this.textBox17.Location = new PointU(new Unit(5.900039196014404D, UnitType.Inch), new Unit(0.05216217041015625D, UnitType.Inch));
            this.textBox17.Name = "textBox17";
            this.textBox17.Size = new SizeU(new Unit(0.9999208450317383D, UnitType.Inch), new Unit(0.19999980926513672D, UnitType.Inch));
            this.textBox17.Style.TextAlign = HorizontalAlign.Right;
            this.textBox17.Value = "=Sum(Total + Tax)";
            // 
            // textBox16
            // 
            this.textBox16.Location = new PointU(new Unit(4.900000095367432D, UnitType.Inch), new Unit(0.05216217041015625D, UnitType.Inch));
            this.textBox16.Name = "textBox16";
            this.textBox16.Size = new SizeU(new Unit(0.9999601244926453D, UnitType.Inch), new Unit(0.19999980926513672D, UnitType.Inch));
            this.textBox16.Style.Font.Bold = true;
            this.textBox16.Style.TextAlign = HorizontalAlign.Right;
            this.textBox16.Value = "Job Total:";
            // 
            // group2
            // 
            this.group2.GroupFooter = this.groupFooterSection2;
            this.group2.GroupHeader = this.groupHeaderSection2;
            this.group2.Groupings.AddRange(new Telerik.Reporting.Data.Grouping[] {
            new Telerik.Reporting.Data.Grouping("=JobName")});
            this.group2.Name = "group2";
            this.group2.Sortings.AddRange(new Telerik.Reporting.Data.Sorting[] {
            new Telerik.Reporting.Data.Sorting("=JobName", Telerik.Reporting.Data.SortDirection.Asc)});
            // 
            // groupFooterSection2
            // 
            this.groupFooterSection2.Height = new Unit(0.5477581024169922D, UnitType.Inch);
            this.groupFooterSection2.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox17,
            this.shape1,
            this.textBox16});
            this.groupFooterSection2.Name = "groupFooterSection2";
            // 
            // groupHeaderSection2
            // 
            this.groupHeaderSection2.Height = new Unit(0.0520833320915699D, UnitType.Inch);
            this.groupHeaderSection2.Name = "groupHeaderSection2";
            // 
            // Paid_Invoices_By_Customer
            // 
            this.Filters.AddRange(new Telerik.Reporting.Data.Filter[] {
            new Telerik.Reporting.Data.Filter("Company_Id_Number", Telerik.Reporting.Data.FilterOperator.Equal, "=Parameters.CompanyID")});
            this.Groups.AddRange(new Telerik.Reporting.Group[] {
            this.group1,
            this.group2});
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.groupHeaderSection1,
            this.groupFooterSection1,
            this.groupHeaderSection2,
            this.groupFooterSection2,
            this.pageHeader,
            this.detail,
            this.pageFooter});
            this.PageSettings.Landscape = false;
            this.PageSettings.Margins.Bottom = new Unit(1D, UnitType.Inch);
            this.PageSettings.Margins.Left = new Unit(0.5D, UnitType.Inch);
            this.PageSettings.Margins.Right = new Unit(0.5D, UnitType.Inch);
            this.PageSettings.Margins.Top = new Unit(1D, UnitType.Inch);
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            reportParameter1.Name = "CompanyID";
            this.ReportParameters.Add(reportParameter1);
            this.Sortings.AddRange(new Telerik.Reporting.Data.Sorting[] {
            new Telerik.Reporting.Data.Sorting("=Creation_Date", Telerik.Reporting.Data.SortDirection.Asc)});
            this.Style.BackgroundColor = System.Drawing.Color.White;
            this.Width = new Unit(7D, UnitType.Inch);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
