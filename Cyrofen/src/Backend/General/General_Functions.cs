/*
 * Gathers helpers shared across the backend: number parsing, Base64 text, mapping stored integer
 * codes to display labels, due-date and markup arithmetic, sending mail over SMTP, and spelling a
 * money amount in words. Most methods stand alone and work only from their arguments; the mail
 * methods also read gblSystem.InternetConnectionStatus, objCompany.Email and the MailUsername and
 * MailPassword app settings. The label lookups return an empty string for any code they do not
 * list, and the markup calculations return 0 on guarded or failing input instead of throwing.
 * monConvert drives convertHundreds, which calls convertTens, and all three refill the shared ones
 * and tens arrays on every call.
 */
using System;
using System.Configuration;
using System.Data;
using System.Net;
using System.IO;
using System.Text;
using System.Net.Mail;
using System.Windows.Forms;
using Telerik.Reporting.Processing;
using Cyrofen.Helpers.Help.MessageSystem;
using Cyrofen.Backend.Objects;

namespace Cyrofen.Backend.General
{
    /// <summary>
    /// Holds no state of its own apart from the ones and tens arrays used by the money-to-words
    /// methods, so an instance can be created wherever a helper is needed, as objAPPayment does
    /// with its GF field.
    /// </summary>
    class General_Functions
    {
        #region Declare Variables
        #endregion

        #region Common Functions
        
