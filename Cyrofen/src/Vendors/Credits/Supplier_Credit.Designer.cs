namespace Cyrofen.Vendors.Credits
{
    partial class Supplier_Credit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlItems = new ShadowPanel.ShadowPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.dgvPnlItems = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ReferenceNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.xtraTabControl2 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.cbxSalesTax = new System.Windows.Forms.ComboBox();
            this.lblCreditUsed2 = new System.Windows.Forms.Label();
            this.lblCreditUsed = new System.Windows.Forms.Label();
            this.layoutControl3 = new DevExpress.XtraLayout.LayoutControl();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.txtTax = new System.Windows.Forms.TextBox();
            this.txtTotalWithoutTax = new System.Windows.Forms.TextBox();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControl4 = new DevExpress.XtraLayout.LayoutControl();
            this.txtTotalCost = new System.Windows.Forms.TextBox();
            this.txtAverageMarkup = new System.Windows.Forms.TextBox();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.dgvItems = new Cyrofen.Backend.General.CustomDataGridView();
            this.Item = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Quantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExtPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Markup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TaxAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Taxed = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.BillableId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BillableItemType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl8 = new DevExpress.XtraLayout.LayoutControl();
            this.cbxState = new System.Windows.Forms.ComboBox();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtZip = new DevExpress.XtraEditors.TextEdit();
            this.txtCity = new DevExpress.XtraEditors.TextEdit();
            this.txtAddress = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup8 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem28 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem29 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem30 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem31 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem32 = new DevExpress.XtraLayout.LayoutControlItem();
            this.xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.txtPrivate_Note = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.txtDetails_Note = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.btnVoidInvoice = new System.Windows.Forms.Button();
            this.layoutControl5 = new DevExpress.XtraLayout.LayoutControl();
            this.txtPONumber = new System.Windows.Forms.TextBox();
            this.txtInvoiceName = new System.Windows.Forms.TextBox();
            this.dtpDate = new DevExpress.XtraEditors.DateEdit();
            this.txtInvoiceNumber = new System.Windows.Forms.TextBox();
            this.cbxCustomer = new System.Windows.Forms.ComboBox();
            this.layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnCreateCredit = new System.Windows.Forms.Button();
            this.btnDeliverEstimate = new System.Windows.Forms.Button();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.pnlSelectInvoice = new System.Windows.Forms.Panel();
            this.lueInvoice = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.pnlItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPnlItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).BeginInit();
            this.xtraTabControl2.SuspendLayout();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).BeginInit();
            this.layoutControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl4)).BeginInit();
            this.layoutControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).BeginInit();
            this.xtraTabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl8)).BeginInit();
            this.layoutControl8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtZip.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).BeginInit();
            this.xtraTabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrivate_Note.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetails_Note.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl5)).BeginInit();
            this.layoutControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            this.panel2.SuspendLayout();
            this.pnlSelectInvoice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lueInvoice.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlItems
            // 
            this.pnlItems.BorderColor = System.Drawing.Color.Empty;
            this.pnlItems.Controls.Add(this.pictureBox1);
            this.pnlItems.Controls.Add(this.dgvPnlItems);
            this.pnlItems.Controls.Add(this.pictureBox2);
            this.pnlItems.Location = new System.Drawing.Point(756, 81);
            this.pnlItems.Name = "pnlItems";
            this.pnlItems.PanelColor = System.Drawing.Color.Empty;
            this.pnlItems.Size = new System.Drawing.Size(347, 270);
            this.pnlItems.TabIndex = 99;
            this.pnlItems.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pictureBox1.Image = global::Cyrofen.Properties.Resources.closebtn;
            this.pictureBox1.Location = new System.Drawing.Point(3, 244);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(29, 18);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // dgvPnlItems
            // 
            this.dgvPnlItems.AllowUserToAddRows = false;
            this.dgvPnlItems.AllowUserToDeleteRows = false;
            this.dgvPnlItems.AllowUserToOrderColumns = true;
            this.dgvPnlItems.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.dgvPnlItems.BackgroundColor = System.Drawing.Color.White;
            this.dgvPnlItems.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPnlItems.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPnlItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPnlItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.ReferenceNumber,
            this.dataGridViewTextBoxColumn3});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPnlItems.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPnlItems.Location = new System.Drawing.Point(0, 0);
            this.dgvPnlItems.Name = "dgvPnlItems";
            this.dgvPnlItems.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPnlItems.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPnlItems.RowHeadersVisible = false;
            this.dgvPnlItems.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvPnlItems.Size = new System.Drawing.Size(342, 238);
            this.dgvPnlItems.TabIndex = 0;
            this.dgvPnlItems.DoubleClick += new System.EventHandler(this.dgvPnlItems_DoubleClick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "ItemName";
            this.dataGridViewTextBoxColumn1.HeaderText = "Description";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 150;
            // 
            // ReferenceNumber
            // 
            this.ReferenceNumber.DataPropertyName = "ReferenceNumber";
            this.ReferenceNumber.HeaderText = "Reference";
            this.ReferenceNumber.Name = "ReferenceNumber";
            this.ReferenceNumber.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "ItemCategoryName";
            this.dataGridViewTextBoxColumn3.HeaderText = "Category";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pictureBox2.Image = global::Cyrofen.Properties.Resources.windowdetail;
            this.pictureBox2.Location = new System.Drawing.Point(319, 244);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(20, 18);
            this.pictureBox2.TabIndex = 1;
            this.pictureBox2.TabStop = false;
            // 
            // xtraTabControl2
            // 
            this.xtraTabControl2.Location = new System.Drawing.Point(12, 238);
            this.xtraTabControl2.Name = "xtraTabControl2";
            this.xtraTabControl2.SelectedTabPage = this.xtraTabPage3;
            this.xtraTabControl2.Size = new System.Drawing.Size(729, 376);
            this.xtraTabControl2.TabIndex = 100;
            this.xtraTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage3,
            this.xtraTabPage4,
            this.xtraTabPage5});
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.label2);
            this.xtraTabPage3.Controls.Add(this.cbxSalesTax);
            this.xtraTabPage3.Controls.Add(this.lblCreditUsed2);
            this.xtraTabPage3.Controls.Add(this.lblCreditUsed);
            this.xtraTabPage3.Controls.Add(this.layoutControl3);
            this.xtraTabPage3.Controls.Add(this.layoutControl4);
            this.xtraTabPage3.Controls.Add(this.dgvItems);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(722, 347);
            this.xtraTabPage3.Text = "Invoice Items";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(361, 319);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 62;
            this.label2.Text = "Sales Tax:";
            // 
            // cbxSalesTax
            // 
            this.cbxSalesTax.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSalesTax.FormattingEnabled = true;
            this.cbxSalesTax.Location = new System.Drawing.Point(424, 316);
            this.cbxSalesTax.Name = "cbxSalesTax";
            this.cbxSalesTax.Size = new System.Drawing.Size(91, 21);
            this.cbxSalesTax.TabIndex = 61;
            this.cbxSalesTax.SelectionChangeCommitted += new System.EventHandler(this.cbxSalesTax_SelectionChangeCommitted_1);
            // 
            // lblCreditUsed2
            // 
            this.lblCreditUsed2.AutoSize = true;
            this.lblCreditUsed2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCreditUsed2.Location = new System.Drawing.Point(53, 291);
            this.lblCreditUsed2.Name = "lblCreditUsed2";
            this.lblCreditUsed2.Size = new System.Drawing.Size(79, 13);
            this.lblCreditUsed2.TabIndex = 58;
            this.lblCreditUsed2.Text = "Amount Left:";
            this.lblCreditUsed2.Visible = false;
            // 
            // lblCreditUsed
            // 
            this.lblCreditUsed.AutoSize = true;
            this.lblCreditUsed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCreditUsed.Location = new System.Drawing.Point(53, 276);
            this.lblCreditUsed.Name = "lblCreditUsed";
            this.lblCreditUsed.Size = new System.Drawing.Size(131, 13);
            this.lblCreditUsed.TabIndex = 57;
            this.lblCreditUsed.Text = "Credit has been used.";
            this.lblCreditUsed.Visible = false;
            // 
            // layoutControl3
            // 
            this.layoutControl3.Controls.Add(this.txtTotal);
            this.layoutControl3.Controls.Add(this.txtTax);
            this.layoutControl3.Controls.Add(this.txtTotalWithoutTax);
            this.layoutControl3.Location = new System.Drawing.Point(521, 238);
            this.layoutControl3.Name = "layoutControl3";
            this.layoutControl3.Root = this.layoutControlGroup3;
            this.layoutControl3.Size = new System.Drawing.Size(192, 97);
            this.layoutControl3.TabIndex = 56;
            this.layoutControl3.Text = "layoutControl3";
            // 
            // txtTotal
            // 
            this.txtTotal.Location = new System.Drawing.Point(77, 60);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Size = new System.Drawing.Size(103, 20);
            this.txtTotal.TabIndex = 6;
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTax
            // 
            this.txtTax.Location = new System.Drawing.Point(77, 36);
            this.txtTax.Name = "txtTax";
            this.txtTax.ReadOnly = true;
            this.txtTax.Size = new System.Drawing.Size(103, 20);
            this.txtTax.TabIndex = 5;
            this.txtTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalWithoutTax
            // 
            this.txtTotalWithoutTax.Location = new System.Drawing.Point(77, 12);
            this.txtTotalWithoutTax.Name = "txtTotalWithoutTax";
            this.txtTotalWithoutTax.ReadOnly = true;
            this.txtTotalWithoutTax.Size = new System.Drawing.Size(103, 20);
            this.txtTotalWithoutTax.TabIndex = 4;
            this.txtTotalWithoutTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "layoutControlGroup3";
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem12,
            this.layoutControlItem13,
            this.layoutControlItem14});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup3.Size = new System.Drawing.Size(192, 97);
            this.layoutControlGroup3.Text = "layoutControlGroup3";
            this.layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.txtTotalWithoutTax;
            this.layoutControlItem12.CustomizationFormText = "Sub Total:";
            this.layoutControlItem12.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(172, 24);
            this.layoutControlItem12.Text = "Sub Total:";
            this.layoutControlItem12.TextSize = new System.Drawing.Size(60, 13);
            this.layoutControlItem12.TextToControlDistance = 5;
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.txtTax;
            this.layoutControlItem13.CustomizationFormText = "Tax:";
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(172, 24);
            this.layoutControlItem13.Text = "Tax:";
            this.layoutControlItem13.TextSize = new System.Drawing.Size(60, 13);
            this.layoutControlItem13.TextToControlDistance = 5;
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.txtTotal;
            this.layoutControlItem14.CustomizationFormText = "Grand Total:";
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(172, 29);
            this.layoutControlItem14.Text = "Grand Total:";
            this.layoutControlItem14.TextSize = new System.Drawing.Size(60, 13);
            this.layoutControlItem14.TextToControlDistance = 5;
            // 
            // layoutControl4
            // 
            this.layoutControl4.Controls.Add(this.txtTotalCost);
            this.layoutControl4.Controls.Add(this.txtAverageMarkup);
            this.layoutControl4.Location = new System.Drawing.Point(318, 238);
            this.layoutControl4.Name = "layoutControl4";
            this.layoutControl4.Root = this.layoutControlGroup4;
            this.layoutControl4.Size = new System.Drawing.Size(197, 72);
            this.layoutControl4.TabIndex = 55;
            this.layoutControl4.Text = "layoutControl4";
            // 
            // txtTotalCost
            // 
            this.txtTotalCost.Location = new System.Drawing.Point(100, 36);
            this.txtTotalCost.Name = "txtTotalCost";
            this.txtTotalCost.ReadOnly = true;
            this.txtTotalCost.Size = new System.Drawing.Size(85, 20);
            this.txtTotalCost.TabIndex = 5;
            this.txtTotalCost.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtAverageMarkup
            // 
            this.txtAverageMarkup.Location = new System.Drawing.Point(100, 12);
            this.txtAverageMarkup.Name = "txtAverageMarkup";
            this.txtAverageMarkup.ReadOnly = true;
            this.txtAverageMarkup.Size = new System.Drawing.Size(85, 20);
            this.txtAverageMarkup.TabIndex = 4;
            this.txtAverageMarkup.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.CustomizationFormText = "layoutControlGroup3";
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem10,
            this.layoutControlItem11});
            this.layoutControlGroup4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup4.Name = "layoutControlGroup3";
            this.layoutControlGroup4.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup4.Size = new System.Drawing.Size(197, 72);
            this.layoutControlGroup4.Text = "layoutControlGroup3";
            this.layoutControlGroup4.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.txtAverageMarkup;
            this.layoutControlItem10.CustomizationFormText = "Average Markup:";
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(177, 24);
            this.layoutControlItem10.Text = "Average Markup:";
            this.layoutControlItem10.TextSize = new System.Drawing.Size(83, 13);
            this.layoutControlItem10.TextToControlDistance = 5;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.txtTotalCost;
            this.layoutControlItem11.CustomizationFormText = "Total Cost:";
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(177, 28);
            this.layoutControlItem11.Text = "Total Cost:";
            this.layoutControlItem11.TextSize = new System.Drawing.Size(83, 13);
            this.layoutControlItem11.TextToControlDistance = 5;
            // 
            // dgvItems
            // 
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(235, 240, 244);
            this.dgvItems.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvItems.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(253, 253, 212);
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvItems.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Item,
            this.Description,
            this.Quantity,
            this.Cost,
            this.Price,
            this.ExtPrice,
            this.Markup,
            this.TaxAmount,
            this.Taxed,
            this.BillableId,
            this.BillableItemType});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvItems.DefaultCellStyle = dataGridViewCellStyle6;
            this.dgvItems.Location = new System.Drawing.Point(7, 15);
            this.dgvItems.Name = "dgvItems";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvItems.RowHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvItems.RowHeadersWidth = 20;
            this.dgvItems.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvItems.Size = new System.Drawing.Size(706, 217);
            this.dgvItems.TabIndex = 54;
            this.dgvItems.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvItems_CellBeginEdit);
            this.dgvItems.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItems_CellClick);
            this.dgvItems.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvIteml_CellEndEdit);
            this.dgvItems.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItems_CellEnter);
            this.dgvItems.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvItems_DataError);
            this.dgvItems.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvItems_EditingControlShowing);
            this.dgvItems.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvItems_RowsRemoved);
            // 
            // Item
            // 
            this.Item.DataPropertyName = "Item";
            this.Item.HeaderText = "Item";
            this.Item.Name = "Item";
            this.Item.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Item.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Description
            // 
            this.Description.DataPropertyName = "Description";
            this.Description.HeaderText = "Description";
            this.Description.Name = "Description";
            this.Description.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Description.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Description.Width = 250;
            // 
            // Quantity
            // 
            this.Quantity.DataPropertyName = "Quantity";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.NullValue = null;
            this.Quantity.DefaultCellStyle = dataGridViewCellStyle8;
            this.Quantity.HeaderText = "Qty";
            this.Quantity.Name = "Quantity";
            this.Quantity.Width = 55;
            // 
            // Cost
            // 
            this.Cost.DataPropertyName = "Cost";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Format = "C2";
            dataGridViewCellStyle9.NullValue = null;
            this.Cost.DefaultCellStyle = dataGridViewCellStyle9;
            this.Cost.HeaderText = "Cost";
            this.Cost.Name = "Cost";
            this.Cost.Width = 75;
            // 
            // Price
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.Format = "C2";
            dataGridViewCellStyle10.NullValue = null;
            this.Price.DefaultCellStyle = dataGridViewCellStyle10;
            this.Price.HeaderText = "Price";
            this.Price.Name = "Price";
            this.Price.Width = 75;
            // 
            // ExtPrice
            // 
            this.ExtPrice.DataPropertyName = "ExtPrice";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "C2";
            dataGridViewCellStyle11.NullValue = null;
            this.ExtPrice.DefaultCellStyle = dataGridViewCellStyle11;
            this.ExtPrice.HeaderText = "Ext. Price";
            this.ExtPrice.Name = "ExtPrice";
            this.ExtPrice.Width = 75;
            // 
            // Markup
            // 
            this.Markup.DataPropertyName = "Markup";
            dataGridViewCellStyle12.NullValue = null;
            this.Markup.DefaultCellStyle = dataGridViewCellStyle12;
            this.Markup.HeaderText = "Markup";
            this.Markup.Name = "Markup";
            this.Markup.Width = 50;
            // 
            // TaxAmount
            // 
            this.TaxAmount.DataPropertyName = "TaxAmount";
            this.TaxAmount.HeaderText = "Tax Amount";
            this.TaxAmount.Name = "TaxAmount";
            this.TaxAmount.Visible = false;
            // 
            // Taxed
            // 
            this.Taxed.DataPropertyName = "Taxed";
            this.Taxed.HeaderText = "Taxed";
            this.Taxed.Name = "Taxed";
            this.Taxed.Visible = false;
            // 
            // BillableId
            // 
            this.BillableId.HeaderText = "BillableItemId";
            this.BillableId.Name = "BillableId";
            this.BillableId.Visible = false;
            // 
            // BillableItemType
            // 
            this.BillableItemType.HeaderText = "BillableItemType";
            this.BillableItemType.Name = "BillableItemType";
            this.BillableItemType.Visible = false;
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.layoutControl8);
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Size = new System.Drawing.Size(722, 347);
            this.xtraTabPage4.Text = "Billing Information";
            // 
            // layoutControl8
            // 
            this.layoutControl8.Controls.Add(this.cbxState);
            this.layoutControl8.Controls.Add(this.labelControl2);
            this.layoutControl8.Controls.Add(this.txtZip);
            this.layoutControl8.Controls.Add(this.txtCity);
            this.layoutControl8.Controls.Add(this.txtAddress);
            this.layoutControl8.Location = new System.Drawing.Point(3, 77);
            this.layoutControl8.Name = "layoutControl8";
            this.layoutControl8.Root = this.layoutControlGroup8;
            this.layoutControl8.Size = new System.Drawing.Size(328, 158);
            this.layoutControl8.TabIndex = 19;
            this.layoutControl8.Text = "layoutControl8";
            // 
            // cbxState
            // 
            this.cbxState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxState.Enabled = false;
            this.cbxState.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.cbxState.FormattingEnabled = true;
            this.cbxState.Items.AddRange(new object[] {
            "Alabama ",
            "Alaska ",
            "American Samoa ",
            "Arizona ",
            "Arkansas ",
            "California ",
            "Colorado ",
            "Connecticut ",
            "Delaware ",
            "District of Columbia ",
            "Florida ",
            "Georgia ",
            "Guam ",
            "Hawaii ",
            "Idaho ",
            "Illinois ",
            "Indiana ",
            "Iowa ",
            "Kansas ",
            "Kentucky ",
            "Louisiana ",
            "Maine ",
            "Maryland ",
            "Massachusetts ",
            "Michigan ",
            "Minnesota ",
            "Mississippi ",
            "Missouri ",
            "Montana ",
            "Nebraska ",
            "Nevada ",
            "New Hampshire ",
            "New Jersey ",
            "New Mexico ",
            "New York ",
            "North Carolina ",
            "North Dakota ",
            "Northern Marianas Islands ",
            "Ohio ",
            "Oklahoma ",
            "Oregon ",
            "Pennsylvania ",
            "Puerto Rico ",
            "Rhode Island ",
            "South Carolina ",
            "South Dakota ",
            "Tennessee ",
            "Texas ",
            "Utah ",
            "Vermont ",
            "Virginia ",
            "Virgin Islands ",
            "Washington ",
            "West Virginia ",
            "Wisconsin ",
            "Wyoming"});
            this.cbxState.Location = new System.Drawing.Point(60, 77);
            this.cbxState.Name = "cbxState";
            this.cbxState.Size = new System.Drawing.Size(256, 21);
            this.cbxState.TabIndex = 7;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 12);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(31, 13);
            this.labelControl2.StyleController = this.layoutControl8;
            this.labelControl2.TabIndex = 9;
            this.labelControl2.Text = "Bill To:";
            // 
            // txtZip
            // 
            this.txtZip.Enabled = false;
            this.txtZip.Location = new System.Drawing.Point(60, 102);
            this.txtZip.Name = "txtZip";
            this.txtZip.Properties.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.txtZip.Properties.Appearance.Options.UseForeColor = true;
            this.txtZip.Properties.Mask.EditMask = "00000";
            this.txtZip.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Simple;
            this.txtZip.Size = new System.Drawing.Size(256, 20);
            this.txtZip.StyleController = this.layoutControl8;
            this.txtZip.TabIndex = 8;
            this.txtZip.Tag = "1";
            // 
            // txtCity
            // 
            this.txtCity.Enabled = false;
            this.txtCity.Location = new System.Drawing.Point(60, 53);
            this.txtCity.Name = "txtCity";
            this.txtCity.Properties.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.txtCity.Properties.Appearance.Options.UseForeColor = true;
            this.txtCity.Properties.MaxLength = 50;
            this.txtCity.Size = new System.Drawing.Size(256, 20);
            this.txtCity.StyleController = this.layoutControl8;
            this.txtCity.TabIndex = 6;
            this.txtCity.Tag = "1";
            // 
            // txtAddress
            // 
            this.txtAddress.Enabled = false;
            this.txtAddress.Location = new System.Drawing.Point(60, 29);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Properties.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.txtAddress.Properties.Appearance.Options.UseForeColor = true;
            this.txtAddress.Properties.MaxLength = 50;
            this.txtAddress.Size = new System.Drawing.Size(256, 20);
            this.txtAddress.StyleController = this.layoutControl8;
            this.txtAddress.TabIndex = 5;
            this.txtAddress.Tag = "1";
            // 
            // layoutControlGroup8
            // 
            this.layoutControlGroup8.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup8.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem28,
            this.layoutControlItem29,
            this.layoutControlItem30,
            this.layoutControlItem31,
            this.layoutControlItem32});
            this.layoutControlGroup8.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup8.Name = "Root";
            this.layoutControlGroup8.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup8.Size = new System.Drawing.Size(328, 158);
            this.layoutControlGroup8.Text = "Root";
            this.layoutControlGroup8.TextVisible = false;
            // 
            // layoutControlItem28
            // 
            this.layoutControlItem28.Control = this.txtAddress;
            this.layoutControlItem28.CustomizationFormText = "Address:";
            this.layoutControlItem28.Location = new System.Drawing.Point(0, 17);
            this.layoutControlItem28.Name = "layoutControlItem2";
            this.layoutControlItem28.Size = new System.Drawing.Size(308, 24);
            this.layoutControlItem28.Text = "Address:";
            this.layoutControlItem28.TextSize = new System.Drawing.Size(43, 13);
            this.layoutControlItem28.TextToControlDistance = 5;
            // 
            // layoutControlItem29
            // 
            this.layoutControlItem29.Control = this.txtCity;
            this.layoutControlItem29.CustomizationFormText = "City:";
            this.layoutControlItem29.Location = new System.Drawing.Point(0, 41);
            this.layoutControlItem29.Name = "layoutControlItem3";
            this.layoutControlItem29.Size = new System.Drawing.Size(308, 24);
            this.layoutControlItem29.Text = "City:";
            this.layoutControlItem29.TextSize = new System.Drawing.Size(43, 13);
            this.layoutControlItem29.TextToControlDistance = 5;
            // 
            // layoutControlItem30
            // 
            this.layoutControlItem30.Control = this.txtZip;
            this.layoutControlItem30.CustomizationFormText = "Zip:";
            this.layoutControlItem30.Location = new System.Drawing.Point(0, 90);
            this.layoutControlItem30.Name = "layoutControlItem5";
            this.layoutControlItem30.Size = new System.Drawing.Size(308, 48);
            this.layoutControlItem30.Text = "Zip:";
            this.layoutControlItem30.TextSize = new System.Drawing.Size(43, 13);
            this.layoutControlItem30.TextToControlDistance = 5;
            // 
            // layoutControlItem31
            // 
            this.layoutControlItem31.Control = this.labelControl2;
            this.layoutControlItem31.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem31.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem31.Name = "layoutControlItem1";
            this.layoutControlItem31.Size = new System.Drawing.Size(308, 17);
            this.layoutControlItem31.Text = "layoutControlItem1";
            this.layoutControlItem31.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem31.TextToControlDistance = 0;
            this.layoutControlItem31.TextVisible = false;
            // 
            // layoutControlItem32
            // 
            this.layoutControlItem32.Control = this.cbxState;
            this.layoutControlItem32.CustomizationFormText = "State:";
            this.layoutControlItem32.Location = new System.Drawing.Point(0, 65);
            this.layoutControlItem32.Name = "layoutControlItem4";
            this.layoutControlItem32.Size = new System.Drawing.Size(308, 25);
            this.layoutControlItem32.Text = "State:";
            this.layoutControlItem32.TextSize = new System.Drawing.Size(43, 13);
            this.layoutControlItem32.TextToControlDistance = 5;
            // 
            // xtraTabPage5
            // 
            this.xtraTabPage5.Controls.Add(this.txtNote);
            this.xtraTabPage5.Controls.Add(this.labelControl10);
            this.xtraTabPage5.Controls.Add(this.txtPrivate_Note);
            this.xtraTabPage5.Controls.Add(this.labelControl7);
            this.xtraTabPage5.Controls.Add(this.labelControl8);
            this.xtraTabPage5.Controls.Add(this.txtDetails_Note);
            this.xtraTabPage5.Controls.Add(this.labelControl6);
            this.xtraTabPage5.Controls.Add(this.labelControl3);
            this.xtraTabPage5.Name = "xtraTabPage5";
            this.xtraTabPage5.Size = new System.Drawing.Size(722, 347);
            this.xtraTabPage5.Text = "Invoice Notes";
            // 
            // txtNote
            // 
            this.txtNote.Location = new System.Drawing.Point(51, 39);
            this.txtNote.Multiline = true;
            this.txtNote.Name = "txtNote";
            this.txtNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNote.Size = new System.Drawing.Size(292, 98);
            this.txtNote.TabIndex = 35;
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(364, 20);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(108, 13);
            this.labelControl10.TabIndex = 34;
            this.labelControl10.Text = "Private Estimate Note:";
            // 
            // txtPrivate_Note
            // 
            this.txtPrivate_Note.Location = new System.Drawing.Point(364, 39);
            this.txtPrivate_Note.Name = "txtPrivate_Note";
            this.txtPrivate_Note.Properties.MaxLength = 200;
            this.txtPrivate_Note.Size = new System.Drawing.Size(292, 98);
            this.txtPrivate_Note.TabIndex = 33;
            this.txtPrivate_Note.Tag = "1";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(250, 285);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(93, 13);
            this.labelControl7.TabIndex = 32;
            this.labelControl7.Text = "Printed on Estimate";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(51, 162);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(80, 13);
            this.labelControl8.TabIndex = 31;
            this.labelControl8.Text = "Estimate Details:";
            // 
            // txtDetails_Note
            // 
            this.txtDetails_Note.Location = new System.Drawing.Point(51, 181);
            this.txtDetails_Note.Name = "txtDetails_Note";
            this.txtDetails_Note.Properties.MaxLength = 200;
            this.txtDetails_Note.Size = new System.Drawing.Size(292, 98);
            this.txtDetails_Note.TabIndex = 30;
            this.txtDetails_Note.Tag = "1";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(250, 143);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(93, 13);
            this.labelControl6.TabIndex = 29;
            this.labelControl6.Text = "Printed on Estimate";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(51, 20);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(71, 13);
            this.labelControl3.TabIndex = 28;
            this.labelControl3.Text = "Estimate Note:";
            // 
            // btnVoidInvoice
            // 
            this.btnVoidInvoice.BackColor = System.Drawing.SystemColors.Control;
            this.btnVoidInvoice.Location = new System.Drawing.Point(447, 620);
            this.btnVoidInvoice.Name = "btnVoidInvoice";
            this.btnVoidInvoice.Size = new System.Drawing.Size(94, 23);
            this.btnVoidInvoice.TabIndex = 98;
            this.btnVoidInvoice.Text = "Void Invoice";
            this.btnVoidInvoice.UseVisualStyleBackColor = false;
            this.btnVoidInvoice.Click += new System.EventHandler(this.btnVoidInvoice_Click);
            // 
            // layoutControl5
            // 
            this.layoutControl5.Controls.Add(this.txtPONumber);
            this.layoutControl5.Controls.Add(this.txtInvoiceName);
            this.layoutControl5.Controls.Add(this.dtpDate);
            this.layoutControl5.Controls.Add(this.txtInvoiceNumber);
            this.layoutControl5.Controls.Add(this.cbxCustomer);
            this.layoutControl5.Location = new System.Drawing.Point(12, 120);
            this.layoutControl5.Name = "layoutControl5";
            this.layoutControl5.Root = this.layoutControlGroup5;
            this.layoutControl5.Size = new System.Drawing.Size(727, 97);
            this.layoutControl5.TabIndex = 97;
            this.layoutControl5.Text = "layoutControl5";
            // 
            // txtPONumber
            // 
            this.txtPONumber.Location = new System.Drawing.Point(449, 36);
            this.txtPONumber.Name = "txtPONumber";
            this.txtPONumber.Size = new System.Drawing.Size(266, 20);
            this.txtPONumber.TabIndex = 11;
            // 
            // txtInvoiceName
            // 
            this.txtInvoiceName.BackColor = System.Drawing.Color.FromArgb(253, 253, 212);
            this.txtInvoiceName.Location = new System.Drawing.Point(96, 61);
            this.txtInvoiceName.Name = "txtInvoiceName";
            this.txtInvoiceName.Size = new System.Drawing.Size(265, 20);
            this.txtInvoiceName.TabIndex = 10;
            // 
            // dtpDate
            // 
            this.dtpDate.EditValue = null;
            this.dtpDate.Location = new System.Drawing.Point(449, 12);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(253, 253, 212);
            this.dtpDate.Properties.Appearance.Options.UseBackColor = true;
            this.dtpDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtpDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtpDate.Size = new System.Drawing.Size(266, 20);
            this.dtpDate.StyleController = this.layoutControl5;
            this.dtpDate.TabIndex = 9;
            // 
            // txtInvoiceNumber
            // 
            this.txtInvoiceNumber.Location = new System.Drawing.Point(96, 37);
            this.txtInvoiceNumber.Name = "txtInvoiceNumber";
            this.txtInvoiceNumber.ReadOnly = true;
            this.txtInvoiceNumber.Size = new System.Drawing.Size(265, 20);
            this.txtInvoiceNumber.TabIndex = 7;
            // 
            // cbxCustomer
            // 
            this.cbxCustomer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCustomer.FormattingEnabled = true;
            this.cbxCustomer.Location = new System.Drawing.Point(96, 12);
            this.cbxCustomer.Name = "cbxCustomer";
            this.cbxCustomer.Size = new System.Drawing.Size(265, 21);
            this.cbxCustomer.TabIndex = 5;
            this.cbxCustomer.SelectionChangeCommitted += new System.EventHandler(this.cbxCustomer_SelectionChangeCommitted);
            // 
            // layoutControlGroup5
            // 
            this.layoutControlGroup5.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem18,
            this.layoutControlItem20,
            this.layoutControlItem17,
            this.layoutControlItem1,
            this.emptySpaceItem1,
            this.layoutControlItem2});
            this.layoutControlGroup5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup5.Name = "layoutControlGroup2";
            this.layoutControlGroup5.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup5.Size = new System.Drawing.Size(727, 97);
            this.layoutControlGroup5.Text = "layoutControlGroup2";
            this.layoutControlGroup5.TextVisible = false;
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.cbxCustomer;
            this.layoutControlItem18.CustomizationFormText = "Customer Name:";
            this.layoutControlItem18.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem18.Name = "layoutControlItem21";
            this.layoutControlItem18.Size = new System.Drawing.Size(353, 25);
            this.layoutControlItem18.Text = "Supplier Name:";
            this.layoutControlItem18.TextSize = new System.Drawing.Size(79, 13);
            this.layoutControlItem18.TextToControlDistance = 5;
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.txtInvoiceNumber;
            this.layoutControlItem20.CustomizationFormText = "Estimate Number:";
            this.layoutControlItem20.Location = new System.Drawing.Point(0, 25);
            this.layoutControlItem20.Name = "layoutControlItem7";
            this.layoutControlItem20.Size = new System.Drawing.Size(353, 24);
            this.layoutControlItem20.Text = "Invoice Number:";
            this.layoutControlItem20.TextSize = new System.Drawing.Size(79, 13);
            this.layoutControlItem20.TextToControlDistance = 5;
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.dtpDate;
            this.layoutControlItem17.CustomizationFormText = "Date:";
            this.layoutControlItem17.Location = new System.Drawing.Point(353, 0);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(354, 24);
            this.layoutControlItem17.Text = "Credit Date:";
            this.layoutControlItem17.TextSize = new System.Drawing.Size(79, 13);
            this.layoutControlItem17.TextToControlDistance = 5;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.txtInvoiceName;
            this.layoutControlItem1.CustomizationFormText = "Invoice Name:";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 49);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(353, 28);
            this.layoutControlItem1.Text = "Invoice Name:";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(79, 13);
            this.layoutControlItem1.TextToControlDistance = 5;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(353, 49);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(354, 28);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.txtPONumber;
            this.layoutControlItem2.CustomizationFormText = "PO Number:";
            this.layoutControlItem2.Location = new System.Drawing.Point(353, 24);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(354, 25);
            this.layoutControlItem2.Text = "PO Number:";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(79, 13);
            this.layoutControlItem2.TextToControlDistance = 5;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.SystemColors.Control;
            this.btnClose.Location = new System.Drawing.Point(647, 620);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(94, 23);
            this.btnClose.TabIndex = 94;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnCreateCredit
            // 
            this.btnCreateCredit.BackColor = System.Drawing.SystemColors.Control;
            this.btnCreateCredit.Location = new System.Drawing.Point(547, 620);
            this.btnCreateCredit.Name = "btnCreateCredit";
            this.btnCreateCredit.Size = new System.Drawing.Size(94, 23);
            this.btnCreateCredit.TabIndex = 93;
            this.btnCreateCredit.Text = "Create Credit";
            this.btnCreateCredit.UseVisualStyleBackColor = false;
            this.btnCreateCredit.Click += new System.EventHandler(this.btnCreateCredit_Click);
            // 
            // btnDeliverEstimate
            // 
            this.btnDeliverEstimate.BackColor = System.Drawing.SystemColors.Control;
            this.btnDeliverEstimate.Location = new System.Drawing.Point(12, 620);
            this.btnDeliverEstimate.Name = "btnDeliverEstimate";
            this.btnDeliverEstimate.Size = new System.Drawing.Size(94, 23);
            this.btnDeliverEstimate.TabIndex = 92;
            this.btnDeliverEstimate.Text = "Print Credit";
            this.btnDeliverEstimate.UseVisualStyleBackColor = false;
            this.btnDeliverEstimate.Click += new System.EventHandler(this.btnDeliverEstimate_Click);
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl5.Appearance.Options.UseFont = true;
            this.labelControl5.Location = new System.Drawing.Point(12, 95);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(131, 19);
            this.labelControl5.TabIndex = 95;
            this.labelControl5.Text = "Credit Information";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.labelControl4);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1103, 57);
            this.panel2.TabIndex = 103;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(108, 34);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(354, 13);
            this.label4.TabIndex = 36;
            this.label4.Text = "Be sure to use the Customer Invoices tab to credit items from old invoices.";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(108, 21);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(313, 13);
            this.label7.TabIndex = 35;
            this.label7.Text = "Credits can be paid directly or credited to the customers account.";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(108, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(187, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "Here you can create and view credits.";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Location = new System.Drawing.Point(12, 12);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(49, 19);
            this.labelControl4.TabIndex = 10;
            this.labelControl4.Text = "Credits";
            // 
            // pnlSelectInvoice
            // 
            this.pnlSelectInvoice.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.pnlSelectInvoice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSelectInvoice.Controls.Add(this.lueInvoice);
            this.pnlSelectInvoice.Controls.Add(this.labelControl9);
            this.pnlSelectInvoice.Location = new System.Drawing.Point(374, 86);
            this.pnlSelectInvoice.Name = "pnlSelectInvoice";
            this.pnlSelectInvoice.Size = new System.Drawing.Size(367, 28);
            this.pnlSelectInvoice.TabIndex = 104;
            // 
            // lueInvoice
            // 
            this.lueInvoice.EditValue = "";
            this.lueInvoice.Location = new System.Drawing.Point(134, 3);
            this.lueInvoice.Name = "lueInvoice";
            this.lueInvoice.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueInvoice.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Invoice_Number", "Number", 30, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Descending),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", 60, "Name"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", 45, "Customer")});
            this.lueInvoice.Size = new System.Drawing.Size(227, 20);
            this.lueInvoice.TabIndex = 17;
            this.lueInvoice.EditValueChanged += new System.EventHandler(this.lueInvoice_EditValueChanged);
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl9.Appearance.Options.UseFont = true;
            this.labelControl9.Location = new System.Drawing.Point(37, 6);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(83, 13);
            this.labelControl9.TabIndex = 16;
            this.labelControl9.Text = "Select Invoice:";
            // 
            // Supplier_Credit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(872, 693);
            this.Controls.Add(this.pnlSelectInvoice);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pnlItems);
            this.Controls.Add(this.xtraTabControl2);
            this.Controls.Add(this.btnVoidInvoice);
            this.Controls.Add(this.layoutControl5);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnCreateCredit);
            this.Controls.Add(this.btnDeliverEstimate);
            this.Controls.Add(this.labelControl5);
            this.Name = "Supplier_Credit";
            this.Text = "Credit";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Supplier_Credit_FormClosed);
            this.Load += new System.EventHandler(this.Credit_Load);
            this.pnlItems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPnlItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).EndInit();
            this.xtraTabControl2.ResumeLayout(false);
            this.xtraTabPage3.ResumeLayout(false);
            this.xtraTabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).EndInit();
            this.layoutControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl4)).EndInit();
            this.layoutControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).EndInit();
            this.xtraTabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl8)).EndInit();
            this.layoutControl8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtZip.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).EndInit();
            this.xtraTabPage5.ResumeLayout(false);
            this.xtraTabPage5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrivate_Note.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetails_Note.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl5)).EndInit();
            this.layoutControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtpDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnlSelectInvoice.ResumeLayout(false);
            this.pnlSelectInvoice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lueInvoice.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ShadowPanel.ShadowPanel pnlItems;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.DataGridView dgvPnlItems;
        private System.Windows.Forms.PictureBox pictureBox2;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private DevExpress.XtraLayout.LayoutControl layoutControl8;
        private System.Windows.Forms.ComboBox cbxState;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtZip;
        private DevExpress.XtraEditors.TextEdit txtCity;
        private DevExpress.XtraEditors.TextEdit txtAddress;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem28;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem29;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem30;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem31;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem32;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage5;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.MemoEdit txtPrivate_Note;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.MemoEdit txtDetails_Note;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private System.Windows.Forms.Button btnVoidInvoice;
        private DevExpress.XtraLayout.LayoutControl layoutControl5;
        private DevExpress.XtraEditors.DateEdit dtpDate;
        private System.Windows.Forms.TextBox txtInvoiceNumber;
        private System.Windows.Forms.ComboBox cbxCustomer;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnCreateCredit;
        private System.Windows.Forms.Button btnDeliverEstimate;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private System.Windows.Forms.TextBox txtInvoiceName;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ReferenceNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private Cyrofen.Backend.General.CustomDataGridView dgvItems;
        private System.Windows.Forms.DataGridViewTextBoxColumn Item;
        private System.Windows.Forms.DataGridViewTextBoxColumn Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn Quantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cost;
        private System.Windows.Forms.DataGridViewTextBoxColumn Price;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExtPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn Markup;
        private System.Windows.Forms.DataGridViewTextBoxColumn TaxAmount;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Taxed;
        private System.Windows.Forms.DataGridViewTextBoxColumn BillableId;
        private System.Windows.Forms.DataGridViewTextBoxColumn BillableItemType;
        private DevExpress.XtraLayout.LayoutControl layoutControl4;
        private System.Windows.Forms.TextBox txtTotalCost;
        private System.Windows.Forms.TextBox txtAverageMarkup;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControl layoutControl3;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtTax;
        private System.Windows.Forms.TextBox txtTotalWithoutTax;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private System.Windows.Forms.TextBox txtNote;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private System.Windows.Forms.TextBox txtPONumber;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private System.Windows.Forms.Panel pnlSelectInvoice;
        private DevExpress.XtraEditors.LookUpEdit lueInvoice;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private System.Windows.Forms.Label lblCreditUsed2;
        private System.Windows.Forms.Label lblCreditUsed;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbxSalesTax;
    }
}
