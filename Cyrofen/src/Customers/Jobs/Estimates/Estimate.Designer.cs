using System;
using System.Collections.Generic;
using Cyrofen.Backend.Objects;
using Cyrofen.Backend.General;
using System.Data;
using Cyrofen.Backend.Database;

namespace Cyrofen.Customers.Jobs.Estimates
{
    partial class Estimate
    {
        private System.ComponentModel.IContainer components = null;

        objEstimateItems estimateitem = new objEstimateItems();
        objEstimates estimate = new objEstimates();
        System.Windows.Forms.AutoCompleteStringCollection ACSCItems = new System.Windows.Forms.AutoCompleteStringCollection();
        General_Functions GF = new General_Functions();
        String Usage_Start = DateTime.Now.ToString();

        // Used to store sales tax information for this estimate
        decimal TaxRate = 0;

        // This variable tells us if this is an estimate or edit session.
        private string Estimate_Mode = "";
        private Guid inEstimate_Id;

        private DataTable dtItems;
        private System.Windows.Forms.DataGridViewCell dgvcell;
        DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        Cyrofen.Backend.General.CustomDataGridView customDataGridView1;
        DevExpress.XtraLayout.LayoutControl layoutControl4;
        System.Windows.Forms.TextBox txtTotalCost;
        System.Windows.Forms.TextBox txtAverageMarkup;
        DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        DevExpress.XtraLayout.LayoutControl layoutControl3;
        System.Windows.Forms.TextBox txtTotal;
        System.Windows.Forms.TextBox txtTax;
        System.Windows.Forms.TextBox txtTotalWithoutTax;
        DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        DevExpress.XtraLayout.LayoutControlItem lblTax;
        DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        DevExpress.XtraEditors.LabelControl labelControl10;
        DevExpress.XtraEditors.MemoEdit txtPrivate_Note;
        DevExpress.XtraEditors.LabelControl labelControl7;
        DevExpress.XtraEditors.LabelControl labelControl8;
        DevExpress.XtraEditors.MemoEdit txtDetails_Note;
        DevExpress.XtraEditors.LabelControl labelControl3;
        DevExpress.XtraEditors.MemoEdit txtNote;
        System.Windows.Forms.Button btnClose;
        System.Windows.Forms.Button btnSaveChanges;
        System.Windows.Forms.Button btnDeliverEstimate;
        DevExpress.XtraEditors.LabelControl labelControl1;
        System.Windows.Forms.Panel pnlSelectEstimate;
        DevExpress.XtraEditors.LabelControl labelControl9;
        DevExpress.XtraLayout.LayoutControl layoutControl2;
        System.Windows.Forms.ComboBox cbxJobName;
        System.Windows.Forms.ComboBox cbxCustomerName;
        DevExpress.XtraEditors.DateEdit dtpEstimateExpiryDate;
        DevExpress.XtraEditors.DateEdit dtpEstimateDate;
        DevExpress.XtraEditors.TextEdit txtEstimateName;
        DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        DevExpress.XtraEditors.LookUpEdit cbxEstimate;
        System.Windows.Forms.Button btnDeleteEstimate;
        System.Windows.Forms.TextBox txtEstimateNumber;
        DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        System.Windows.Forms.Panel pnlItems;
        System.Windows.Forms.DataGridView dgvPnlItems;
        System.Windows.Forms.PictureBox picItemClose;
        System.Windows.Forms.DataGridViewTextBoxColumn ItemDescription;
        System.Windows.Forms.DataGridViewTextBoxColumn ReferenceNumber;
        System.Windows.Forms.DataGridViewTextBoxColumn ItemCategory;
        System.Windows.Forms.PictureBox pictureBox1;
        System.Windows.Forms.Panel panel2;
        System.Windows.Forms.Label label7;
        System.Windows.Forms.Label label6;
        DevExpress.XtraEditors.LabelControl labelControl2;
        System.Windows.Forms.Label label1;
        System.Windows.Forms.Label label2;
        System.Windows.Forms.ComboBox cbxSalesTax;
        DevExpress.XtraEditors.LabelControl labelControl6;
        System.Windows.Forms.DataGridViewTextBoxColumn Item;
        System.Windows.Forms.DataGridViewTextBoxColumn Description;
        System.Windows.Forms.DataGridViewTextBoxColumn Quantity;
        System.Windows.Forms.DataGridViewTextBoxColumn Cost;
        System.Windows.Forms.DataGridViewTextBoxColumn Price;
        System.Windows.Forms.DataGridViewTextBoxColumn ExtPrice;
        System.Windows.Forms.DataGridViewTextBoxColumn Markup;
        System.Windows.Forms.DataGridViewTextBoxColumn TaxAmount;
        System.Windows.Forms.DataGridViewCheckBoxColumn Taxed;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.cbxSalesTax = new System.Windows.Forms.ComboBox();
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
            this.lblTax = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.txtPrivate_Note = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.txtDetails_Note = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtNote = new DevExpress.XtraEditors.MemoEdit();
            this.pnlItems = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.dgvPnlItems = new System.Windows.Forms.DataGridView();
            this.ItemDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ReferenceNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ItemCategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.picItemClose = new System.Windows.Forms.PictureBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSaveChanges = new System.Windows.Forms.Button();
            this.btnDeliverEstimate = new System.Windows.Forms.Button();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.pnlSelectEstimate = new System.Windows.Forms.Panel();
            this.cbxEstimate = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.txtEstimateNumber = new System.Windows.Forms.TextBox();
            this.cbxJobName = new System.Windows.Forms.ComboBox();
            this.cbxCustomerName = new System.Windows.Forms.ComboBox();
            this.dtpEstimateExpiryDate = new DevExpress.XtraEditors.DateEdit();
            this.dtpEstimateDate = new DevExpress.XtraEditors.DateEdit();
            this.txtEstimateName = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.btnDeleteEstimate = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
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
            ((System.ComponentModel.ISupportInitialize)(this.lblTax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrivate_Note.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetails_Note.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNote.Properties)).BeginInit();
            this.pnlItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPnlItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picItemClose)).BeginInit();
            this.pnlSelectEstimate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxEstimate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
            this.layoutControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpEstimateExpiryDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpEstimateExpiryDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpEstimateDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpEstimateDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEstimateName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Location = new System.Drawing.Point(13, 267);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(726, 376);
            this.xtraTabControl1.TabIndex = 68;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage3});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.label2);
            this.xtraTabPage1.Controls.Add(this.cbxSalesTax);
            this.xtraTabPage1.Controls.Add(this.customDataGridView1);
            this.xtraTabPage1.Controls.Add(this.layoutControl4);
            this.xtraTabPage1.Controls.Add(this.layoutControl3);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(718, 347);
            this.xtraTabPage1.Text = "Estimate Items";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(361, 319);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 54;
            this.label2.Text = "Sales Tax:";
            this.label2.Visible = false;
            // 
            // cbxSalesTax
            // 
            this.cbxSalesTax.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSalesTax.FormattingEnabled = true;
            this.cbxSalesTax.Location = new System.Drawing.Point(424, 314);
            this.cbxSalesTax.Name = "cbxSalesTax";
            this.cbxSalesTax.Size = new System.Drawing.Size(91, 21);
            this.cbxSalesTax.TabIndex = 53;
            this.cbxSalesTax.Visible = false;
            this.cbxSalesTax.SelectionChangeCommitted += new System.EventHandler(this.cbxSalesTax_SelectionChangeCommitted);
            // 
            // customDataGridView1
            // 
            this.customDataGridView1.AlternatingRowsDefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle()
            {
                BackColor = System.Drawing.Color.FromArgb(235, 240, 244)
            };
            this.customDataGridView1.BackgroundColor = System.Drawing.Color.White;
	 		this.customDataGridView1.ColumnHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.customDataGridView1.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
            this.customDataGridView1.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customDataGridView1.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            this.customDataGridView1.ColumnHeadersDefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(253, 253, 212);
            this.customDataGridView1.ColumnHeadersDefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.customDataGridView1.ColumnHeadersDefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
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
            this.Taxed});
            this.customDataGridView1.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.customDataGridView1.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            this.customDataGridView1.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customDataGridView1.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.customDataGridView1.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.customDataGridView1.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.customDataGridView1.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.customDataGridView1.Location = new System.Drawing.Point(7, 15);
            this.customDataGridView1.Name = "customDataGridView1";
            this.customDataGridView1.RowHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.customDataGridView1.RowHeadersDefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
            this.customDataGridView1.RowHeadersDefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customDataGridView1.RowHeadersDefaultCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            this.customDataGridView1.RowHeadersDefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.customDataGridView1.RowHeadersDefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.customDataGridView1.RowHeadersDefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.customDataGridView1.RowHeadersWidth = 20;
            this.customDataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.customDataGridView1.Size = new System.Drawing.Size(706, 217);
            this.customDataGridView1.TabIndex = 52;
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
            this.Quantity.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle()
            {
                Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight,
	 			NullValue = null
            };
            this.Quantity.HeaderText = "Qty";
            this.Quantity.Name = "Quantity";
            this.Quantity.Width = 55;
            // 
            // Cost
            // 
            this.Cost.DataPropertyName = "Cost";
            this.Cost.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle()
            {
                Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight,
                Format = "C2", 
	 			NullValue = null
            };  
            this.Cost.HeaderText = "Cost";
            this.Cost.Name = "Cost";
            this.Cost.Width = 75;
            // 
            // Price
            // 
            this.Price.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle()
            {
                Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight,
                Format = "C2", 
	 			NullValue = null
            };
            this.Price.HeaderText = "Price";
            this.Price.Name = "Price";
            this.Price.Width = 75;
            // 
            // ExtPrice
            // 
            this.ExtPrice.DataPropertyName = "ExtPrice";
            this.ExtPrice.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle()
            {
                Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight,
                Format = "C2",
	 			NullValue = null
            };
            this.ExtPrice.HeaderText = "Ext. Price";
            this.ExtPrice.Name = "ExtPrice";
            this.ExtPrice.Width = 75;
            // 
            // Markup
            // 
            this.Markup.DataPropertyName = "Markup";
            this.Markup.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle()
            {
                NullValue = null
            };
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
            // layoutControl4
            // 
            this.layoutControl4.Controls.Add(this.txtTotalCost);
            this.layoutControl4.Controls.Add(this.txtAverageMarkup);
            this.layoutControl4.Location = new System.Drawing.Point(323, 238);
            this.layoutControl4.Name = "layoutControl4";
            this.layoutControl4.Root = this.layoutControlGroup4;
            this.layoutControl4.Size = new System.Drawing.Size(192, 73);
            this.layoutControl4.TabIndex = 50;
            this.layoutControl4.Text = "layoutControl4";
            // 
            // txtTotalCost
            // 
            this.txtTotalCost.BackColor = System.Drawing.Color.White;
            this.txtTotalCost.ForeColor = System.Drawing.Color.Black;
            this.txtTotalCost.Location = new System.Drawing.Point(95, 37);
            this.txtTotalCost.Name = "txtTotalCost";
            this.txtTotalCost.ReadOnly = true;
            this.txtTotalCost.Size = new System.Drawing.Size(90, 20);
            this.txtTotalCost.TabIndex = 5;
            this.txtTotalCost.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtAverageMarkup
            // 
            this.txtAverageMarkup.BackColor = System.Drawing.Color.White;
            this.txtAverageMarkup.ForeColor = System.Drawing.Color.Black;
            this.txtAverageMarkup.Location = new System.Drawing.Point(95, 7);
            this.txtAverageMarkup.Name = "txtAverageMarkup";
            this.txtAverageMarkup.ReadOnly = true;
            this.txtAverageMarkup.Size = new System.Drawing.Size(90, 20);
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
            this.layoutControlGroup4.Size = new System.Drawing.Size(192, 73);
            this.layoutControlGroup4.Text = "layoutControlGroup3";
            this.layoutControlGroup4.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.txtAverageMarkup;
            this.layoutControlItem10.CustomizationFormText = "Average Markup:";
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(188, 30);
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
            this.layoutControlItem11.Size = new System.Drawing.Size(188, 38);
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
            this.txtTotal.BackColor = System.Drawing.Color.White;
            this.txtTotal.ForeColor = System.Drawing.Color.Black;
            this.txtTotal.Location = new System.Drawing.Point(72, 67);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Size = new System.Drawing.Size(113, 20);
            this.txtTotal.TabIndex = 6;
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTax
            // 
            this.txtTax.BackColor = System.Drawing.Color.White;
            this.txtTax.ForeColor = System.Drawing.Color.Black;
            this.txtTax.Location = new System.Drawing.Point(72, 37);
            this.txtTax.Name = "txtTax";
            this.txtTax.ReadOnly = true;
            this.txtTax.Size = new System.Drawing.Size(113, 20);
            this.txtTax.TabIndex = 5;
            this.txtTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalWithoutTax
            // 
            this.txtTotalWithoutTax.BackColor = System.Drawing.Color.White;
            this.txtTotalWithoutTax.ForeColor = System.Drawing.Color.Black;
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
            this.lblTax,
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
            // lblTax
            // 
            this.lblTax.Control = this.txtTax;
            this.lblTax.CustomizationFormText = "Tax:";
            this.lblTax.Location = new System.Drawing.Point(0, 30);
            this.lblTax.Name = "lblTax";
            this.lblTax.Size = new System.Drawing.Size(188, 30);
            this.lblTax.Text = "Tax:";
            this.lblTax.TextSize = new System.Drawing.Size(60, 13);
            this.lblTax.TextToControlDistance = 5;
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
            this.xtraTabPage3.Size = new System.Drawing.Size(718, 347);
            this.xtraTabPage3.Text = "Estimate Notes";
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
            this.txtPrivate_Note.Properties.MaxLength = 500;
            this.txtPrivate_Note.Size = new System.Drawing.Size(292, 98);
            this.txtPrivate_Note.TabIndex = 33;
            this.txtPrivate_Note.Tag = "1";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(563, 285);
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
            this.txtDetails_Note.EditValue = "I DO HEREBY ACCEPT THE ABOVE ESTIMATE & PAYMENT TERMS:";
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
            // txtNote
            // 
            this.txtNote.Location = new System.Drawing.Point(51, 39);
            this.txtNote.Name = "txtNote";
            this.txtNote.Properties.MaxLength = 500;
            this.txtNote.Size = new System.Drawing.Size(292, 98);
            this.txtNote.TabIndex = 9;
            this.txtNote.Tag = "1";
            // 
            // pnlItems
            // 
            this.pnlItems.AutoSize = true;
            this.pnlItems.Controls.Add(this.pictureBox1);
            this.pnlItems.Controls.Add(this.dgvPnlItems);
            this.pnlItems.Controls.Add(this.picItemClose);
            this.pnlItems.Location = new System.Drawing.Point(778, 39);
            this.pnlItems.Name = "pnlItems";
            this.pnlItems.Size = new System.Drawing.Size(353, 264);
            this.pnlItems.TabIndex = 66;
            this.pnlItems.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = global::Cyrofen.Properties.Resources.closebtn;
            this.pictureBox1.Location = new System.Drawing.Point(0, 244);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 17);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.picItemClose_Click);
            // 
            // dgvPnlItems
            // 
            this.dgvPnlItems.AllowUserToAddRows = false;
            this.dgvPnlItems.AllowUserToDeleteRows = false;
            this.dgvPnlItems.AllowUserToOrderColumns = true;
            this.dgvPnlItems.BackgroundColor = System.Drawing.Color.White;
            this.dgvPnlItems.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPnlItems.ColumnHeadersDefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle()
            {
                Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft,
                BackColor = System.Drawing.SystemColors.Control,
                Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))),
                ForeColor = System.Drawing.SystemColors.WindowText,
                SelectionBackColor = System.Drawing.SystemColors.Highlight,
                SelectionForeColor = System.Drawing.SystemColors.HighlightText,
                WrapMode = System.Windows.Forms.DataGridViewTriState.True
            };
            this.dgvPnlItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPnlItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ItemDescription,
            this.ReferenceNumber,
            this.ItemCategory});
            this.dgvPnlItems.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle()
            {
                Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft,
                BackColor = System.Drawing.SystemColors.Window,
                Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))),
                ForeColor = System.Drawing.SystemColors.ControlText,
                SelectionBackColor = System.Drawing.SystemColors.Highlight,
                SelectionForeColor = System.Drawing.SystemColors.HighlightText,
                WrapMode = System.Windows.Forms.DataGridViewTriState.False
            };
            this.dgvPnlItems.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgvPnlItems.GridColor = System.Drawing.SystemColors.ControlLight;
            this.dgvPnlItems.Location = new System.Drawing.Point(0, 0);
            this.dgvPnlItems.Name = "dgvPnlItems";
            this.dgvPnlItems.ReadOnly = true;
            this.dgvPnlItems.RowHeadersDefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle()
            {
                Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft,
                BackColor = System.Drawing.SystemColors.Control,
                Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))),
                ForeColor = System.Drawing.SystemColors.WindowText,
                SelectionBackColor = System.Drawing.SystemColors.Highlight,
                SelectionForeColor = System.Drawing.SystemColors.HighlightText,
                WrapMode = System.Windows.Forms.DataGridViewTriState.True
            };
            this.dgvPnlItems.RowHeadersVisible = false;
            this.dgvPnlItems.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvPnlItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPnlItems.Size = new System.Drawing.Size(353, 238);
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
            this.picItemClose.Location = new System.Drawing.Point(335, 244);
            this.picItemClose.Name = "picItemClose";
            this.picItemClose.Size = new System.Drawing.Size(15, 13);
            this.picItemClose.TabIndex = 1;
            this.picItemClose.TabStop = false;
            this.picItemClose.Click += new System.EventHandler(this.picItemClose_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.SystemColors.Control;
            this.btnClose.Location = new System.Drawing.Point(643, 649);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(94, 23);
            this.btnClose.TabIndex = 64;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSaveChanges
            // 
            this.btnSaveChanges.BackColor = System.Drawing.SystemColors.Control;
            this.btnSaveChanges.Location = new System.Drawing.Point(543, 649);
            this.btnSaveChanges.Name = "btnSaveChanges";
            this.btnSaveChanges.Size = new System.Drawing.Size(94, 23);
            this.btnSaveChanges.TabIndex = 63;
            this.btnSaveChanges.Text = "Save Estimate";
            this.btnSaveChanges.UseVisualStyleBackColor = false;
            this.btnSaveChanges.Click += new System.EventHandler(this.btnSaveChanges_Click);
            // 
            // btnDeliverEstimate
            // 
            this.btnDeliverEstimate.BackColor = System.Drawing.SystemColors.Control;
            this.btnDeliverEstimate.Location = new System.Drawing.Point(12, 650);
            this.btnDeliverEstimate.Name = "btnDeliverEstimate";
            this.btnDeliverEstimate.Size = new System.Drawing.Size(94, 23);
            this.btnDeliverEstimate.TabIndex = 62;
            this.btnDeliverEstimate.Text = "Print Estimate";
            this.btnDeliverEstimate.UseVisualStyleBackColor = false;
            this.btnDeliverEstimate.Click += new System.EventHandler(this.btnDeliverEstimate_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(13, 104);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(149, 19);
            this.labelControl1.TabIndex = 65;
            this.labelControl1.Text = "Estimate Information";
            // 
            // pnlSelectEstimate
            // 
            this.pnlSelectEstimate.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.pnlSelectEstimate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSelectEstimate.Controls.Add(this.cbxEstimate);
            this.pnlSelectEstimate.Controls.Add(this.labelControl9);
            this.pnlSelectEstimate.Location = new System.Drawing.Point(370, 94);
            this.pnlSelectEstimate.Name = "pnlSelectEstimate";
            this.pnlSelectEstimate.Size = new System.Drawing.Size(367, 28);
            this.pnlSelectEstimate.TabIndex = 69;
            // 
            // cbxEstimate
            // 
            this.cbxEstimate.EditValue = "";
            this.cbxEstimate.Location = new System.Drawing.Point(134, 3);
            this.cbxEstimate.Name = "cbxEstimate";
            this.cbxEstimate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxEstimate.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Estimate_Number", "Number", 30, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Descending),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", 60, "Name"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Company_Name", 45, "Customer"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("JobName", 45, "Job"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Estimate_Id_Number", "Name5", 20, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default)});
            this.cbxEstimate.Size = new System.Drawing.Size(227, 20);
            this.cbxEstimate.TabIndex = 17;
            this.cbxEstimate.EditValueChanged += new System.EventHandler(this.cbxEstimate_SelectionChangeCommitted);
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl9.Appearance.Options.UseFont = true;
            this.labelControl9.Location = new System.Drawing.Point(37, 6);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(91, 13);
            this.labelControl9.TabIndex = 16;
            this.labelControl9.Text = "Select Estimate:";
            // 
            // layoutControl2
            // 
            this.layoutControl2.Controls.Add(this.txtEstimateNumber);
            this.layoutControl2.Controls.Add(this.cbxJobName);
            this.layoutControl2.Controls.Add(this.cbxCustomerName);
            this.layoutControl2.Controls.Add(this.dtpEstimateExpiryDate);
            this.layoutControl2.Controls.Add(this.dtpEstimateDate);
            this.layoutControl2.Controls.Add(this.txtEstimateName);
            this.layoutControl2.Location = new System.Drawing.Point(12, 128);
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.Root = this.layoutControlGroup2;
            this.layoutControl2.Size = new System.Drawing.Size(725, 97);
            this.layoutControl2.TabIndex = 70;
            this.layoutControl2.Text = "layoutControl2";
            // 
            // txtEstimateNumber
            // 
            this.txtEstimateNumber.Location = new System.Drawing.Point(97, 38);
            this.txtEstimateNumber.Name = "txtEstimateNumber";
            this.txtEstimateNumber.ReadOnly = true;
            this.txtEstimateNumber.Size = new System.Drawing.Size(261, 20);
            this.txtEstimateNumber.TabIndex = 7;
            // 
            // cbxJobName
            // 
            this.cbxJobName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxJobName.FormattingEnabled = true;
            this.cbxJobName.Location = new System.Drawing.Point(458, 7);
            this.cbxJobName.Name = "cbxJobName";
            this.cbxJobName.Size = new System.Drawing.Size(260, 21);
            this.cbxJobName.TabIndex = 6;
            this.cbxJobName.SelectionChangeCommitted += new System.EventHandler(this.cbxJobName_SelectionChangeCommitted);
            // 
            // cbxCustomerName
            // 
            this.cbxCustomerName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCustomerName.FormattingEnabled = true;
            this.cbxCustomerName.Location = new System.Drawing.Point(97, 7);
            this.cbxCustomerName.Name = "cbxCustomerName";
            this.cbxCustomerName.Size = new System.Drawing.Size(261, 21);
            this.cbxCustomerName.TabIndex = 5;
            this.cbxCustomerName.SelectionChangeCommitted += new System.EventHandler(this.cbxCustomerName_SelectionChangeCommitted);
            // 
            // dtpEstimateExpiryDate
            // 
            this.dtpEstimateExpiryDate.EditValue = null;
            this.dtpEstimateExpiryDate.Location = new System.Drawing.Point(458, 68);
            this.dtpEstimateExpiryDate.Name = "dtpEstimateExpiryDate";
            this.dtpEstimateExpiryDate.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(253, 253, 212);
            this.dtpEstimateExpiryDate.Properties.Appearance.Options.UseBackColor = true;
            this.dtpEstimateExpiryDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtpEstimateExpiryDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtpEstimateExpiryDate.Size = new System.Drawing.Size(260, 20);
            this.dtpEstimateExpiryDate.StyleController = this.layoutControl2;
            this.dtpEstimateExpiryDate.TabIndex = 4;
            // 
            // dtpEstimateDate
            // 
            this.dtpEstimateDate.EditValue = null;
            this.dtpEstimateDate.Location = new System.Drawing.Point(458, 38);
            this.dtpEstimateDate.Name = "dtpEstimateDate";
            this.dtpEstimateDate.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(253, 253, 212);
            this.dtpEstimateDate.Properties.Appearance.Options.UseBackColor = true;
            this.dtpEstimateDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtpEstimateDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtpEstimateDate.Size = new System.Drawing.Size(260, 20);
            this.dtpEstimateDate.StyleController = this.layoutControl2;
            this.dtpEstimateDate.TabIndex = 3;
            // 
            // txtEstimateName
            // 
            this.txtEstimateName.Location = new System.Drawing.Point(97, 68);
            this.txtEstimateName.Name = "txtEstimateName";
            this.txtEstimateName.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(253, 253, 212);
            this.txtEstimateName.Properties.Appearance.Options.UseBackColor = true;
            this.txtEstimateName.Properties.MaxLength = 50;
            this.txtEstimateName.Size = new System.Drawing.Size(261, 20);
            this.txtEstimateName.StyleController = this.layoutControl2;
            this.txtEstimateName.TabIndex = 1;
            this.txtEstimateName.Tag = "1";
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem6,
            this.layoutControlItem8,
            this.layoutControlItem9,
            this.layoutControlItem21,
            this.layoutControlItem22,
            this.layoutControlItem7});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup2.Size = new System.Drawing.Size(725, 97);
            this.layoutControlGroup2.Text = "layoutControlGroup2";
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.txtEstimateName;
            this.layoutControlItem6.CustomizationFormText = "Job:";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 61);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(361, 31);
            this.layoutControlItem6.Text = "Estimate Name:";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(85, 13);
            this.layoutControlItem6.TextToControlDistance = 5;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.dtpEstimateDate;
            this.layoutControlItem8.CustomizationFormText = "Estimate Date:";
            this.layoutControlItem8.Location = new System.Drawing.Point(361, 31);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(360, 30);
            this.layoutControlItem8.Text = "Estimate Date:";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(85, 13);
            this.layoutControlItem8.TextToControlDistance = 5;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.dtpEstimateExpiryDate;
            this.layoutControlItem9.CustomizationFormText = "Expiration Date:";
            this.layoutControlItem9.Location = new System.Drawing.Point(361, 61);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(360, 31);
            this.layoutControlItem9.Text = "Expiration Date:";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(85, 13);
            this.layoutControlItem9.TextToControlDistance = 5;
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.cbxCustomerName;
            this.layoutControlItem21.CustomizationFormText = "Customer Name:";
            this.layoutControlItem21.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Size = new System.Drawing.Size(361, 31);
            this.layoutControlItem21.Text = "Customer Name:";
            this.layoutControlItem21.TextSize = new System.Drawing.Size(85, 13);
            this.layoutControlItem21.TextToControlDistance = 5;
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.Control = this.cbxJobName;
            this.layoutControlItem22.CustomizationFormText = "Job Name:";
            this.layoutControlItem22.Location = new System.Drawing.Point(361, 0);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(360, 31);
            this.layoutControlItem22.Text = "Job Name:";
            this.layoutControlItem22.TextSize = new System.Drawing.Size(85, 13);
            this.layoutControlItem22.TextToControlDistance = 5;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.txtEstimateNumber;
            this.layoutControlItem7.CustomizationFormText = "Estimate Number:";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 31);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(361, 30);
            this.layoutControlItem7.Text = "Estimate Number:";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(85, 13);
            this.layoutControlItem7.TextToControlDistance = 5;
            // 
            // btnDeleteEstimate
            // 
            this.btnDeleteEstimate.BackColor = System.Drawing.SystemColors.Control;
            this.btnDeleteEstimate.Location = new System.Drawing.Point(443, 650);
            this.btnDeleteEstimate.Name = "btnDeleteEstimate";
            this.btnDeleteEstimate.Size = new System.Drawing.Size(94, 23);
            this.btnDeleteEstimate.TabIndex = 71;
            this.btnDeleteEstimate.Text = "Delete Estimate";
            this.btnDeleteEstimate.UseVisualStyleBackColor = false;
            this.btnDeleteEstimate.Visible = false;
            this.btnDeleteEstimate.Click += new System.EventHandler(this.btnDeleteEstimate_Click);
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
            this.panel2.Size = new System.Drawing.Size(1131, 57);
            this.panel2.TabIndex = 72;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(108, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(442, 13);
            this.label1.TabIndex = 36;
            this.label1.Text = "You also have the ability to print, email and fax your estimates automatically th" +
                "rough Cyrofen.";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(108, 21);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(397, 13);
            this.label7.TabIndex = 35;
            this.label7.Text = "Once you\'ve created an estimate you can easily convert that into a billable invoic" +
                "e.";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(108, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(243, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "Here you can create estimates for your customers.";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(12, 12);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(67, 19);
            this.labelControl2.TabIndex = 10;
            this.labelControl2.Text = "Estimates";
            // 
            // Estimate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(864, 684);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pnlItems);
            this.Controls.Add(this.btnDeleteEstimate);
            this.Controls.Add(this.layoutControl2);
            this.Controls.Add(this.pnlSelectEstimate);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSaveChanges);
            this.Controls.Add(this.btnDeliverEstimate);
            this.Controls.Add(this.labelControl1);
            this.Name = "Estimate";
            this.Text = "Modify Estimate";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Estimate_FormClosed);
            this.Load += new System.EventHandler(this.Edit_Estimate_Load);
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
            ((System.ComponentModel.ISupportInitialize)(this.lblTax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            this.xtraTabPage3.ResumeLayout(false);
            this.xtraTabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrivate_Note.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetails_Note.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNote.Properties)).EndInit();
            this.pnlItems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPnlItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picItemClose)).EndInit();
            this.pnlSelectEstimate.ResumeLayout(false);
            this.pnlSelectEstimate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxEstimate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            this.layoutControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtpEstimateExpiryDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpEstimateExpiryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpEstimateDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpEstimateDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEstimateName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
