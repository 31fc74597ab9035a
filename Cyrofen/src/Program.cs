namespace Cyrofen
{
    using System;
    using System.Windows.Forms;
    using Cyrofen.Backend.General;
    using Cyrofen.Backend.Objects;

    static class Program
    {
        /// <summary>
        /// Sets up the data folder, signs the user in, then runs the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            gblSystem.ApplicationPath = Application.ExecutablePath;

            ConfigureCyrofen oConfigure = new ConfigureCyrofen();
            if (!oConfigure.Start())
                return;

            Sign_In frmSignIn = new Sign_In();
            if (frmSignIn.ShowDialog() != DialogResult.OK)
                return;

            Application.Run(new Primary_Screen());
        }
    }
}
