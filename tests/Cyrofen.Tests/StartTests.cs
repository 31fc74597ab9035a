/*
 * Drives the Sign_In form through its named controls to test first-time setup, sign-in and the
 * subscription gate, each inside its own TestDatabase. Fill_First_Company types the new-install
 * fields and Create_First_Company raises the sign-in click. The results land in static objCompany,
 * Current_User and gblSystem state, which ReportTests also relies on. Dialogs are answered through
 * FormDriver.AnsweringDialogs, which reports what was shown.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using Cyrofen.Backend.Objects;
using Cyrofen.Backend.Subscription;
using Xunit;

namespace Cyrofen.Tests
{
    public class StartTests
    {
        /// <summary>Fills the new-install fields of the sign-in dialog and creates the company.</summary>
        internal static Sign_In Create_First_Company()
        {
            Sign_In frm = Fill_First_Company("AB-CD-EF-GH-IJ");
            FormDriver.Raise(frm, "btnSignIn_Click");
            return frm;
        }

        static Sign_In Fill_First_Company(string productKey)
        {
            Sign_In frm = new Sign_In();
            frm.Show();
            FormDriver.Get<TextBox>(frm, "txtCompanyName").Text = "Acme Plumbing";
            FormDriver.Get<TextBox>(frm, "txtCity").Text = "Springfield";
            FormDriver.Get<TextBox>(frm, "txtEmail").Text = "office@acme.example";
            FormDriver.Get<TextBox>(frm, "txtProductKey").Text = productKey;
            FormDriver.Get<TextBox>(frm, "txtFirstName").Text = "Ann";
            FormDriver.Get<TextBox>(frm, "txtUsername").Text = "ann";
            FormDriver.Get<TextBox>(frm, "txtPassword").Text = "s3cret";
            return frm;
        }

        [Fact]
        public void First_Company_Is_Created_On_A_New_Install_And_Signed_In_To()
        {
            using (new TestDatabase())
            {
                Sign_In frm = Create_First_Company();

                Assert.Equal(DialogResult.OK, frm.DialogResult);
                Assert.Equal("Acme Plumbing", objCompany.Company_Name);
                Assert.Equal("ann", Current_User.Username);
                Assert.Equal("ABCDEFGH", gblSystem.DatabaseName);
                // One first-company setup registers exactly one database.
                Assert.Single(new objMaster_Database().Load_Available_Databases().Rows);
            }
        }

        [Fact]
        public void A_Product_Key_That_Cant_Be_Read_Writes_Nothing_And_Is_Shown()
        {
            using (new TestDatabase())
            {
                Sign_In frm = Fill_First_Company("ABC");
                // The unreadable key must bring up a Sign In dialog and leave the form without an
                // OK result.
                var shown = FormDriver.AnsweringDialogs(() => FormDriver.Raise(frm, "btnSignIn_Click"));
                Assert.Contains("Sign In", shown);
                Assert.NotEqual(DialogResult.OK, frm.DialogResult);
                // No database is registered and tbl_User stays empty, so the key is rejected
                // before anything is written.
                Assert.Empty(new objMaster_Database().Load_Available_Databases().Rows);
                Assert.Empty(new Cyrofen.Backend.Database.Database().SQL_SELECT("SELECT * FROM tbl_User", new SqlCeCommand()).Rows);
                frm.Dispose();
            }
        }

        [Fact]
        public void Sign_In_Takes_The_Right_Password_And_Refuses_A_Wrong_One()
        {
            using (new TestDatabase())
            {
                Create_First_Company();
                // Clears the statics the first sign-in set, so the assertions below pass only if
                // this sign-in sets them again.
                Current_User.Username = null;
                objCompany.Company_Name = null;

                Sign_In frm = new Sign_In();
                frm.Show();
                // Typed in upper case though created as ann; the later success, with Current_User
                // then ann, shows the name match ignores case.
                FormDriver.Get<TextBox>(frm, "txtUsername").Text = "ANN";
                FormDriver.Get<TextBox>(frm, "txtPassword").Text = "wrong";
                var shown = FormDriver.AnsweringDialogs(() => FormDriver.Raise(frm, "btnSignIn_Click"));
                Assert.Contains("Sign In", shown);
                Assert.NotEqual(DialogResult.OK, frm.DialogResult);
                Assert.Null(objCompany.Company_Name);

                // The same form is reused, so a refused attempt must leave it able to sign in.
                FormDriver.Get<TextBox>(frm, "txtPassword").Text = "s3cret";
                FormDriver.Raise(frm, "btnSignIn_Click");
                Assert.Equal(DialogResult.OK, frm.DialogResult);
                Assert.Equal("ann", Current_User.Username);
                Assert.Equal("Acme Plumbing", objCompany.Company_Name);
            }
        }

        [Fact]
        public void The_Shipped_Settings_Leave_The_Subscription_Past_Due_And_Writes_Refused()
        {
            using (new TestDatabase())
            {
                // No company is created, so only the shipped settings decide the status.
                gblSystem.SetProductKey("AB-CD-EF-GH-IJ");
                Assert.Equal("PastDue", new Subscription().Validate_Subscription());

                SqlCeCommand cmd = new SqlCeCommand();
                cmd.Parameters.Add(new SqlCeParameter("@Id", SqlDbType.Int)).Value = 99;
                // Expected to be refused without an exception: no row is written and a
                // SubscriptionPastDue window opens instead.
                new Cyrofen.Backend.Database.Database().SQL_INSERT("INSERT INTO tbl_Company_Type (Company_Type_Id, Company_Type) VALUES (@Id, 'x');", cmd);

                DataTable dt = new Cyrofen.Backend.Database.Database().SQL_SELECT("SELECT * FROM tbl_Company_Type WHERE Company_Type_Id=99", new SqlCeCommand());
                Assert.Empty(dt.Rows);
                // Exactly one such window must be open, and it is closed so later tests do not
                // find it in Application.OpenForms.
                Form pastDue = Application.OpenForms.Cast<Form>().Single(f => f is SubscriptionPastDue);
                pastDue.Close();
            }
        }
    }
}
