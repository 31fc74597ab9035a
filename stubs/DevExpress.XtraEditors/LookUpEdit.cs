// Stand-in for DevExpress.XtraEditors.LookUpEdit, written for this project from how its forms
// call it: a drop-down list over the rows of Properties.DataSource.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Lists the rows of Properties.DataSource (shown by DisplayMember; in the open list, by the
    /// visible Columns side by side) and holds the chosen row's ValueMember value in EditValue.
    /// EditValueChanged is raised whenever EditValue changes, whether the user picks a row or code
    /// sets it; setting it selects the row with that value (none if no row has it).
    /// </summary>
    public class LookUpEdit : ComboBox
    {
        /// <summary>
        /// Built on a WinForms ComboBox that this stub fills and draws itself, unlike DevExpress,
        /// whose LookUpEdit is a popup editor with its own drop-down grid.
        /// </summary>
        readonly RepositoryItemLookUpEdit properties = new RepositoryItemLookUpEdit();
        object editValue;
        bool selecting;

        public LookUpEdit()
        {
            properties.Owner = this;
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        public RepositoryItemLookUpEdit Properties { get { return properties; } }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                SelectRowOf(value);
                if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>Refills the list from the data source, keeping EditValue and its row.</summary>
        internal void Rebind()
        {
            selecting = true;
            try
            {
                Items.Clear();
                object source = properties.DataSource;
                IList list = source is IListSource ? ((IListSource)source).GetList() : source as IList;
                if (list != null)
                {
                    IEnumerable<Row> rows = list.Cast<object>().Select(o => new Row(this, o)).ToList();
                    foreach (LookUpColumnInfo col in properties.Columns.Where(c => c.SortOrder != ColumnSortOrder.None).Reverse())
                    {
                        LookUpColumnInfo c = col;
                        rows = c.SortOrder == ColumnSortOrder.Ascending
                            ? rows.OrderBy(r => r.Get(c.FieldName), Comparer<object>.Default)
                            : rows.OrderByDescending(r => r.Get(c.FieldName), Comparer<object>.Default);
                    }
                    Items.AddRange(rows.Cast<object>().ToArray());
                }
            }
            finally { selecting = false; }
            SelectRowOf(editValue);
        }

        void SelectRowOf(object value)
        {
            int index = -1;
            for (int i = 0; i < Items.Count && value != null; i++)
            {
                object v = ((Row)Items[i]).Get(properties.ValueMember);
                if (Equals(v, value) || (v != null && v.ToString() == value.ToString())) { index = i; break; }
            }
            selecting = true;
            try { SelectedIndex = index; }
            finally { selecting = false; }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            Row row = SelectedItem as Row;
            if (!selecting && row != null) EditValue = row.Get(properties.ValueMember);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0 || e.Index >= Items.Count) return;
            Row row = (Row)Items[e.Index];
            List<LookUpColumnInfo> cols = properties.Columns.Where(c => c.Visible).ToList();
            Color color = (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : ForeColor;
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
            // The open list shows rows as plain cells with no caption row above the columns,
            // unlike DevExpress, whose lookup popup shows column headers by default.
            if ((e.State & DrawItemState.ComboBoxEdit) != 0 || cols.Count == 0)
            {
                TextRenderer.DrawText(e.Graphics, row.ToString(), e.Font, e.Bounds, color, flags);
                return;
            }
            float total = Math.Max(1, cols.Sum(c => Math.Max(c.Width, 1)));
            float x = e.Bounds.Left;
            foreach (LookUpColumnInfo c in cols)
            {
                float w = e.Bounds.Width * Math.Max(c.Width, 1) / total;
                Rectangle cell = new Rectangle((int)x + 2, e.Bounds.Top, (int)w - 4, e.Bounds.Height);
                TextRenderer.DrawText(e.Graphics, Convert.ToString(row.Get(c.FieldName)), e.Font, cell, color,
                    flags | (c.Alignment == HorzAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left));
                x += w;
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            properties.Appearance.ApplyTo(this);
        }

        /// <summary>One listed row: reads its fields by name, shows its DisplayMember.</summary>
        class Row
        {
            readonly LookUpEdit owner;
            readonly object item;

            public Row(LookUpEdit owner, object item) { this.owner = owner; this.item = item; }

            public object Get(string field)
            {
                PropertyDescriptor p = string.IsNullOrEmpty(field) ? null : TypeDescriptor.GetProperties(item).Find(field, true);
                object v = p == null ? null : p.GetValue(item);
                return v is DBNull ? null : v;
            }

            public override string ToString() { return Convert.ToString(Get(owner.properties.DisplayMember)); }
        }
    }
}