        /// <summary>
        /// Never throws. The input is turned into a string, with null becoming empty, and parsed
        /// with NumberStyles.Any under the current culture, which accepts currency symbols,
        /// thousands separators and parentheses. Anything that fails to parse, including an empty
        /// string, yields 0: under a US culture "$1,234.50" gives 1234.50 and "abc" gives 0.
        /// </summary>
        public decimal Cdecimal(object inObj)
        {
            decimal result = 0;
            try
            {
                string inString = System.Convert.ToString(inObj);
                result = decimal.Parse(inString, System.Globalization.NumberStyles.Any);
            }
            catch
            {
                //ignore exceptions
            }
            return result;
        }
        /// <summary>
        /// Encodes the UTF-8 bytes of the text, so non-ASCII characters survive a round trip
        /// through Base64Decode; a null argument throws from GetBytes.
        /// </summary>
        public string Base64Encode(string str)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(str);
            return Convert.ToBase64String(bytes);
        }
        /// <summary>
        /// Not guarded: input that is not valid Base64 throws FormatException to the caller. The
        /// decoded bytes are read back as UTF-8.
        /// </summary>
        public string Base64Decode(string str)
        {
            byte[] bytes = Convert.FromBase64String(str);
            return Encoding.UTF8.GetString(bytes);
        }
        /// <summary>
        /// Maps payment method codes 0 to 3 to labels; any other code, negative or above 3, gets an
        /// empty string.
        /// </summary>
        public string getMethod(int Method)
        {
            string strMethod = "";
            switch (Method)
            {
                case 0:
                    strMethod = "Cash";
                    break;
                case 1:
                    strMethod = "Check";
                    break;
                case 2:
                    strMethod = "Credit Card";
                    break;
                case 3:
                    strMethod = "Electronic Transfer";
                    break;
            }
            return strMethod;
        }
        /// <summary>
        /// Unknown terms add 0 days, the same as DueOnReceipt. The time of day is kept, so Net30
        /// from day 1 at 14:00 gives day 31 at 14:00. This switch reads the BillingTerm enum, plus
        /// Net90 of the BillingTerms enum whose terms Create_Customer offers.
        /// </summary>
        public System.DateTime getDueDate(DateTime Creation_Date, int Billing_Term)
        {
            int intDaysToAdd = 0;
            switch (Billing_Term)
            {
                case (int)BillingTerm.DueOnReceipt:
                    intDaysToAdd = 0;
                    break;
                case (int)BillingTerm.Net10:
                    intDaysToAdd = 10;
                    break;
                case (int)BillingTerm.Net20:
                    intDaysToAdd = 20;
                    break;
                case (int)BillingTerm.Net30:
                    intDaysToAdd = 30;
                    break;
                case (int)BillingTerm.Net60:
                    intDaysToAdd = 60;
                    break;
                case (int)BillingTerms.Net90:
                    intDaysToAdd = 90;
                    break;
            }

            // Adding days past DateTime.MaxValue throws ArgumentOutOfRangeException, which this
            // method does not catch.
            TimeSpan ts = new TimeSpan(intDaysToAdd, 00, 00, 00, 00);

            return Creation_Date.Add(ts);
        }
        /// <summary>
        /// One switch covers the invoice, supplier invoice, payment and credit status enums, so a
        /// number is labelled by whichever case it matches without knowing which kind of record it
        /// came from. The C# compiler rejects duplicate case values, so every enum member listed
        /// here has a distinct number. Numbers matched by no case give an empty string.
        /// </summary>
        public string getStatusName(int Status_Number)
        {
            string retStatus = "";

            switch (Status_Number)
            {
                //Invoice
                case (int)InvoiceStatus.Voided:
                    retStatus = "Voided";
                    break;
                case (int)InvoiceStatus.Unpaid:
                    retStatus = "Unpaid";
                    break;
                case (int)InvoiceStatus.Paid:
                    retStatus = "Paid";
                    break;
                case (int)InvoiceStatus.Credit:
                    retStatus = "Credit";
                    break;
                //Supplier_Invoice
                case (int)SupplierInvoiceStatus.Unpaid:
                    retStatus = "Unpaid";
                    break;
                case (int)SupplierInvoiceStatus.Paid:
                    retStatus = "Paid";
                    break;
                case (int)SupplierInvoiceStatus.PartialPayment:
                    retStatus = "Partial";
                    break;
                case (int)PaymentStatus.Deposited:
                    retStatus = "Deposited";
                    break;
                case (int)PaymentStatus.PartialPayment:
                    retStatus = "Partial";
                    break;
                case (int)CreditStatus.Unknown:
                    retStatus = "Not Used";
                    break;
                case (int)CreditStatus.PartialPayment:
                    retStatus = "Partially Used";
                    break;
                case (int)CreditStatus.Full:
                    retStatus = "Used";
                    break;
                case (int)CreditStatus.Voided:
                    retStatus = "Voided";
                    break;

            }

            return retStatus;
        }
        /// <summary>
        /// Labels a company status; codes outside Active, Inactive and Closed give an empty string.
        /// </summary>
        public string getCompanyStatusName(int Status_Number)
        {
            string retStatus = "";

            switch (Status_Number) {
                case (int)CompanyStatus.Active:
                    retStatus = "Active";
                    break;
                case (int)CompanyStatus.Inactive:
                    retStatus = "Inactive";
                    break;
                case (int)CompanyStatus.Closed:
                    retStatus = "Closed";
                    break;
            }

            return retStatus;
        }
        /// <summary>
        /// Labels the five account types listed; any other code gives an empty string.
        /// </summary>
        public string getAccountType(int Account_Type)
        {
            string retType = "";

            switch (Account_Type)
            {
                case (int)AccountType.Income:
                    retType = "Income";
                    break;
                case (int)AccountType.Expense:
                    retType = "Expense";
                    break;
                case (int)AccountType.BankAccount:
                    retType = "Bank Account";
                    break;
                case (int)AccountType.CreditAccount:
                    retType = "Credit Account";
                    break;
                case (int)AccountType.Payroll:
                    retType = "Payroll";
                    break;
            }
            return retType;
        }
        /// <summary>
        /// Every billing term by its code, with getBillingTerm's label, for a list to pick from.
        /// </summary>
        public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>> getBillingTerms()
        {
            var terms = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
            // Enum.GetValues returns the values sorted by number, so the list follows code order.
            // Any BillingTerms value not named in getBillingTerm's switch is paired with an empty
            // label.
            foreach (int term in Enum.GetValues(typeof(BillingTerms)))
                terms.Add(new System.Collections.Generic.KeyValuePair<int, string>(term, getBillingTerm(term)));
            return terms;
        }
        /// <summary>
        /// Reads only the BillingTerms enum; a code it does not list gives an empty string.
        /// </summary>
        public string getBillingTerm(int Billing_Number)
        {
            string retTerm = "";

            switch (Billing_Number)
            {
                case (int)BillingTerms.DueReceipt:
                    retTerm = "Due on Receipt";
                    break;
                case (int)BillingTerms.Net10:
                    retTerm = "Net 10";
                    break;
                case (int)BillingTerms.Net30:
                    retTerm = "Net 30";
                    break;
                case (int)BillingTerms.Net60:
                    retTerm = "Net 60";
                    break;
                case (int)BillingTerms.Net90:
                    retTerm = "Net 90";
                    break;
            }
            return retTerm;
        }
        /// <summary>
        /// Uses bare numbers 0 to 4 rather than an enum; any other number gives an empty string.
        /// </summary>
        public string getPaymentStatus(int Status_Number)
        {
            string retStatus = "";
            switch (Status_Number)
            {
                case 0:
                    retStatus = "Unpaid";
                    break;
                case 1:
                    retStatus = "Paid";
                    break;
                case 2:
                    retStatus = "Net 30";
                    break;
                case 3:
                    retStatus = "Net 60";
                    break;
                case 4:
                    retStatus = "Net 90";
                    break;
            }
            return retStatus;
        }
        /// <summary>
        /// Labels the two HoursStatus values; any other code gives an empty string.
        /// </summary>
        public string getEmployeeHoursStatus(int Status_Number) {
            string retStatus = "";
            switch (Status_Number)
            {
                case (int)HoursStatus.Not_Invoiced:
                    retStatus = "Not Invoiced";
                    break;
                case (int)HoursStatus.Invoiced:
                    retStatus = "Invoiced";
                    break;
            }
            return retStatus;
        }
        /// <summary>
        /// Renders the Telerik report to PDF in memory and mails it as a single attachment to one
        /// recipient. Returns false without sending when gblSystem.InternetConnectionStatus is not
        /// true. Any exception, from rendering, an invalid address or the SMTP send, is logged with
        /// a screenshot, shown through ErrorManager, and also gives false. The body is sent as
        /// plain text, unlike MailErrorReport and MailText.
        /// </summary>
        public bool MailReport(Telerik.Reporting.Report report, string to, string subject, string body)
        {
            try
            {
                if (gblSystem.InternetConnectionStatus == true)
                {
                    string FromEmailAccount = "";

                    
                    // Only an exact empty string selects the fixed fallback sender; otherwise the
                    // company's own address is used as the sender.
                    if (objCompany.Email == String.Empty)
                    {
                        FromEmailAccount = "postmaster@company.example";
                    }
                    else
                    {
                        FromEmailAccount = objCompany.Email;
                    }

                    // Login name and password come from the MailUsername and MailPassword app
                    // settings; a missing key yields null.
                    NetworkCredential mailAuthentication = new NetworkCredential(
                        ConfigurationManager.AppSettings["MailUsername"],
                        ConfigurationManager.AppSettings["MailPassword"]);

                    // Renaming the report sets the attachment's file name to "Report" plus the
                    // extension the renderer returns.
                    report.Name = "Report";
                    /*Create the attachment from the generated PDF byte array*/
                    string extension, mimeType;
                    Encoding enc;
                    // Render returns the whole PDF as a byte array, and its out extension is used
                    // to build the attachment's file name.
                    byte[] attachmentBytes = ReportProcessor.Render("PDF", report, null, out mimeType, out extension, out enc);
                    MemoryStream streamAttachment = new MemoryStream(attachmentBytes);
                    streamAttachment.Position = 0;
                    System.Net.Mail.Attachment attachment = new System.Net.Mail.Attachment(streamAttachment, report.Name + "." + extension);

                    /*Create the mail message*/
                    MailMessage message = new MailMessage(
                        FromEmailAccount,
                        to,
                        subject,
                        body);

                    message.Attachments.Add(attachment);

                    // Port 25 with EnableSsl makes SmtpClient upgrade the connection with STARTTLS
                    // before authenticating; if the server does not support it, Send throws.
                    SmtpClient client = new SmtpClient("mail.company.example", 25);
                    client.EnableSsl = true;
                    client.DeliveryMethod = SmtpDeliveryMethod.Network;
                    client.UseDefaultCredentials = false;

                    client.Credentials = mailAuthentication;
                    // Send blocks until the server accepts the message or throws SmtpException,
                    // which the catch below handles.
                    client.Send(message);
                    
                    return true;
                }
                else
                {

                    return false;
                }
            }
            catch (Exception ex)
            {

                // Error details and a screenshot are gathered into objError for ErrorManager to
                // display.
                objError ObjError = new objError();
                ObjError.Function = "MailReport - General_Functions.cs";
                ObjError.ExceptionMessage = ex.Message;
                ObjError.ExceptionSource = ex.Source;
                ObjError.ExceptionStackTrace = ex.StackTrace;
                ObjError.GetScreenShot();

                ErrorManager em = new ErrorManager();
                em.DisplayError(ObjError, "There was an error emailing the report.", false,true);


                return false;
            }
        }
        /// <summary>
        /// Mails an HTML body with the supplied screenshot stream attached as screenshot.png.
        /// Unlike MailReport, it reports nothing on failure: every exception simply returns false,
        /// as does being offline.
        /// </summary>
        public bool MailErrorReport(MemoryStream streamScreenShot, string to, string subject, string body)
        {
            try
            {

                if (gblSystem.InternetConnectionStatus == true)
                {
                    // Null and empty company emails both keep the fixed fallback sender set here.
                    string FromEmailAccount = "postmaster@company.example";

                    if (objCompany.Email == null)
                    {
                        FromEmailAccount = "postmaster@company.example";
                    }
                    else if (objCompany.Email == "")
                    {
                        FromEmailAccount = "postmaster@company.example";
                    }
                    else
                    {
                        
                        FromEmailAccount = objCompany.Email;
                    }

                    NetworkCredential mailAuthentication = new NetworkCredential(
                        ConfigurationManager.AppSettings["MailUsername"],
                        ConfigurationManager.AppSettings["MailPassword"]);


                    // Attachment reads from the stream's current position, so a stream the caller
                    // has just written would otherwise attach as empty.
                    streamScreenShot.Position = 0;
                    System.Net.Mail.Attachment attachment = new System.Net.Mail.Attachment(streamScreenShot, "screenshot.png");

                    /*Create the mail message*/
                    MailMessage message = new MailMessage(
                        FromEmailAccount,
                        to,
                        subject,
                        body);
                    message.IsBodyHtml = true;
                    message.Attachments.Add(attachment);

                    SmtpClient client = new SmtpClient("mail.company.example", 25);
                    client.EnableSsl = true;
                    client.DeliveryMethod = SmtpDeliveryMethod.Network;
                    client.UseDefaultCredentials = false;

                    client.Credentials = mailAuthentication;
                    
                    client.Send(message);

                    return true;
                }
                else
                {

                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Sends an HTML message with no attachment. Being offline returns false; on any exception
        /// the message text is shown in a MessageBox and false is returned.
        /// </summary>
        public bool MailText(string to, string subject, string body)
        {
            try
            {
                if (gblSystem.InternetConnectionStatus == true)
                {
                    string FromEmailAccount = "";
                    // As in MailReport, only an empty string falls back to the fixed sender.
                    if (objCompany.Email == System.String.Empty)
                    {
                        FromEmailAccount = "postmaster@company.example";
                    }
                    else
                    {
                        FromEmailAccount = objCompany.Email;
                    }

                    NetworkCredential mailAuthentication = new NetworkCredential(
                        ConfigurationManager.AppSettings["MailUsername"],
                        ConfigurationManager.AppSettings["MailPassword"]);

                    /*Create the mail message*/
                    MailMessage message = new MailMessage(
                        FromEmailAccount,
                        to,
                        subject,
                        body);
                    message.IsBodyHtml = true;

                    SmtpClient client = new SmtpClient("mail.company.example", 25);
                    client.EnableSsl = true;
                    client.DeliveryMethod = SmtpDeliveryMethod.Network;
                    client.UseDefaultCredentials = false;

                    client.Credentials = mailAuthentication;

                    client.Send(message);

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("There was an error emailing the report. " + ex.Message);

                return false;
            }
        }
        /// <summary>
        /// Returns 0 when cost or price is zero or quantity is zero or negative, which keeps the
        /// divisions below from seeing a zero divisor. Otherwise it takes the per-unit difference
        /// between price and cost, expresses it as a percentage of cost and adds cost. For example,
        /// cost 10, quantity 2 and price 30 give per = 15 − 5 = 10, then 10 / 10 × 100 = 100, and
        /// the method returns 110.
        /// </summary>
        public decimal getCalculate_Markup_Ext(decimal cost, decimal quantity, decimal price)
        {
            try
            {
                if (cost != 0 && quantity > 0 && price != 0)
                {
                    //[Get Markup]	
                    decimal per = price / quantity - cost / quantity;	
                    decimal _inpercentage = per / cost * (decimal)100;
                    return _inpercentage + cost;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {

                // Decimal overflow is caught and returns 0 rather than throwing.
                return 0;
            }
        }
        /// <summary>
        /// The price per unit is rounded before it is multiplied by the quantity. For example, cost
        /// 10, markup 25 and quantity 3 give 2.50 + 10 = 12.50, and 12.50 × 3 = 37.50. A zero
        /// markup returns cost × quantity.
        /// </summary>
        public decimal getCalculate_Markup_ExtPrice(decimal cost, decimal quantity, decimal markup)
        {
            try
            {
                // A zero cost or a quantity of zero or less returns 0 without computing anything.
                if (cost != 0 && quantity > 0)
                {
                    //[Get Markup]	
                    decimal _markup = markup / 100;
                    // Math.Round uses banker's rounding here, so a markup share of 0.125 rounds to
                    // 0.12 and 0.135 rounds to 0.14.
                    return (Math.Round(_markup*cost,2)+cost)*quantity;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {

                return 0;
            }
        }

        /// <summary>
        /// Unit price from cost and a percentage markup, with no guards. Cost 10 and markup 25 give
        /// 2.50 + 10 = 12.50; a zero or negative cost passes straight through the formula.
        /// </summary>
        public decimal getCalculate_Markup_Price(decimal cost, decimal markup)
        {
            try
            {
                //[Get Markup]	
                decimal _markup = markup / 100;
                return Math.Round(_markup * cost, 2) + cost;
            }
            catch (Exception)
            {
                return 0;
            }
        }
        /// <summary>
        /// The inverse of getCalculate_Markup_Price: the markup percentage of price over cost,
        /// rounded to two places. Cost 8 and price 10 give (2 / 8) × 100 = 25.00. A zero cost or
        /// price returns 0, which also keeps the division from seeing a zero cost.
        /// </summary>
        public decimal getCalculate_Markup(decimal cost, decimal price)
        {
            try
            {
                // The single & evaluates both comparisons; since both are plain comparisons, the
                // result is the same as with &&.
                if (cost != 0 & price != 0)
                {
                    //[Get Markup]	
                    return Math.Round(((price - cost) / cost) * 100,2);

                }
                else
                {
                    return 0;	
                }
            }
            catch (Exception)
            {

                return 0;
            }
        }
        #endregion

        #region Convert Money to Text
        /// <summary>
        /// Each list starts with an empty entry, so after Split the word for n sits at index n and
        /// index 0 is empty: ones[13] is "Thirteen" and tens[4] is "Forty".
        /// </summary>
        const string oneWords = ",One,Two,Three,Four,Five,Six,Seven,Eight,Nine,Ten,Eleven,Twelve,Thirteen,Fourteen,Fifteen,Sixteen,Seventeen,Eighteen,Nineteen";
        const string tenWords = ",Ten,Twenty,Thirty,Forty,Fifty,Sixty,Seventy,Eighty,Ninety";
        /// <summary>
        /// Instance state shared by the three conversion methods, each of which refills these
        /// arrays from the constants on entry.
        /// </summary>
        string[] ones;
        string[] tens;
        /// <summary>
        /// Spells a dollar amount in words. Dollar signs and commas are stripped first. More than
        /// 12 remaining characters returns an error message, and input with no '.' after at least
        /// one digit returns an empty string. For example, "$1,234.05" gives "One Thousand Two
        /// Hundred Thirty-Four Dollars and Five Cents".
        /// </summary>
        public string monConvert(string input)
        {
            ones = oneWords.Split(',');
            tens = tenWords.Split(',');
            input = input.Replace("$", "").Replace(",", "");
            if (input.Length > 12)
            {
                return "Error in input value";
            }

            string retval = "";
            if (input.IndexOf('.') > 0)
            {
                // Left-padding to nine digits lets the dollars split into fixed three-digit groups
                // for millions, thousands and units: "1234" becomes "000001234", read as 0, 1 and
                // 234.
                string dollars = input.Substring(0, input.IndexOf('.')).PadLeft(9, '0');
                // At most two cent digits are kept, and a single digit is padded on the right, so
                // ".5" means 50 cents and ".059" means 5.
                string cents = input.Substring(input.IndexOf('.') + 1).PadRight(2, '0').Substring(0, 2);
                if (cents == "00") cents = "0";
                int intMillions;
                int intThousands;
                int intUnits;
                int intCents;
                intMillions = Convert.ToInt32(dollars.Substring(0, 3));
                string millionsText = convertHundreds(intMillions);

                intThousands = Convert.ToInt32(dollars.Substring(3, 3));
                string thousandsText = convertHundreds(intThousands);

                intUnits = Convert.ToInt32(dollars.Substring(6, 3));
                string unitsText = convertHundreds(intUnits);

                intCents = Convert.ToInt32(cents);
                cents = convertHundreds(intCents);
                // Groups that spell to nothing, because they are zero, are left out along with
                // their scale word.
                retval = millionsText.Trim() == "" ? "" : millionsText + " Million ";
                retval += thousandsText.Trim() == "" ? "" : thousandsText + " Thousand ";
                retval += unitsText.Trim() == "" ? "" : unitsText;

                // When every group is zero the dollar part reads "Zero Dollars"; exactly one
                // dollar uses the singular.
                retval = retval.Length == 0 ? "Zero Dollars and " : retval + " Dollars and ";
                retval = retval == "One Dollars and " ? "One Dollar and " : retval;
                // convertHundreds(0) is empty, so zero cents become "Zero".
                retval = retval + (cents == "" ? "Zero" : cents) + " Cents";
                return retval;
            }
            return retval;

        }

        /// <summary>
        /// Spells 0 to 999. Values up to 99 go to convertTens; larger ones take the hundreds digit
        /// from ones, add " Hundred ", then add the remainder. For 305, floor(3.05) = 3 gives
        /// "Three Hundred " and 305 − 300 = 5 gives "Five". For 300 the remainder is zero, so the
        /// text ends with the trailing space.
        /// </summary>
        private string convertHundreds(int input)
        {
            ones = oneWords.Split(',');
            tens = tenWords.Split(',');

            string retval;
            if (input <= 99)
            {
                retval = convertTens(input);
            }
            else
            {
                double value = (input / (double)100);
                retval = ones[Convert.ToInt32(Math.Floor(value))];
                retval += " Hundred ";
                if ((input - (Math.Floor(value) * 100)) == 0)
                {
                    retval = retval ?? "";
                }
                else
                {
                    double tmpValue = Math.Floor(value) * 100;
                    retval += convertTens(System.Convert.ToInt32(input - tmpValue));
                }
            }
            return retval;
        }

        /// <summary>
        /// Spells 0 to 99; a larger value would index past the arrays. Below 20 the whole number
        /// indexes ones and nothing more is added. Otherwise the tens word comes from input / 10,
        /// and any non-zero units are joined with a hyphen. For 47, tens[4] is "Forty" and 47 − 40
        /// = 7 adds "-Seven"; for 0 the result is empty.
        /// </summary>
        private string convertTens(int input)
        {
            ones = oneWords.Split(',');
            tens = tenWords.Split(',');

            string retval;
            if (input < 20)
            {
                retval = ones[input];
                input = 0;
            }
            else
            {
                // input / 10 is integer division before the double conversion, so Math.Floor
                // leaves the value unchanged.
                retval = tens[(int)Math.Floor(System.Convert.ToDouble(input / 10))];
                input = input - (Convert.ToInt32(Math.Floor(Convert.ToDouble(input / 10)) * 10));
            }
            retval += ones[input].Trim() == "" ? "" : "-" + ones[input];
            return retval;
        }
        #endregion
    }
}
