namespace Cyrofen.Bank.Payments
{
    partial class Invoice_Payment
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

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.pnlSelectCustomer = new System.Windows.Forms.Panel();
            this.cbxJob = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cbxCustomer = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.lblExtraCredit = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.txtAvailableCredits1 = new DevExpress.XtraEditors.TextEdit();
            this.txtBalanceAfterPayment1 = new DevExpress.XtraEditors.TextEdit();
            this.txtAccountBalance = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.layoutControl4 = new DevExpress.XtraLayout.LayoutControl();
            this.txtMemo = new System.Windows.Forms.TextBox();
            this.dtpDate = new DevExpress.XtraEditors.DateEdit();
            this.txtReference = new System.Windows.Forms.TextBox();
            this.cbxMethod = new System.Windows.Forms.ComboBox();
            this.txtAmount = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.txtAvailablePayment = new System.Windows.Forms.TextBox();
            this.txtAvailableCredits2 = new System.Windows.Forms.TextBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.txtBalanceAfterPayment2 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtCredit = new System.Windows.Forms.TextBox();
            this.txtPayment = new System.Windows.Forms.TextBox();
            this.txtTotalDue = new System.Windows.Forms.TextBox();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.dgvInvoices = new System.Windows.Forms.DataGridView();
            this.InvoiceCheckbox = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.InvoiceDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InvoiceNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.JobName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InvoiceAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Credit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InvoiceTotalDue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Payment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InvoiceID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnDeliverReceipt = new DevExpress.XtraEditors.SimpleButton();
            this.btnAcceptPayment = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.cbxBankAccount = new System.Windows.Forms.ComboBox();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.panel2.SuspendLayout();
            this.pnlSelectCustomer.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAvailableCredits1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBalanceAfterPayment1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccountBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl4)).BeginInit();
            this.layoutControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInvoices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
            this.layoutControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.labelControl2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(745, 57);
            this.panel2.TabIndex = 85;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(240, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(435, 13);
            this.label2.TabIndex = 36;
            this.label2.Text = "You also have the ability to print, email and fax your receipts automatically through Cyrofen.";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(240, 18);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(187, 13);
            this.label7.TabIndex = 35;
            this.label7.Text = "Hopefully you spend alot of time here! ";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(240, 5);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(313, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "Here  you apply payments from customers to the unpaid invoices.";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(12, 12);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(186, 19);
            this.labelControl2.TabIndex = 10;
            this.labelControl2.Text = "Accept Customer Payment";
            // 
            // pnlSelectCustomer
            // 
            this.pnlSelectCustomer.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.pnlSelectCustomer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSelectCustomer.Controls.Add(this.cbxJob);
            this.pnlSelectCustomer.Controls.Add(this.label8);
            this.pnlSelectCustomer.Controls.Add(this.cbxCustomer);
            this.pnlSelectCustomer.Controls.Add(this.label3);
            this.pnlSelectCustomer.Location = new System.Drawing.Point(13, 93);
            this.pnlSelectCustomer.Name = "pnlSelectCustomer";
            this.pnlSelectCustomer.Size = new System.Drawing.Size(541, 28);
            this.pnlSelectCustomer.TabIndex = 86;
            // 
            // cbxJob
            // 
            this.cbxJob.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxJob.FormattingEnabled = true;
            this.cbxJob.Location = new System.Drawing.Point(360, 3);
            this.cbxJob.Name = "cbxJob";
            this.cbxJob.Size = new System.Drawing.Size(140, 21);
            this.cbxJob.TabIndex = 71;
            this.cbxJob.SelectionChangeCommitted += new System.EventHandler(this.cbxJob_SelectionChangeCommitted);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(294, 6);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(60, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "Select Job:";
            // 
            // cbxCustomer
            // 
            this.cbxCustomer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCustomer.FormattingEnabled = true;
            this.cbxCustomer.Location = new System.Drawing.Point(108, 2);
            this.cbxCustomer.Name = "cbxCustomer";
            this.cbxCustomer.Size = new System.Drawing.Size(140, 21);
            this.cbxCustomer.TabIndex = 1;
            this.cbxCustomer.SelectionChangeCommitted += new System.EventHandler(this.cbxCustomer_SelectionChangeCommitted);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 6);
            this.label3.Name = "label3";
            this.label3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label3.Size = new System.Drawing.Size(87, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Select Customer:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(13, 148);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(698, 315);
            this.tabControl1.TabIndex = 87;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.labelControl5);
            this.tabPage1.Controls.Add(this.layoutControl2);
            this.tabPage1.Controls.Add(this.lblExtraCredit);
            this.tabPage1.Controls.Add(this.labelControl3);
            this.tabPage1.Controls.Add(this.layoutControl1);
            this.tabPage1.Controls.Add(this.labelControl1);
            this.tabPage1.Controls.Add(this.layoutControl4);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(690, 289);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Customer Payment";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // lblExtraCredit
            // 
            this.lblExtraCredit.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExtraCredit.Appearance.Options.UseFont = true;
            this.lblExtraCredit.Location = new System.Drawing.Point(357, 182);
            this.lblExtraCredit.Name = "lblExtraCredit";
            this.lblExtraCredit.Size = new System.Drawing.Size(260, 13);
            this.lblExtraCredit.TabIndex = 88;
            this.lblExtraCredit.Text = "*Extra payment amount will be made a credit.";
            this.lblExtraCredit.Visible = false;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point(357, 22);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(164, 13);
            this.labelControl3.TabIndex = 87;
            this.labelControl3.Text = "Your Customer's Information";
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.txtAvailableCredits1);
            this.layoutControl1.Controls.Add(this.txtBalanceAfterPayment1);
            this.layoutControl1.Controls.Add(this.txtAccountBalance);
            this.layoutControl1.Location = new System.Drawing.Point(357, 41);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(316, 126);
            this.layoutControl1.TabIndex = 78;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // txtAvailableCredits1
            // 
            this.txtAvailableCredits1.Enabled = false;
            this.txtAvailableCredits1.Location = new System.Drawing.Point(131, 94);
            this.txtAvailableCredits1.Name = "txtAvailableCredits1";
            this.txtAvailableCredits1.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.txtAvailableCredits1.Properties.Appearance.Options.UseBackColor = true;
            this.txtAvailableCredits1.Properties.Appearance.Options.UseTextOptions = true;
            this.txtAvailableCredits1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtAvailableCredits1.Properties.Mask.EditMask = "c";
            this.txtAvailableCredits1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtAvailableCredits1.Size = new System.Drawing.Size(173, 20);
            this.txtAvailableCredits1.StyleController = this.layoutControl1;
            this.txtAvailableCredits1.TabIndex = 101;
            // 
            // txtBalanceAfterPayment1
            // 
            this.txtBalanceAfterPayment1.Enabled = false;
            this.txtBalanceAfterPayment1.Location = new System.Drawing.Point(131, 50);
            this.txtBalanceAfterPayment1.Name = "txtBalanceAfterPayment1";
            this.txtBalanceAfterPayment1.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.txtBalanceAfterPayment1.Properties.Appearance.Options.UseBackColor = true;
            this.txtBalanceAfterPayment1.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBalanceAfterPayment1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtBalanceAfterPayment1.Properties.Mask.EditMask = "c";
            this.txtBalanceAfterPayment1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtBalanceAfterPayment1.Size = new System.Drawing.Size(173, 20);
            this.txtBalanceAfterPayment1.StyleController = this.layoutControl1;
            this.txtBalanceAfterPayment1.TabIndex = 100;
            // 
            // txtAccountBalance
            // 
            this.txtAccountBalance.Enabled = false;
            this.txtAccountBalance.Location = new System.Drawing.Point(131, 26);
            this.txtAccountBalance.Name = "txtAccountBalance";
            this.txtAccountBalance.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.txtAccountBalance.Properties.Appearance.Options.UseBackColor = true;
            this.txtAccountBalance.Properties.Appearance.Options.UseTextOptions = true;
            this.txtAccountBalance.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtAccountBalance.Properties.Mask.EditMask = "c";
            this.txtAccountBalance.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtAccountBalance.Size = new System.Drawing.Size(173, 20);
            this.txtAccountBalance.StyleController = this.layoutControl1;
            this.txtAccountBalance.TabIndex = 100;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup3";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem6,
            this.layoutControlItem7,
            this.emptySpaceItem1,
            this.emptySpaceItem2,
            this.layoutControlItem8});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup3";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(316, 126);
            this.layoutControlGroup1.Text = "layoutControlGroup3";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.txtAccountBalance;
            this.layoutControlItem6.CustomizationFormText = "Customer's Balance:";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 14);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(296, 24);
            this.layoutControlItem6.Text = "Customer's Balance:";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(114, 13);
            this.layoutControlItem6.TextToControlDistance = 5;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.txtBalanceAfterPayment1;
            this.layoutControlItem7.CustomizationFormText = "Balance After Payment:";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 38);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(296, 24);
            this.layoutControlItem7.Text = "Balance After Payment:";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(114, 13);
            this.layoutControlItem7.TextToControlDistance = 5;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(296, 14);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 62);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(296, 20);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.txtAvailableCredits1;
            this.layoutControlItem8.CustomizationFormText = "Available Credits:";
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 82);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(296, 24);
            this.layoutControlItem8.Text = "Available Credits:";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(114, 13);
            this.layoutControlItem8.TextToControlDistance = 5;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(15, 22);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(122, 13);
            this.labelControl1.TabIndex = 77;
            this.labelControl1.Text = "Payment Information";
            // 
            // layoutControl4
            // 
            this.layoutControl4.Controls.Add(this.txtMemo);
            this.layoutControl4.Controls.Add(this.dtpDate);
            this.layoutControl4.Controls.Add(this.txtReference);
            this.layoutControl4.Controls.Add(this.cbxMethod);
            this.layoutControl4.Controls.Add(this.txtAmount);
            this.layoutControl4.Location = new System.Drawing.Point(9, 41);
            this.layoutControl4.Name = "layoutControl4";
            this.layoutControl4.Root = this.layoutControlGroup4;
            this.layoutControl4.Size = new System.Drawing.Size(316, 156);
            this.layoutControl4.TabIndex = 76;
            this.layoutControl4.Text = "layoutControl4";
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(103, 109);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(201, 20);
            this.txtMemo.TabIndex = 78;
            // 
            // dtpDate
            // 
            this.dtpDate.EditValue = null;
            this.dtpDate.Location = new System.Drawing.Point(103, 85);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(212)))));
            this.dtpDate.Properties.Appearance.Options.UseBackColor = true;
            this.dtpDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtpDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtpDate.Size = new System.Drawing.Size(201, 20);
            this.dtpDate.StyleController = this.layoutControl4;
            this.dtpDate.TabIndex = 78;
            // 
            // txtReference
            // 
            this.txtReference.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(212)))));
            this.txtReference.Location = new System.Drawing.Point(103, 61);
            this.txtReference.Name = "txtReference";
            this.txtReference.Size = new System.Drawing.Size(201, 20);
            this.txtReference.TabIndex = 78;
            // 
            // cbxMethod
            // 
            this.cbxMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMethod.FormattingEnabled = true;
            this.cbxMethod.Items.AddRange(new object[] {
            "Cash",
            "Check",
            "Credit Card"});
            this.cbxMethod.Location = new System.Drawing.Point(103, 36);
            this.cbxMethod.Name = "cbxMethod";
            this.cbxMethod.Size = new System.Drawing.Size(201, 21);
            this.cbxMethod.TabIndex = 78;
            this.cbxMethod.SelectedIndexChanged += new System.EventHandler(this.cbxMethod_SelectedIndexChanged);
            // 
            // txtAmount
            // 
            this.txtAmount.Location = new System.Drawing.Point(103, 12);
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(212)))));
            this.txtAmount.Properties.Appearance.Options.UseBackColor = true;
            this.txtAmount.Properties.Appearance.Options.UseTextOptions = true;
            this.txtAmount.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtAmount.Properties.Mask.EditMask = "c";
            this.txtAmount.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtAmount.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtAmount.Size = new System.Drawing.Size(201, 20);
            this.txtAmount.StyleController = this.layoutControl4;
            this.txtAmount.TabIndex = 4;
            this.txtAmount.TextChanged += new System.EventHandler(this.txtAmount_TextChanged);
            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.CustomizationFormText = "layoutControlGroup3";
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem5});
            this.layoutControlGroup4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup4.Name = "layoutControlGroup3";
            this.layoutControlGroup4.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup4.Size = new System.Drawing.Size(316, 156);
            this.layoutControlGroup4.Text = "layoutControlGroup3";
            this.layoutControlGroup4.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.txtAmount;
            this.layoutControlItem1.CustomizationFormText = "Payment Amount:";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(296, 24);
            this.layoutControlItem1.Text = "Payment Amount:";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(86, 13);
            this.layoutControlItem1.TextToControlDistance = 5;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.cbxMethod;
            this.layoutControlItem2.CustomizationFormText = "Method:";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(296, 25);
            this.layoutControlItem2.Text = "Method:";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(86, 13);
            this.layoutControlItem2.TextToControlDistance = 5;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.txtReference;
            this.layoutControlItem3.CustomizationFormText = "Reference:";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 49);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(296, 24);
            this.layoutControlItem3.Text = "Reference:";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(86, 13);
            this.layoutControlItem3.TextToControlDistance = 5;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.dtpDate;
            this.layoutControlItem4.CustomizationFormText = "Date:";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 73);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(296, 24);
            this.layoutControlItem4.Text = "Date:";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(86, 13);
            this.layoutControlItem4.TextToControlDistance = 5;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.txtMemo;
            this.layoutControlItem5.CustomizationFormText = "Memo:";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 97);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(296, 39);
            this.layoutControlItem5.Text = "Memo:";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(86, 13);
            this.layoutControlItem5.TextToControlDistance = 5;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.txtAvailablePayment);
            this.tabPage2.Controls.Add(this.txtAvailableCredits2);
            this.tabPage2.Controls.Add(this.chkSelectAll);
            this.tabPage2.Controls.Add(this.txtBalanceAfterPayment2);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.txtCredit);
            this.tabPage2.Controls.Add(this.txtPayment);
            this.tabPage2.Controls.Add(this.txtTotalDue);
            this.tabPage2.Controls.Add(this.labelControl4);
            this.tabPage2.Controls.Add(this.dgvInvoices);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(690, 221);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Manually Apply Payment to Invoices";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // txtAvailablePayment
            // 
            this.txtAvailablePayment.Location = new System.Drawing.Point(581, 8);
            this.txtAvailablePayment.Name = "txtAvailablePayment";
            this.txtAvailablePayment.ReadOnly = true;
            this.txtAvailablePayment.Size = new System.Drawing.Size(106, 20);
            this.txtAvailablePayment.TabIndex = 88;
            this.txtAvailablePayment.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtAvailableCredits2
            // 
            this.txtAvailableCredits2.Location = new System.Drawing.Point(399, 8);
            this.txtAvailableCredits2.Name = "txtAvailableCredits2";
            this.txtAvailableCredits2.ReadOnly = true;
            this.txtAvailableCredits2.Size = new System.Drawing.Size(84, 20);
            this.txtAvailableCredits2.TabIndex = 82;
            this.txtAvailableCredits2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Location = new System.Drawing.Point(5, 164);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(113, 17);
            this.chkSelectAll.TabIndex = 81;
            this.chkSelectAll.Text = "Select All Invoices";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // txtBalanceAfterPayment2
            // 
            this.txtBalanceAfterPayment2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBalanceAfterPayment2.Location = new System.Drawing.Point(589, 190);
            this.txtBalanceAfterPayment2.Name = "txtBalanceAfterPayment2";
            this.txtBalanceAfterPayment2.ReadOnly = true;
            this.txtBalanceAfterPayment2.Size = new System.Drawing.Size(100, 20);
            this.txtBalanceAfterPayment2.TabIndex = 80;
            this.txtBalanceAfterPayment2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(463, 193);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(118, 13);
            this.label9.TabIndex = 79;
            this.label9.Text = "Balance After Payment:";
            // 
            // txtCredit
            // 
            this.txtCredit.Location = new System.Drawing.Point(399, 164);
            this.txtCredit.Name = "txtCredit";
            this.txtCredit.ReadOnly = true;
            this.txtCredit.Size = new System.Drawing.Size(84, 20);
            this.txtCredit.TabIndex = 78;
            this.txtCredit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPayment
            // 
            this.txtPayment.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPayment.Location = new System.Drawing.Point(589, 164);
            this.txtPayment.Name = "txtPayment";
            this.txtPayment.ReadOnly = true;
            this.txtPayment.Size = new System.Drawing.Size(100, 20);
            this.txtPayment.TabIndex = 77;
            this.txtPayment.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalDue
            // 
            this.txtTotalDue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalDue.Location = new System.Drawing.Point(479, 164);
            this.txtTotalDue.Name = "txtTotalDue";
            this.txtTotalDue.ReadOnly = true;
            this.txtTotalDue.Size = new System.Drawing.Size(110, 20);
            this.txtTotalDue.TabIndex = 76;
            this.txtTotalDue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Location = new System.Drawing.Point(6, 11);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(147, 13);
            this.labelControl4.TabIndex = 31;
            this.labelControl4.Text = "Select Invoices To Be Paid";
            // 
            // dgvInvoices
            // 
            this.dgvInvoices.AllowUserToAddRows = false;
            this.dgvInvoices.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvInvoices.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvInvoices.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInvoices.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.InvoiceCheckbox,
            this.InvoiceDate,
            this.InvoiceNumber,
            this.JobName,
            this.InvoiceAmount,
            this.Credit,
            this.InvoiceTotalDue,
            this.Payment,
            this.InvoiceID});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvInvoices.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvInvoices.Location = new System.Drawing.Point(3, 30);
            this.dgvInvoices.Name = "dgvInvoices";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvInvoices.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvInvoices.RowHeadersVisible = false;
            this.dgvInvoices.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvInvoices.Size = new System.Drawing.Size(684, 130);
            this.dgvInvoices.TabIndex = 30;
            this.dgvInvoices.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvInvoices_CellBeginEdit);
            this.dgvInvoices.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvInvoices_CellEndEdit);
            this.dgvInvoices.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvInvoices_CellMouseUp);
            // 
            // InvoiceCheckbox
            // 
            this.InvoiceCheckbox.DataPropertyName = "InvoiceCheckbox";
            this.InvoiceCheckbox.HeaderText = "";
            this.InvoiceCheckbox.Name = "InvoiceCheckbox";
            this.InvoiceCheckbox.Width = 20;
            // 
            // InvoiceDate
            // 
            this.InvoiceDate.DataPropertyName = "InvoiceDate";
            this.InvoiceDate.HeaderText = "Due Date";
            this.InvoiceDate.Name = "InvoiceDate";
            this.InvoiceDate.ReadOnly = true;
            this.InvoiceDate.Width = 85;
            // 
            // InvoiceNumber
            // 
            this.InvoiceNumber.DataPropertyName = "InvoiceNumber";
            this.InvoiceNumber.HeaderText = "Invoice";
            this.InvoiceNumber.Name = "InvoiceNumber";
            this.InvoiceNumber.ReadOnly = true;
            this.InvoiceNumber.Width = 75;
            // 
            // JobName
            // 
            this.JobName.DataPropertyName = "JobName";
            this.JobName.HeaderText = "Job Name";
            this.JobName.Name = "JobName";
            this.JobName.ReadOnly = true;
            this.JobName.Width = 130;
            // 
            // InvoiceAmount
            // 
            this.InvoiceAmount.DataPropertyName = "InvoiceAmount";
            this.InvoiceAmount.HeaderText = "Amount";
            this.InvoiceAmount.Name = "InvoiceAmount";
            this.InvoiceAmount.ReadOnly = true;
            this.InvoiceAmount.Width = 85;
            // 
            // Credit
            // 
            this.Credit.DataPropertyName = "Credit";
            this.Credit.HeaderText = "Credit";
            this.Credit.Name = "Credit";
            this.Credit.Width = 85;
            // 
            // InvoiceTotalDue
            // 
            this.InvoiceTotalDue.DataPropertyName = "InvoiceTotalDue";
            this.InvoiceTotalDue.HeaderText = "Total Due";
            this.InvoiceTotalDue.Name = "InvoiceTotalDue";
            this.InvoiceTotalDue.ReadOnly = true;
            // 
            // Payment
            // 
            this.Payment.DataPropertyName = "Payment";
            this.Payment.HeaderText = "Payment";
            this.Payment.Name = "Payment";
            // 
            // InvoiceID
            // 
            this.InvoiceID.HeaderText = "InvoiceID";
            this.InvoiceID.Name = "InvoiceID";
            this.InvoiceID.Visible = false;
            // 
            // btnDeliverReceipt
            // 
            this.btnDeliverReceipt.Enabled = false;
            this.btnDeliverReceipt.Location = new System.Drawing.Point(13, 469);
            this.btnDeliverReceipt.Name = "btnDeliverReceipt";
            this.btnDeliverReceipt.Size = new System.Drawing.Size(98, 23);
            this.btnDeliverReceipt.TabIndex = 86;
            this.btnDeliverReceipt.Text = "Deliver Receipt";
            this.btnDeliverReceipt.Click += new System.EventHandler(this.btnDeliverReceipt_Click);
            // 
            // btnAcceptPayment
            // 
            this.btnAcceptPayment.Location = new System.Drawing.Point(532, 469);
            this.btnAcceptPayment.Name = "btnAcceptPayment";
            this.btnAcceptPayment.Size = new System.Drawing.Size(98, 23);
            this.btnAcceptPayment.TabIndex = 79;
            this.btnAcceptPayment.Text = "Accept Payment";
            this.btnAcceptPayment.Click += new System.EventHandler(this.btnAcceptPayment_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(636, 469);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 80;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // layoutControl2
            // 
            this.layoutControl2.Controls.Add(this.cbxBankAccount);
            this.layoutControl2.Location = new System.Drawing.Point(9, 229);
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.Root = this.layoutControlGroup2;
            this.layoutControl2.Size = new System.Drawing.Size(316, 54);
            this.layoutControl2.TabIndex = 89;
            this.layoutControl2.Text = "layoutControl2";
            // 
            // cbxBankAccount
            // 
            this.cbxBankAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxBankAccount.FormattingEnabled = true;
            this.cbxBankAccount.Items.AddRange(new object[] {
            "Cash",
            "Check",
            "Credit Card"});
            this.cbxBankAccount.Location = new System.Drawing.Point(104, 12);
            this.cbxBankAccount.Name = "cbxBankAccount";
            this.cbxBankAccount.Size = new System.Drawing.Size(200, 21);
            this.cbxBankAccount.TabIndex = 78;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup3";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem10});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup3";
            this.layoutControlGroup2.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup2.Size = new System.Drawing.Size(316, 54);
            this.layoutControlGroup2.Text = "layoutControlGroup3";
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.cbxBankAccount;
            this.layoutControlItem10.CustomizationFormText = "Method:";
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem10.Name = "layoutControlItem2";
            this.layoutControlItem10.Size = new System.Drawing.Size(296, 34);
            this.layoutControlItem10.Text = "Business Account:";
            this.layoutControlItem10.TextSize = new System.Drawing.Size(87, 13);
            this.layoutControlItem10.TextToControlDistance = 5;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl5.Appearance.Options.UseFont = true;
            this.labelControl5.Location = new System.Drawing.Point(9, 210);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(117, 13);
            this.labelControl5.TabIndex = 90;
            this.labelControl5.Text = "Deposit into Account";
            // 
            // Invoice_Payment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(745, 504);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnDeliverReceipt);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnAcceptPayment);
            this.Controls.Add(this.pnlSelectCustomer);
            this.Controls.Add(this.panel2);
            this.Name = "Invoice_Payment";
            this.Text = "Accept Customer Payment";
            this.Load += new System.EventHandler(this.Invoice_PaymentRev2_Load);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnlSelectCustomer.ResumeLayout(false);
            this.pnlSelectCustomer.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtAvailableCredits1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBalanceAfterPayment1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccountBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl4)).EndInit();
            this.layoutControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtpDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInvoices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            this.layoutControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.Panel pnlSelectCustomer;
        private System.Windows.Forms.ComboBox cbxJob;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cbxCustomer;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private DevExpress.XtraLayout.LayoutControl layoutControl4;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtAmount;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private System.Windows.Forms.ComboBox cbxMethod;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private System.Windows.Forms.TextBox txtReference;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.DateEdit dtpDate;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private System.Windows.Forms.TextBox txtMemo;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.TextEdit txtBalanceAfterPayment1;
        private DevExpress.XtraEditors.TextEdit txtAccountBalance;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraEditors.SimpleButton btnAcceptPayment;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.SimpleButton btnDeliverReceipt;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private System.Windows.Forms.DataGridView dgvInvoices;
        private System.Windows.Forms.DataGridViewCheckBoxColumn InvoiceCheckbox;
        private System.Windows.Forms.DataGridViewTextBoxColumn InvoiceDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn InvoiceNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn JobName;
        private System.Windows.Forms.DataGridViewTextBoxColumn InvoiceAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn Credit;
        private System.Windows.Forms.DataGridViewTextBoxColumn InvoiceTotalDue;
        private System.Windows.Forms.DataGridViewTextBoxColumn Payment;
        private System.Windows.Forms.DataGridViewTextBoxColumn InvoiceID;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private System.Windows.Forms.TextBox txtBalanceAfterPayment2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtCredit;
        private System.Windows.Forms.TextBox txtPayment;
        private System.Windows.Forms.TextBox txtTotalDue;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private DevExpress.XtraEditors.TextEdit txtAvailableCredits1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private System.Windows.Forms.TextBox txtAvailableCredits2;
        private System.Windows.Forms.TextBox txtAvailablePayment;
        private DevExpress.XtraEditors.LabelControl lblExtraCredit;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private System.Windows.Forms.ComboBox cbxBankAccount;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
    }
}
