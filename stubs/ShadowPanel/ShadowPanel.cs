// Stand-in for the ShadowPanel control, written for this project from how its forms call it:
// a panel filled with PanelColor, edged with BorderColor and casting a small shadow.
using System.Drawing;
using System.Windows.Forms;

namespace ShadowPanel
{
    public class ShadowPanel : Panel
    {
        const int Shadow = 3;
        Color borderColor, panelColor;

        public ShadowPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>Colour of the edge; Color.Empty draws the usual dark edge.</summary>
        public Color BorderColor { get { return borderColor; } set { borderColor = value; Invalidate(); } }

        /// <summary>Colour inside the edge; Color.Empty leaves the panel's BackColor.</summary>
        public Color PanelColor { get { return panelColor; } set { panelColor = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle r = new Rectangle(0, 0, Width - Shadow - 1, Height - Shadow - 1);
            using (Brush shadow = new SolidBrush(Color.FromArgb(90, Color.Black)))
            {
                e.Graphics.FillRectangle(shadow, Shadow, r.Bottom + 1, r.Width, Shadow);
                e.Graphics.FillRectangle(shadow, r.Right + 1, Shadow, Shadow, r.Height + 1);
            }
            if (!panelColor.IsEmpty)
                using (Brush fill = new SolidBrush(panelColor)) e.Graphics.FillRectangle(fill, r);
            using (Pen edge = new Pen(borderColor.IsEmpty ? SystemColors.ControlDark : borderColor))
                e.Graphics.DrawRectangle(edge, r);
        }
    }
}
