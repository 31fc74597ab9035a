namespace Cyrofen.Customers.Jobs.Invoices
{
    partial class Invoice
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvPnlItems = new System.Windows.Forms.DataGridView();
            this.ItemDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ReferenceNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ItemCategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.picItemClose = new System.Windows.Forms.PictureBox();
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.txtInvoiceName = new System.Windows.Forms.TextBox();
            this.txtInvoiceNumber = new System.Windows.Forms.TextBox();
            this.cbxJobName = new System.Windows.Forms.ComboBox();
            this.cbxCustomerName = new System.Windows.Forms.ComboBox();
            this.dtpInvoiceDate = new DevExpress.XtraEditors.DateEdit();
            this.txtPONumber = new System.Windows.Forms.TextBox();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.pnlSelectInvoice = new System.Windows.Forms.Panel();
            this.cbxInvoice = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.cbxSalesTax = new System.Windows.Forms.ComboBox();
            this.lblBillableItems = new System.Windows.Forms.Label();
            this.customDataGridView1 = new Cyrofen.Backend.General.CustomDataGridView();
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
            this.layoutControl4 = new DevExpress.XtraLayout.LayoutControl();
            this.txtTotalCost = new System.Windows.Forms.TextBox();
            this.txtAverageMarkup = new System.Windows.Forms.TextBox();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControl3 = new DevExpress.XtraLayout.LayoutControl();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.txtTax = new System.Windows.Forms.TextBox();
            this.txtTotalWithoutTax = new System.Windows.Forms.TextBox();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.cbxState = new System.Windows.Forms.ComboBox();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtZip = new DevExpress.XtraEditors.TextEdit();
            this.txtCity = new DevExpress.XtraEditors.TextEdit();
            this.txtAddress = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.txtPrivate_Note = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.txtDetails_Note = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtNote = new DevExpress.XtraEditors.MemoEdit();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.btnAddBillableItems = new System.Windows.Forms.Button();
            this.dgvBillableItem = new System.Windows.Forms.DataGridView();
            this.Selection = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BillableReference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BillableDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BillableQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BillableCost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BillableItemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Unknown = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSaveChanges = new System.Windows.Forms.Button();
            this.btnDeliverEstimate = new System.Windows.Forms.Button();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnVoidInvoice = new System.Windows.Forms.Button();
            this.pnlItems = new global::ShadowPanel.ShadowPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.btnInvoicePayment = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPnlItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picItemClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
            this.layoutControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpInvoiceDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpInvoiceDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            this.pnlSelectInvoice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxInvoice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customDataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl4)).BeginInit();
            this.layoutControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).BeginInit();
            this.layoutControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtZip.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrivate_Note.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetails_Note.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNote.Properties)).BeginInit();
            this.xtraTabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBillableItem)).BeginInit();
            this.pnlItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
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
            this.ItemDescription,
            this.ReferenceNumber,
            this.ItemCategory});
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
            // ItemDescription
            // 
            this.ItemDescription.DataPropertyName = "ItemName";
            this.ItemDescription.HeaderText = "Description";
            this.ItemDescription.Name = "ItemDescription";
            this.ItemDescription.ReadOnly = true;
            this.ItemDescription.Width = 150;
            // 
            // ReferenceNumber
            // 
            this.ReferenceNumber.DataPropertyName = "ReferenceNumber";
            this.ReferenceNumber.HeaderText = "Reference";
            this.ReferenceNumber.Name = "ReferenceNumber";
            this.ReferenceNumber.ReadOnly = true;
            // 
            // ItemCategory
            // 
            this.ItemCategory.DataPropertyName = "ItemCategoryName";
            this.ItemCategory.HeaderText = "Category";
            this.ItemCategory.Name = "ItemCategory";
            this.ItemCategory.ReadOnly = true;
            // 
            // picItemClose
            // 
            this.picItemClose.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.picItemClose.Image = global::Cyrofen.Properties.Resources.windowdetail;
            this.picItemClose.Location = new System.Drawing.Point(319, 244);
            this.picItemClose.Name = "picItemClose";
            this.picItemClose.Size = new System.Drawing.Size(20, 18);
            this.picItemClose.TabIndex = 1;
            this.picItemClose.TabStop = false;
            this.picItemClose.Click += new System.EventHandler(this.picItemClose_Click);
            // 
            // layoutControl2
            // 
            this.layoutControl2.Controls.Add(this.txtInvoiceName);
            this.layoutControl2.Controls.Add(this.txtInvoiceNumber);
            this.layoutControl2.Controls.Add(this.cbxJobName);
            this.layoutControl2.Controls.Add(this.cbxCustomerName);
            this.layoutControl2.Controls.Add(this.dtpInvoiceDate);
            this.layoutControl2.Controls.Add(this.txtPONumber);
            this.layoutControl2.Location = new System.Drawing.Point(11, 120);
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.Root = this.layoutControlGroup2;
            this.layoutControl2.Size = new System.Drawing.Size(709, 97);
            this.layoutControl2.TabIndex = 79;
            this.layoutControl2.Text = "layoutControl2";
            // 
            // txtInvoiceName
            // 
            this.txtInvoiceName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(212)))));
            this.txtInvoiceName.Location = new System.Drawing.Point(92, 68);
            this.txtInvoiceName.MaxLength = 200;
            this.txtInvoiceName.Name = "txtInvoiceName";
            this.txtInvoiceName.Size = new System.Drawing.Size(257, 20);
            this.txtInvoiceName.TabIndex = 9;
            // 
            // txtInvoiceNumber
            // 
            this.txtInvoiceNumber.Location = new System.Drawing.Point(92, 38);
            this.txtInvoiceNumber.Name = "txtInvoiceNumber";
            this.txtInvoiceNumber.ReadOnly = true;
            this.txtInvoiceNumber.Size = new System.Drawing.Size(258, 20);
            this.txtInvoiceNumber.TabIndex = 7;
            // 
            // cbxJobName
            // 
            this.cbxJobName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxJobName.FormattingEnabled = true;
            this.cbxJobName.Location = new System.Drawing.Point(445, 7);
            this.cbxJobName.Name = "cbxJobName";
            this.cbxJobName.Size = new System.Drawing.Size(257, 21);
            this.cbxJobName.TabIndex = 6;
            this.cbxJobName.SelectionChangeCommitted += new System.EventHandler(this.cbxJobName_SelectionChangeCommitted);
            // 
            // cbxCustomerName
            // 
            this.cbxCustomerName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCustomerName.FormattingEnabled = true;
            this.cbxCustomerName.Location = new System.Drawing.Point(92, 7);
            this.cbxCustomerName.Name = "cbxCustomerName";
            this.cbxCustomerName.Size = new System.Drawing.Size(258, 21);
            this.cbxCustomerName.TabIndex = 5;
            this.cbxCustomerName.SelectionChangeCommitted += new System.EventHandler(this.cbxCustomerName_SelectionChangeCommitted);
            // 
            // dtpInvoiceDate
            // 
            this.dtpInvoiceDate.EditValue = null;
            this.dtpInvoiceDate.Location = new System.Drawing.Point(445, 38);
            this.dtpInvoiceDate.Name = "dtpInvoiceDate";
            this.dtpInvoiceDate.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(212)))));
            this.dtpInvoiceDate.Properties.Appearance.Options.UseBackColor = true;
            this.dtpInvoiceDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtpInvoiceDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtpInvoiceDate.Size = new System.Drawing.Size(257, 20);
            this.dtpInvoiceDate.StyleController = this.layoutControl2;
            this.dtpInvoiceDate.TabIndex = 3;
            // 
            // txtPONumber
            // 
            this.txtPONumber.Location = new System.Drawing.Point(444, 68);
            this.txtPONumber.MaxLength = 200;
            this.txtPONumber.Name = "txtPONumber";
            this.txtPONumber.Size = new System.Drawing.Size(258, 20);
            this.txtPONumber.TabIndex = 8;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem8,
            this.layoutControlItem21,
            this.layoutControlItem22,
            this.layoutControlItem7,
            this.layoutControlItem9,
            this.layoutControlItem6});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup2.Size = new System.Drawing.Size(709, 97);
            this.layoutControlGroup2.Text = "layoutControlGroup2";
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.dtpInvoiceDate;
            this.layoutControlItem8.CustomizationFormText = "Estimate Date:";
            this.layoutControlItem8.Location = new System.Drawing.Point(353, 31);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(352, 30);
            this.layoutControlItem8.Text = "Invoice Date:";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(80, 13);
            this.layoutControlItem8.TextToControlDistance = 5;
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.cbxCustomerName;
            this.layoutControlItem21.CustomizationFormText = "Customer Name:";
            this.layoutControlItem21.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Size = new System.Drawing.Size(353, 31);
            this.layoutControlItem21.Text = "Customer Name:";
            this.layoutControlItem21.TextSize = new System.Drawing.Size(80, 13);
            this.layoutControlItem21.TextToControlDistance = 5;
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.Control = this.cbxJobName;
            this.layoutControlItem22.CustomizationFormText = "Job Name:";
            this.layoutControlItem22.Location = new System.Drawing.Point(353, 0);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(352, 31);
            this.layoutControlItem22.Text = "Job Name:";
            this.layoutControlItem22.TextSize = new System.Drawing.Size(80, 13);
            this.layoutControlItem22.TextToControlDistance = 5;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.txtInvoiceNumber;
            this.layoutControlItem7.CustomizationFormText = "Estimate Number:";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 31);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(353, 30);
            this.layoutControlItem7.Text = "Invoice Number:";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(80, 13);
            this.layoutControlItem7.TextToControlDistance = 5;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.txtPONumber;
            this.layoutControlItem9.CustomizationFormText = "PO Number:";
            this.layoutControlItem9.Location = new System.Drawing.Point(352, 61);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(353, 31);
            this.layoutControlItem9.Text = "PO Number:";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(80, 13);
            this.layoutControlItem9.TextToControlDistance = 5;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.txtInvoiceName;
            this.layoutControlItem6.CustomizationFormText = "Description:";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 61);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(352, 31);
            this.layoutControlItem6.Text = "Description:";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(80, 13);
            this.layoutControlItem6.TextToControlDistance = 5;
            // 
            // pnlSelectInvoice
            // 
            this.pnlSelectInvoice.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.pnlSelectInvoice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSelectInvoice.Controls.Add(this.cbxInvoice);
            this.pnlSelectInvoice.Controls.Add(this.labelControl9);
            this.pnlSelectInvoice.Location = new System.Drawing.Point(354, 86);
            this.pnlSelectInvoice.Name = "pnlSelectInvoice";
            this.pnlSelectInvoice.Size = new System.Drawing.Size(367, 28);
            this.pnlSelectInvoice.TabIndex = 78;
            // 
            // cbxInvoice
            // 
            this.cbxInvoice.EditValue = "";
            this.cbxInvoice.Location = new System.Drawing.Point(134, 3);
            this.cbxInvoice.Name = "cbxInvoice";
            this.cbxInvoice.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxInvoice.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Invoice_Number", "Number", 30, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Descending),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", 60, "Name"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Company_Name", 45, "Customer"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("JobName", 45, "Job")});
            this.cbxInvoice.Size = new System.Drawing.Size(227, 20);
            this.cbxInvoice.TabIndex = 17;
            this.cbxInvoice.EditValueChanged += new System.EventHandler(this.cbxInvoice_SelectionChangeCommitted);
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
            // xtraTabControl1
            // 
            this.xtraTabControl1.Location = new System.Drawing.Point(12, 259);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(728, 376);
            this.xtraTabControl1.TabIndex = 77;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3,
            this.xtraTabPage4});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.label2);
            this.xtraTabPage1.Controls.Add(this.cbxSalesTax);
            this.xtraTabPage1.Controls.Add(this.lblBillableItems);
            this.xtraTabPage1.Controls.Add(this.customDataGridView1);
            this.xtraTabPage1.Controls.Add(this.layoutControl4);
            this.xtraTabPage1.Controls.Add(this.layoutControl3);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(720, 347);
            this.xtraTabPage1.Text = "Invoice Items";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(361, 323);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 56;
            this.label2.Text = "Sales Tax:";
            this.label2.Visible = false;
            // 
            // cbxSalesTax
            // 
            this.cbxSalesTax.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSalesTax.FormattingEnabled = true;
            this.cbxSalesTax.Location = new System.Drawing.Point(424, 315);
            this.cbxSalesTax.Name = "cbxSalesTax";
            this.cbxSalesTax.Size = new System.Drawing.Size(91, 21);
            this.cbxSalesTax.TabIndex = 55;
            this.cbxSalesTax.Visible = false;
            this.cbxSalesTax.SelectionChangeCommitted += new System.EventHandler(this.cbxSalesTax_SelectionChangeCommitted_1);
            // 
            // lblBillableItems
            // 
            this.lblBillableItems.AutoSize = true;
            this.lblBillableItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBillableItems.Location = new System.Drawing.Point(33, 276);
            this.lblBillableItems.Name = "lblBillableItems";
            this.lblBillableItems.Size = new System.Drawing.Size(241, 13);
            this.lblBillableItems.TabIndex = 54;
            this.lblBillableItems.Text = "There are billable items for this customer.";
            this.lblBillableItems.Visible = false;
            // 
            // customDataGridView1
            // 
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(240)))), ((int)(((byte)(244)))));
            this.customDataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.customDataGridView1.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(212)))));
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.customDataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.customDataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.customDataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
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
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.customDataGridView1.DefaultCellStyle = dataGridViewCellStyle6;
            this.customDataGridView1.Location = new System.Drawing.Point(7, 15);
            this.customDataGridView1.Name = "customDataGridView1";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.customDataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.customDataGridView1.RowHeadersWidth = 20;
            this.customDataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.customDataGridView1.Size = new System.Drawing.Size(706, 217);
            this.customDataGridView1.TabIndex = 53;
            this.customDataGridView1.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridView1_CellBeginEdit);
            this.customDataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.customDataGridView1_CellClick);
            this.customDataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.customDataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.customDataGridView1_CellEnter);
            this.customDataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DataGridView1_DataError);
            this.customDataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.customDataGridView1.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.customDataGridView1_RowsRemoved);
            // 
            // Item
            // 
            this.Item.DataPropertyName = "Item";
            this.Item.HeaderText = "Item";
            this.Item.MaxInputLength = 100;
            this.Item.Name = "Item";
            this.Item.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Item.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Description
            // 
            this.Description.DataPropertyName = "Description";
            this.Description.HeaderText = "Description";
            this.Description.MaxInputLength = 100;
            this.Description.Name = "Description";
            this.Description.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Description.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Description.Width = 245;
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
            this.Taxed.HeaderText = "Tax";
            this.Taxed.Name = "Taxed";
            this.Taxed.Visible = false;
            this.Taxed.Width = 35;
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
            // layoutControl4
            // 
            this.layoutControl4.Controls.Add(this.txtTotalCost);
            this.layoutControl4.Controls.Add(this.txtAverageMarkup);
            this.layoutControl4.Location = new System.Drawing.Point(318, 238);
            this.layoutControl4.Name = "layoutControl4";
            this.layoutControl4.Root = this.layoutControlGroup4;
            this.layoutControl4.Size = new System.Drawing.Size(197, 74);
            this.layoutControl4.TabIndex = 50;
            this.layoutControl4.Text = "layoutControl4";
            // 
            // txtTotalCost
            // 
            this.txtTotalCost.Location = new System.Drawing.Point(95, 37);
            this.txtTotalCost.Name = "txtTotalCost";
            this.txtTotalCost.ReadOnly = true;
            this.txtTotalCost.Size = new System.Drawing.Size(95, 20);
            this.txtTotalCost.TabIndex = 5;
            this.txtTotalCost.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtAverageMarkup
            // 
            this.txtAverageMarkup.Location = new System.Drawing.Point(95, 7);
            this.txtAverageMarkup.Name = "txtAverageMarkup";
            this.txtAverageMarkup.ReadOnly = true;
            this.txtAverageMarkup.Size = new System.Drawing.Size(95, 20);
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
            this.layoutControlGroup4.Size = new System.Drawing.Size(197, 74);
            this.layoutControlGroup4.Text = "layoutControlGroup3";
            this.layoutControlGroup4.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.txtAverageMarkup;
            this.layoutControlItem10.CustomizationFormText = "Average Markup:";
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(193, 30);
            this.layoutControlItem10.Text = "Average Markup:";
            this.layoutControlItem10.TextSize = new System.Drawing.Size(83, 13);
            this.layoutControlItem10.TextToControlDistance = 5;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.txtTotalCost;
            this.layoutControlItem11.CustomizationFormText = "Total Cost:";
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 30);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(193, 39);
            this.layoutControlItem11.Text = "Total Cost:";
            this.layoutControlItem11.TextSize = new System.Drawing.Size(83, 13);
            this.layoutControlItem11.TextToControlDistance = 5;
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
            this.layoutControl3.TabIndex = 47;
            this.layoutControl3.Text = "layoutControl3";
            // 
            // txtTotal
            // 
            this.txtTotal.Location = new System.Drawing.Point(72, 67);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Size = new System.Drawing.Size(113, 20);
            this.txtTotal.TabIndex = 6;
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTax
            // 
            this.txtTax.Location = new System.Drawing.Point(72, 37);
            this.txtTax.Name = "txtTax";
            this.txtTax.ReadOnly = true;
            this.txtTax.Size = new System.Drawing.Size(113, 20);
            this.txtTax.TabIndex = 5;
            this.txtTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalWithoutTax
            // 
            this.txtTotalWithoutTax.Location = new System.Drawing.Point(72, 7);
            this.txtTotalWithoutTax.Name = "txtTotalWithoutTax";
            this.txtTotalWithoutTax.ReadOnly = true;
            this.txtTotalWithoutTax.Size = new System.Drawing.Size(113, 20);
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
            this.layoutControlItem12.Size = new System.Drawing.Size(188, 30);
            this.layoutControlItem12.Text = "Sub Total:";
            this.layoutControlItem12.TextSize = new System.Drawing.Size(60, 13);
            this.layoutControlItem12.TextToControlDistance = 5;
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.txtTax;
            this.layoutControlItem13.CustomizationFormText = "Tax:";
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 30);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(188, 30);
            this.layoutControlItem13.Text = "Tax:";
            this.layoutControlItem13.TextSize = new System.Drawing.Size(60, 13);
            this.layoutControlItem13.TextToControlDistance = 5;
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.txtTotal;
            this.layoutControlItem14.CustomizationFormText = "Grand Total:";
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 60);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(188, 32);
            this.layoutControlItem14.Text = "Grand Total:";
            this.layoutControlItem14.TextSize = new System.Drawing.Size(60, 13);
            this.layoutControlItem14.TextToControlDistance = 5;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.layoutControl1);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.PageVisible = false;
            this.xtraTabPage2.Size = new System.Drawing.Size(720, 347);
            this.xtraTabPage2.Text = "Billing Information";
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.cbxState);
            this.layoutControl1.Controls.Add(this.labelControl4);
            this.layoutControl1.Controls.Add(this.txtZip);
            this.layoutControl1.Controls.Add(this.txtCity);
            this.layoutControl1.Controls.Add(this.txtAddress);
            this.layoutControl1.Location = new System.Drawing.Point(3, 77);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(328, 158);
            this.layoutControl1.TabIndex = 19;
            this.layoutControl1.Text = "layoutControl1";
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
            this.cbxState.Location = new System.Drawing.Point(55, 90);
            this.cbxState.Name = "cbxState";
            this.cbxState.Size = new System.Drawing.Size(266, 21);
            this.cbxState.TabIndex = 7;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(7, 7);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(31, 13);
            this.labelControl4.StyleController = this.layoutControl1;
            this.labelControl4.TabIndex = 9;
            this.labelControl4.Text = "Bill To:";
            // 
            // txtZip
            // 
            this.txtZip.Enabled = false;
            this.txtZip.Location = new System.Drawing.Point(55, 121);
            this.txtZip.Name = "txtZip";
            this.txtZip.Properties.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.txtZip.Properties.Appearance.Options.UseForeColor = true;
            this.txtZip.Properties.Mask.EditMask = "00000";
            this.txtZip.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Simple;
            this.txtZip.Size = new System.Drawing.Size(266, 20);
            this.txtZip.StyleController = this.layoutControl1;
            this.txtZip.TabIndex = 8;
            this.txtZip.Tag = "1";
            // 
            // txtCity
            // 
            this.txtCity.Enabled = false;
            this.txtCity.Location = new System.Drawing.Point(55, 60);
            this.txtCity.Name = "txtCity";
            this.txtCity.Properties.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.txtCity.Properties.Appearance.Options.UseForeColor = true;
            this.txtCity.Properties.MaxLength = 50;
            this.txtCity.Size = new System.Drawing.Size(266, 20);
            this.txtCity.StyleController = this.layoutControl1;
            this.txtCity.TabIndex = 6;
            this.txtCity.Tag = "1";
            // 
            // txtAddress
            // 
            this.txtAddress.Enabled = false;
            this.txtAddress.Location = new System.Drawing.Point(55, 30);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Properties.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.txtAddress.Properties.Appearance.Options.UseForeColor = true;
            this.txtAddress.Properties.MaxLength = 50;
            this.txtAddress.Size = new System.Drawing.Size(266, 20);
            this.txtAddress.StyleController = this.layoutControl1;
            this.txtAddress.TabIndex = 5;
            this.txtAddress.Tag = "1";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem5,
            this.layoutControlItem1,
            this.layoutControlItem4});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(328, 158);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.txtAddress;
            this.layoutControlItem2.CustomizationFormText = "Address:";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 23);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(324, 30);
            this.layoutControlItem2.Text = "Address:";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(43, 13);
            this.layoutControlItem2.TextToControlDistance = 5;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.txtCity;
            this.layoutControlItem3.CustomizationFormText = "City:";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 53);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(324, 30);
            this.layoutControlItem3.Text = "City:";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(43, 13);
            this.layoutControlItem3.TextToControlDistance = 5;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.txtZip;
            this.layoutControlItem5.CustomizationFormText = "Zip:";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 114);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(324, 39);
            this.layoutControlItem5.Text = "Zip:";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(43, 13);
            this.layoutControlItem5.TextToControlDistance = 5;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.labelControl4;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(324, 23);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.cbxState;
            this.layoutControlItem4.CustomizationFormText = "State:";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 83);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(324, 31);
            this.layoutControlItem4.Text = "State:";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(43, 13);
            this.layoutControlItem4.TextToControlDistance = 5;
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.labelControl10);
            this.xtraTabPage3.Controls.Add(this.txtPrivate_Note);
            this.xtraTabPage3.Controls.Add(this.labelControl7);
            this.xtraTabPage3.Controls.Add(this.labelControl8);
            this.xtraTabPage3.Controls.Add(this.txtDetails_Note);
            this.xtraTabPage3.Controls.Add(this.labelControl6);
            this.xtraTabPage3.Controls.Add(this.labelControl3);
            this.xtraTabPage3.Controls.Add(this.txtNote);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(720, 347);
            this.xtraTabPage3.Text = "Invoice Notes";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(364, 20);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(102, 13);
            this.labelControl10.TabIndex = 34;
            this.labelControl10.Text = "Private Invoice Note:";
            // 
            // txtPrivate_Note
            // 
            this.txtPrivate_Note.Location = new System.Drawing.Point(364, 39);
            this.txtPrivate_Note.Name = "txtPrivate_Note";
            this.txtPrivate_Note.Properties.MaxLength = 500;
            this.txtPrivate_Note.Size = new System.Drawing.Size(292, 98);
            this.txtPrivate_Note.TabIndex = 33;
            this.txtPrivate_Note.Tag = "1";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(563, 285);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(87, 13);
            this.labelControl7.TabIndex = 32;
            this.labelControl7.Text = "Printed on Invoice";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(51, 162);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(74, 13);
            this.labelControl8.TabIndex = 31;
            this.labelControl8.Text = "Invoice Details:";
            // 
            // txtDetails_Note
            // 
            this.txtDetails_Note.Location = new System.Drawing.Point(51, 181);
            this.txtDetails_Note.Name = "txtDetails_Note";
            this.txtDetails_Note.Properties.MaxLength = 500;
            this.txtDetails_Note.Size = new System.Drawing.Size(605, 98);
            this.txtDetails_Note.TabIndex = 30;
            this.txtDetails_Note.Tag = "1";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(250, 143);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(87, 13);
            this.labelControl6.TabIndex = 29;
            this.labelControl6.Text = "Printed on Invoice";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(51, 20);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(65, 13);
            this.labelControl3.TabIndex = 28;
            this.labelControl3.Text = "Invoice Note:";
            // 
            // txtNote
            // 
            this.txtNote.Location = new System.Drawing.Point(51, 39);
            this.txtNote.Name = "txtNote";
            this.txtNote.Properties.MaxLength = 500;
            this.txtNote.Size = new System.Drawing.Size(292, 98);
            this.txtNote.TabIndex = 9;
            this.txtNote.Tag = "1";
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.btnAddBillableItems);
            this.xtraTabPage4.Controls.Add(this.dgvBillableItem);
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Size = new System.Drawing.Size(720, 347);
            this.xtraTabPage4.Text = "Billable Items";
            // 
            // btnAddBillableItems
            // 
            this.btnAddBillableItems.Location = new System.Drawing.Point(593, 261);
            this.btnAddBillableItems.Name = "btnAddBillableItems";
            this.btnAddBillableItems.Size = new System.Drawing.Size(120, 23);
            this.btnAddBillableItems.TabIndex = 2;
            this.btnAddBillableItems.Text = "Add Items to Invoice";
            this.btnAddBillableItems.UseVisualStyleBackColor = true;
            this.btnAddBillableItems.Click += new System.EventHandler(this.btnAddItems_Click);
            // 
            // dgvBillableItem
            // 
            this.dgvBillableItem.AllowUserToAddRows = false;
            this.dgvBillableItem.AllowUserToDeleteRows = false;
            this.dgvBillableItem.AllowUserToOrderColumns = true;
            this.dgvBillableItem.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvBillableItem.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.dgvBillableItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBillableItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Selection,
            this.Type,
            this.BillableReference,
            this.BillableDescription,
            this.BillableQuantity,
            this.BillableCost,
            this.BillableItemId,
            this.Unknown});
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvBillableItem.DefaultCellStyle = dataGridViewCellStyle14;
            this.dgvBillableItem.Location = new System.Drawing.Point(7, 15);
            this.dgvBillableItem.Name = "dgvBillableItem";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvBillableItem.RowHeadersDefaultCellStyle = dataGridViewCellStyle15;
            this.dgvBillableItem.RowHeadersVisible = false;
            this.dgvBillableItem.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvBillableItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBillableItem.Size = new System.Drawing.Size(706, 240);
            this.dgvBillableItem.TabIndex = 0;
            // 
            // Selection
            // 
            this.Selection.HeaderText = "";
            this.Selection.Name = "Selection";
            this.Selection.Width = 20;
            // 
            // Type
            // 
            this.Type.HeaderText = "Type";
            this.Type.Name = "Type";
            this.Type.ReadOnly = true;
            // 
            // BillableReference
            // 
            this.BillableReference.HeaderText = "Item";
            this.BillableReference.Name = "BillableReference";
            this.BillableReference.ReadOnly = true;
            this.BillableReference.Width = 110;
            // 
            // BillableDescription
            // 
            this.BillableDescription.HeaderText = "Description";
            this.BillableDescription.Name = "BillableDescription";
            this.BillableDescription.ReadOnly = true;
            this.BillableDescription.Width = 290;
            // 
            // BillableQuantity
            // 
            this.BillableQuantity.HeaderText = "Quantity";
            this.BillableQuantity.Name = "BillableQuantity";
            this.BillableQuantity.ReadOnly = true;
            this.BillableQuantity.Width = 80;
            // 
            // BillableCost
            // 
            this.BillableCost.HeaderText = "Cost";
            this.BillableCost.Name = "BillableCost";
            this.BillableCost.ReadOnly = true;
            // 
            // BillableItemId
            // 
            this.BillableItemId.HeaderText = "BillableItemId";
            this.BillableItemId.Name = "BillableItemId";
            this.BillableItemId.Visible = false;
            // 
            // Unknown
            // 
            this.Unknown.HeaderText = "Unknown";
            this.Unknown.Name = "Unknown";
            this.Unknown.Visible = false;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.SystemColors.Control;
            this.btnClose.Location = new System.Drawing.Point(646, 641);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(94, 23);
            this.btnClose.TabIndex = 74;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSaveChanges
            // 
            this.btnSaveChanges.BackColor = System.Drawing.SystemColors.Control;
            this.btnSaveChanges.Location = new System.Drawing.Point(546, 641);
            this.btnSaveChanges.Name = "btnSaveChanges";
            this.btnSaveChanges.Size = new System.Drawing.Size(94, 23);
            this.btnSaveChanges.TabIndex = 73;
            this.btnSaveChanges.Text = "Save Changes";
            this.btnSaveChanges.UseVisualStyleBackColor = false;
            this.btnSaveChanges.Click += new System.EventHandler(this.btnSaveChanges_Click);
            // 
            // btnDeliverEstimate
            // 
            this.btnDeliverEstimate.BackColor = System.Drawing.SystemColors.Control;
            this.btnDeliverEstimate.Location = new System.Drawing.Point(11, 641);
            this.btnDeliverEstimate.Name = "btnDeliverEstimate";
            this.btnDeliverEstimate.Size = new System.Drawing.Size(94, 23);
            this.btnDeliverEstimate.TabIndex = 72;
            this.btnDeliverEstimate.Text = "Print Invoice";
            this.btnDeliverEstimate.UseVisualStyleBackColor = false;
            this.btnDeliverEstimate.Click += new System.EventHandler(this.btnDeliverEstimate_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(12, 95);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(140, 19);
            this.labelControl1.TabIndex = 75;
            this.labelControl1.Text = "Invoice Information";
            // 
            // btnVoidInvoice
            // 
            this.btnVoidInvoice.BackColor = System.Drawing.SystemColors.Control;
            this.btnVoidInvoice.Location = new System.Drawing.Point(112, 641);
            this.btnVoidInvoice.Name = "btnVoidInvoice";
            this.btnVoidInvoice.Size = new System.Drawing.Size(94, 23);
            this.btnVoidInvoice.TabIndex = 80;
            this.btnVoidInvoice.Text = "Void Invoice";
            this.btnVoidInvoice.UseVisualStyleBackColor = false;
            this.btnVoidInvoice.Click += new System.EventHandler(this.btnVoidInvoice_Click);
            // 
            // pnlItems
            // 
            this.pnlItems.BorderColor = System.Drawing.Color.Empty;
            this.pnlItems.Controls.Add(this.pictureBox1);
            this.pnlItems.Controls.Add(this.dgvPnlItems);
            this.pnlItems.Controls.Add(this.picItemClose);
            this.pnlItems.Location = new System.Drawing.Point(880, 63);
            this.pnlItems.Name = "pnlItems";
            this.pnlItems.PanelColor = System.Drawing.Color.Empty;
            this.pnlItems.Size = new System.Drawing.Size(347, 270);
            this.pnlItems.TabIndex = 81;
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
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.labelControl2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1227, 57);
            this.panel2.TabIndex = 83;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(108, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(442, 13);
            this.label1.TabIndex = 36;
            this.label1.Text = "You also have the ability to print, email and fax your estimates automatically through Cyrofen.";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(108, 21);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(435, 13);
            this.label7.TabIndex = 35;
            this.label7.Text = "Invoices are the cornerstone of your business. Make sure they are as accurate as possible!";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(108, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(195, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "Here you can create and view invoices.";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(12, 12);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(58, 19);
            this.labelControl2.TabIndex = 10;
            this.labelControl2.Text = "Invoices";
            // 
            // btnInvoicePayment
            // 
            this.btnInvoicePayment.BackColor = System.Drawing.SystemColors.Control;
            this.btnInvoicePayment.Location = new System.Drawing.Point(440, 641);
            this.btnInvoicePayment.Name = "btnInvoicePayment";
            this.btnInvoicePayment.Size = new System.Drawing.Size(100, 23);
            this.btnInvoicePayment.TabIndex = 84;
            this.btnInvoicePayment.Text = "Accept Payment";
            this.btnInvoicePayment.UseVisualStyleBackColor = false;
            this.btnInvoicePayment.Click += new System.EventHandler(this.btnInvoicePayment_Click);
            // 
            // Invoice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(951, 942);
            this.Controls.Add(this.btnInvoicePayment);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pnlItems);
            this.Controls.Add(this.btnVoidInvoice);
            this.Controls.Add(this.layoutControl2);
            this.Controls.Add(this.pnlSelectInvoice);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSaveChanges);
            this.Controls.Add(this.btnDeliverEstimate);
            this.Controls.Add(this.labelControl1);
            this.Name = "Invoice";
            this.Text = "Invoice";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Invoice_FormClosed);
            this.Load += new System.EventHandler(this.Edit_Invoice_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPnlItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picItemClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            this.layoutControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtpInvoiceDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpInvoiceDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            this.pnlSelectInvoice.ResumeLayout(false);
            this.pnlSelectInvoice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxInvoice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customDataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl4)).EndInit();
            this.layoutControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).EndInit();
            this.layoutControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtZip.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            this.xtraTabPage3.ResumeLayout(false);
            this.xtraTabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrivate_Note.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetails_Note.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNote.Properties)).EndInit();
            this.xtraTabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBillableItem)).EndInit();
            this.pnlItems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvPnlItems;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ReferenceNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemCategory;
        private System.Windows.Forms.PictureBox picItemClose;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private System.Windows.Forms.TextBox txtInvoiceNumber;
        private System.Windows.Forms.ComboBox cbxJobName;
        private System.Windows.Forms.ComboBox cbxCustomerName;
        private DevExpress.XtraEditors.DateEdit dtpInvoiceDate;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private System.Windows.Forms.Panel pnlSelectInvoice;
        private DevExpress.XtraEditors.LookUpEdit cbxInvoice;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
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
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private System.Windows.Forms.ComboBox cbxState;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtZip;
        private DevExpress.XtraEditors.TextEdit txtCity;
        private DevExpress.XtraEditors.TextEdit txtAddress;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.MemoEdit txtPrivate_Note;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.MemoEdit txtDetails_Note;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.MemoEdit txtNote;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSaveChanges;
        private System.Windows.Forms.Button btnDeliverEstimate;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.Button btnVoidInvoice;
        private global::ShadowPanel.ShadowPanel pnlItems;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private Cyrofen.Backend.General.CustomDataGridView customDataGridView1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private System.Windows.Forms.Button btnAddBillableItems;
        private System.Windows.Forms.DataGridView dgvBillableItem;
        private System.Windows.Forms.Label lblBillableItems;
        private System.Windows.Forms.TextBox txtPONumber;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private System.Windows.Forms.TextBox txtInvoiceName;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private System.Windows.Forms.Button btnInvoicePayment;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbxSalesTax;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Selection;
        private System.Windows.Forms.DataGridViewTextBoxColumn Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn BillableReference;
        private System.Windows.Forms.DataGridViewTextBoxColumn BillableDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn BillableQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn BillableCost;
        private System.Windows.Forms.DataGridViewTextBoxColumn BillableItemId;
        private System.Windows.Forms.DataGridViewTextBoxColumn Unknown;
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
    }
}
