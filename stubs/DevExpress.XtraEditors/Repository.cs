// Stand-in for DevExpress.XtraEditors.Repository, written for this project from how its forms
// call it: each editor's Properties object. Settings that a WinForms control has (MaxLength,
// ReadOnly) pass through to the editor that owns them; lookup settings rebind its list.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : ISupportInitialize
    {
        public RepositoryItem() { Appearance = new AppearanceObject(); }

        internal Control Owner;
        public AppearanceObject Appearance { get; private set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        int maxLength;
        bool readOnly;

        public RepositoryItemTextEdit() { Mask = new MaskProperties(); }

        public MaskProperties Mask { get; private set; }

        /// <summary>Longest text the editor takes; 0 means no limit.</summary>
        public int MaxLength
        {
            get { return maxLength; }
            set
            {
                maxLength = value;
                TextBoxBase box = Owner as TextBoxBase;
                if (box != null) box.MaxLength = value > 0 ? value : 32767;
            }
        }

        public bool ReadOnly
        {
            get { TextBoxBase box = Owner as TextBoxBase; return box != null ? box.ReadOnly : readOnly; }
            set
            {
                readOnly = value;
                TextBoxBase box = Owner as TextBoxBase;
                if (box != null) box.ReadOnly = value;
            }
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit { }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit() { Buttons = new EditorButtonCollection(); }
        public EditorButtonCollection Buttons { get; private set; }
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemDateEdit() { VistaTimeProperties = new RepositoryItemButtonEdit(); }

        /// <summary>Settings of the time part of the drop-down; kept only.</summary>
        public RepositoryItemButtonEdit VistaTimeProperties { get; private set; }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        object dataSource;
        string displayMember = "", valueMember = "";
        int popupWidth;

        public RepositoryItemLookUpEdit() { Columns = new LookUpColumnInfoCollection(); }

        public LookUpColumnInfoCollection Columns { get; private set; }
        public SearchMode SearchMode { get; set; }
        public int AutoSearchColumnIndex { get; set; }

        /// <summary>A DataTable, DataView or other list whose rows the lookup offers.</summary>
        public object DataSource { get { return dataSource; } set { dataSource = value; Rebind(); } }
        public string DisplayMember { get { return displayMember; } set { displayMember = value ?? ""; Rebind(); } }
        public string ValueMember { get { return valueMember; } set { valueMember = value ?? ""; Rebind(); } }

        public int PopupWidth
        {
            get { return popupWidth; }
            set { popupWidth = value; if (Owner != null) ((ComboBox)Owner).DropDownWidth = Math.Max(value, Owner.Width); }
        }

        void Rebind()
        {
            LookUpEdit edit = Owner as LookUpEdit;
            if (edit != null) edit.Rebind();
        }
    }
}
