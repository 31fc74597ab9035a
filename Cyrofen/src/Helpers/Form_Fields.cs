namespace Cyrofen.Helpers
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Lays out the plain entry forms (customer, job, agency, supplier, sign-in): a caption and its field on
    /// each row.
    /// </summary>
    static class Form_Fields
    {
        public static void Add_Field(Control Parent, string Caption, Control Field, int Row)
        {
            Label lblCaption = new Label();
            lblCaption.AutoSize = true;
            lblCaption.Location = new Point(12, 15 + Row * 27);
            lblCaption.Text = Caption;
            Field.Location = new Point(120, 12 + Row * 27);
            Field.Width = 250;
            Field.TabIndex = Row;
            Parent.Controls.Add(lblCaption);
            Parent.Controls.Add(Field);
        }
    }
}
