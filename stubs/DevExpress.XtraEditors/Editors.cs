// Stand-in for DevExpress.XtraEditors, written for this project from how its forms call it:
// text, memo and date editors over a WinForms TextBox, a label and a button.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Something that can style editors (the layout control); the editors only keep it.</summary>
    public interface IStyleController { }

    static class AppearanceApply
    {
        /// <summary>Gives the control each appearance setting whose Options flag is on.</summary>
        internal static void ApplyTo(this AppearanceObject a, Control c)
        {
            if (a.Options.UseBackColor) c.BackColor = a.BackColor;
            if (a.Options.UseForeColor) c.ForeColor = a.ForeColor;
            if (a.Options.UseFont && a.Font != null) c.Font = a.Font;
            TextBox box = c as TextBox;
            if (box != null && a.Options.UseTextOptions)
                box.TextAlign = a.TextOptions.HAlignment == HorzAlignment.Far ? HorizontalAlignment.Right
                    : a.TextOptions.HAlignment == HorzAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
        }
    }

    /// <summary>A text box whose EditValue is its text.</summary>
    public class TextEdit : TextBox
    {
        readonly RepositoryItemTextEdit properties;

        public TextEdit()
        {
            properties = CreateProperties();
            properties.Owner = this;
        }

        protected virtual RepositoryItemTextEdit CreateProperties() { return new RepositoryItemTextEdit(); }

        public RepositoryItemTextEdit Properties { get { return properties; } }
        public IStyleController StyleController { get; set; }

        public virtual object EditValue
        {
            get { return Text; }
            set { Text = Convert.ToString(value); }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            properties.Appearance.ApplyTo(this);
        }
    }

    /// <summary>A multi-line text editor.</summary>
    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            AcceptsReturn = true;
            ScrollBars = ScrollBars.Vertical;
        }

        protected override RepositoryItemTextEdit CreateProperties() { return new RepositoryItemMemoEdit(); }
        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }
    }

    /// <summary>
    /// A date editor: the text is the date in short form, empty when there is none. The arrow
    /// button, F4 or Alt+Down opens a calendar.
    /// </summary>
    public class DateEdit : TextEdit
    {
        readonly Button arrow = new Button();

        public DateEdit()
        {
            arrow.Paint += delegate(object s, PaintEventArgs e)
            {
                ControlPaint.DrawComboButton(e.Graphics, arrow.ClientRectangle, arrow.Enabled ? ButtonState.Normal : ButtonState.Inactive);
            };
            arrow.TabStop = false;
            arrow.Click += delegate { ShowCalendar(); };
        }

        protected override RepositoryItemTextEdit CreateProperties() { return new RepositoryItemDateEdit(); }
        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }

        /// <summary>The date shown; DateTime.MinValue when the text is not a date.</summary>
        public DateTime DateTime
        {
            get { DateTime d; return DateTime.TryParse(Text, out d) ? d : DateTime.MinValue; }
            set { Text = value.ToShortDateString(); }
        }

        /// <summary>The date shown, or null when there is none.</summary>
        public override object EditValue
        {
            get { DateTime d; return DateTime.TryParse(Text, out d) ? (object)d : null; }
            set { Text = value == null || value is DBNull ? "" : Convert.ToDateTime(value).ToShortDateString(); }
        }

        // The arrow sits over the right end of the box, as a sibling: a text box shows no children.
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent != null) { Parent.Controls.Add(arrow); PlaceArrow(); }
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            PlaceArrow();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            PlaceArrow();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            arrow.Visible = Visible;
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            arrow.Enabled = Enabled;
        }

        void PlaceArrow()
        {
            arrow.SetBounds(Right - Height, Top, Height, Height);
            if (arrow.Parent != null) arrow.BringToFront();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down)) ShowCalendar();
        }

        void ShowCalendar()
        {
            if (ReadOnly || !Enabled) return;
            MonthCalendar cal = new MonthCalendar { MaxSelectionCount = 1 };
            if (EditValue != null) cal.SetDate(DateTime);
            ToolStripDropDown drop = new ToolStripDropDown { Padding = Padding.Empty };
            drop.Items.Add(new ToolStripControlHost(cal) { Margin = Padding.Empty, Padding = Padding.Empty });
            cal.DateSelected += delegate(object s, DateRangeEventArgs e) { DateTime = e.Start; drop.Close(); Focus(); };
            drop.Closed += delegate { drop.Dispose(); };
            drop.Show(this, new Point(0, Height));
        }
    }

    /// <summary>A label that sizes itself to its text and takes its font from Appearance.</summary>
    public class LabelControl : Label
    {
        public LabelControl()
        {
            Appearance = new AppearanceObject();
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; private set; }
        public IStyleController StyleController { get; set; }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Appearance.ApplyTo(this);
        }
    }

    public class SimpleButton : Button { }
}
