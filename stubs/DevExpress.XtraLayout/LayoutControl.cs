// Stand-in for DevExpress.XtraLayout, written for this project from how its forms call it.
// The layout control does not arrange anything: its controls stay where the designer put them,
// and it paints each layout item's caption to the left of the item's control.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraLayout
{
    public class LayoutControl : Panel, IStyleController, ISupportInitialize
    {
        LayoutControlGroup root;

        public LayoutControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>The top group, whose items (and nested groups' items) give the captions.</summary>
        public LayoutControlGroup Root
        {
            get { return root; }
            set
            {
                if (root != null) root.Control = null;
                root = value;
                if (root != null) root.Control = this;
                Invalidate();
            }
        }

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (root != null) PaintCaptions(e.Graphics, root);
        }

        void PaintCaptions(Graphics g, LayoutControlGroup group)
        {
            foreach (BaseLayoutItem b in group.Items)
            {
                if (b is LayoutControlGroup) { PaintCaptions(g, (LayoutControlGroup)b); continue; }
                LayoutControlItem item = b as LayoutControlItem;
                if (item == null || !item.TextVisible || item.Control == null || !item.Control.Visible || item.Control.Parent != this)
                    continue;
                Rectangle c = item.Control.Bounds;
                int w = System.Math.Max(item.TextSize.Width, TextRenderer.MeasureText(g, item.Text, Font).Width);
                Rectangle r = new Rectangle(c.Left - item.TextToControlDistance - w, c.Top, w, c.Height);
                TextRenderer.DrawText(g, item.Text, Font, r, ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);
            }
        }
    }

    /// <summary>Any layout item: name, caption, place and size as the designer gives them.</summary>
    public class BaseLayoutItem : ISupportInitialize
    {
        string text = "";
        bool textVisible = true;

        internal LayoutControlGroup Parent;

        public string Name { get; set; }
        public string CustomizationFormText { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size TextSize { get; set; }

        public string Text { get { return text; } set { text = value ?? ""; Repaint(); } }
        public bool TextVisible { get { return textVisible; } set { textVisible = value; Repaint(); } }

        /// <summary>The layout control this item is shown in, if any.</summary>
        internal virtual LayoutControl Owner { get { return Parent == null ? null : Parent.Owner; } }

        internal void Repaint()
        {
            if (Owner != null) Owner.Invalidate();
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>An item holding one control, whose caption is drawn at its left.</summary>
    public class LayoutControlItem : BaseLayoutItem
    {
        Control control;

        public LayoutControlItem() { TextToControlDistance = 5; }

        public Control Control { get { return control; } set { control = value; Repaint(); } }
        public int TextToControlDistance { get; set; }
    }

    public class EmptySpaceItem : BaseLayoutItem { }

    public class LayoutControlGroup : BaseLayoutItem
    {
        internal LayoutControl Control;

        public LayoutControlGroup()
        {
            Items = new LayoutGroupItemCollection(this);
            OptionsItemText = new OptionsItemText();
        }

        public LayoutGroupItemCollection Items { get; private set; }
        public OptionsItemText OptionsItemText { get; private set; }

        internal override LayoutControl Owner { get { return Control ?? base.Owner; } }
    }

    public class OptionsItemText
    {
        /// <summary>
        /// Only stored here: PaintCaptions places each caption by its item's own
        /// TextToControlDistance, so setting this on a group moves nothing, whereas in DevExpress
        /// the group's value sets the caption-to-control distance for the items in that group.
        /// </summary>
        public int TextToControlDistance { get; set; }
    }

    public class LayoutGroupItemCollection : Collection<BaseLayoutItem>
    {
        readonly LayoutControlGroup group;

        internal LayoutGroupItemCollection(LayoutControlGroup group) { this.group = group; }

        public void AddRange(BaseLayoutItem[] items)
        {
            foreach (BaseLayoutItem item in items) Add(item);
        }

        protected override void InsertItem(int index, BaseLayoutItem item)
        {
            base.InsertItem(index, item);
            item.Parent = group;
            group.Repaint();
        }
    }
}
