namespace Cyrofen
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Cyrofen.Backend.Objects;
    using Cyrofen.Backend.Threading;

    /// <summary>
    /// The main window: the MDI parent of every screen, with the menu that opens them. ErrorManager
    /// finds it by its title and shows pnlDisplayError on an error.
    /// </summary>
    public class Primary_Screen : Form
    {
        private MenuStrip mnuPrimary;
        private Panel pnlDisplayError;
        private Label lblThreatLevel;
        private ThreadingOperations NetworkMonitor = new ThreadingOperations();

        public Primary_Screen()
        {
            this.InitializeComponent();
            gblSystem.frmPrimaryScreen = this;
            gblSystem.oCurrentUser = new objUser().Load_User(Current_User.Username);
            this.Load_Menu();
            this.NetworkMonitor.MonitorNetworkConnection();
        }

        private void InitializeComponent()
        {
            this.mnuPrimary = new MenuStrip();
            this.pnlDisplayError = new Panel();
            this.lblThreatLevel = new Label();
            this.pnlDisplayError.SuspendLayout();
            this.SuspendLayout();
            this.mnuPrimary.Name = "mnuPrimary";
            this.lblThreatLevel.Name = "lblThreatLevel";
            this.lblThreatLevel.Dock = DockStyle.Fill;
            this.lblThreatLevel.ForeColor = Color.White;
            this.lblThreatLevel.TextAlign = ContentAlignment.MiddleCenter;
            this.pnlDisplayError.Name = "pnlDisplayError";
            this.pnlDisplayError.BackColor = Color.DarkRed;
            this.pnlDisplayError.Dock = DockStyle.Bottom;
            this.pnlDisplayError.Height = 30;
            this.pnlDisplayError.Visible = false;
            this.pnlDisplayError.Controls.Add(this.lblThreatLevel);
            this.ClientSize = new Size(1024, 700);
            this.Controls.Add(this.pnlDisplayError);
            this.Controls.Add(this.mnuPrimary);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.mnuPrimary;
            this.Name = "Primary_Screen";
            this.Text = "Cyrofen Small  Business Software";
            this.WindowState = FormWindowState.Maximized;
            this.pnlDisplayError.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Menu

        private void Load_Menu()
        {
            this.Add_Menu("File", "Exit", null);
        }

        /// <summary>
        /// Adds an entry under the named menu. The entry shows the form that Open_Form makes as a
        /// child of this window; an entry with no form closes the program.
        /// </summary>
        private void Add_Menu(string Menu, string Entry, Func<Form> Open_Form)
        {
            ToolStripMenuItem mnuTop = null;
            foreach (ToolStripMenuItem item in this.mnuPrimary.Items)
            {
                if (item.Text == Menu)
                    mnuTop = item;
            }
            if (mnuTop == null)
            {
                mnuTop = new ToolStripMenuItem(Menu);
                this.mnuPrimary.Items.Add(mnuTop);
            }
            mnuTop.DropDownItems.Add(Entry, null, delegate
            {
                if (Open_Form == null)
                {
                    this.Close();
                    return;
                }
                Form frm = Open_Form();
                frm.MdiParent = this;
                frm.Show();
            });
        }

        #endregion
    }
}
