/*
 * A fixed-size dialog holding a single label that tells the user the change was not saved. It adds
 * no buttons and wires no events.
 */
namespace Cyrofen
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Shown by Database when a change is refused because the subscription is past due.
    /// </summary>
    public class SubscriptionPastDue : Form
    {
        public SubscriptionPastDue()
        {
            Label lblMessage = new Label();
            lblMessage.Name = "lblMessage";
            // Fill docking with MiddleCenter alignment keeps the text centered across the whole
            // 360 by 100 client area.
            lblMessage.Dock = DockStyle.Fill;
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            lblMessage.Text = "Your subscription is past due. Your change was not saved.";
            this.Controls.Add(lblMessage);
            this.ClientSize = new Size(360, 100);
            // FixedDialog keeps the user from resizing the window.
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "SubscriptionPastDue";
            this.Text = "Subscription Past Due";
        }
    }
}
