using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cyrofen.Helpers.CyrofenSystem
{
    /// <summary>
    /// Lays a message over an empty grid. A click on it opens the form that fills the grid, as a
    /// child of the owner's main window.
    /// </summary>
    class Info_Subsystem
    {
        private const string Info_Name = "lblEmpty_Datagrid_Info";

        /// <summary>
        /// With Create_Mode the form is made as its list's Create button makes it,
        /// new X("Create", Guid.Empty) (Supplier_Credit); otherwise with no arguments (Create_Customer).
        /// Calling it again replaces the message instead of adding a second one.
        /// </summary>
        public void Launch_Empty_Datagrid_Info(string Message, DataGridView Grid, Form Owner, Type Form_To_Open, bool Create_Mode)
        {
            Remove_Empty_Datagrid_Info(Owner);

            // A child of the grid below its column headers, so it moves and sizes with the grid.
            Label lblInfo = new Label();
            lblInfo.Name = Info_Name;
            lblInfo.Text = Message;
            lblInfo.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Bold);
            lblInfo.ForeColor = Color.SteelBlue;
            lblInfo.BackColor = Grid.BackgroundColor;
            lblInfo.TextAlign = ContentAlignment.MiddleCenter;
            lblInfo.Cursor = Cursors.Hand;
            lblInfo.SetBounds(0, Grid.ColumnHeadersHeight, Grid.ClientSize.Width, Grid.ClientSize.Height - Grid.ColumnHeadersHeight);
            lblInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblInfo.Click += delegate
            {
                Form frm = Create_Mode
                    ? (Form)Activator.CreateInstance(Form_To_Open, "Create", Guid.Empty)
                    : (Form)Activator.CreateInstance(Form_To_Open);
                frm.MdiParent = Owner.MdiParent;
                frm.Show();
            };
            Grid.Controls.Add(lblInfo);
            lblInfo.BringToFront();
        }

        public void Remove_Empty_Datagrid_Info(Form Owner)
        {
            foreach (Control c in Owner.Controls.Find(Info_Name, true))
            {
                c.Parent.Controls.Remove(c);
                c.Dispose();
            }
        }
    }
}
