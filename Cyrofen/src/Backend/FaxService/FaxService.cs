/*
 * Sends a report as a fax by mailing it, through General_Functions.MailReport, to an address built
 * from the digits of the fax number. Any failure, including a null number, is shown in a message
 * box and reported as false.
 */
using System;
using System.Web.Services;
using System.Net.Mail;
using Telerik.Reporting;
using Cyrofen.Backend.General;

namespace Cyrofen.Backend.FaxService
{
    class FaxService
    {
        public bool EmailFax(Report Report, string FaxNumber)
        {
            string number = "";
            string metrofax = "";

            try
            {
                char[] faxNumber = FaxNumber.ToCharArray();

                foreach (char character in faxNumber)
                {
                    if (isNumeric(character.ToString()) == true)
                    {
                        number += character.ToString();
                    }
                }

                metrofax = number + "@metrofax.com";

                General.General_Functions Mailer = new General_Functions();

                Mailer.MailReport(Report, metrofax, "", "");

                return true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Fax Error: " + ex.Message);
                return false;
            }
        }

        public bool isNumeric(string val)
        {
            int result;
            return int.TryParse(val, out result);
        }
    }
}
