/*
 * These tests render the invoice, estimate, receipt and credit reports and check the printed
 * lines, totals and filtering. The constructor makes a TestDatabase, a current company, one
 * customer and one job for each test. AddInvoice, AddEstimate and AddPayment insert rows with
 * flattened item lines. Render fills a Telerik report's parameter, renders it as PDF and decodes
 * the bytes to text, so regexes can match a line across its column spacing. The delivery tests
 * raise a print panel's email or fax handler, then watch a maildir for the new message file and
 * decode its base64 attachment.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Cyrofen.Backend.Objects;
using Cyrofen.Helpers;
using Cyrofen.Helpers.Help.MessageSystem;
using Telerik.Reporting.Processing;
using TextBox = System.Windows.Forms.TextBox;
using Xunit;

namespace Cyrofen.Tests
{
    /// <summary>
    /// The invoice, estimate, receipt and credit reports, and their delivery from the print panels:
    /// shown, e-mailed and faxed through the mail stand-in; and the error report ErrorManager mails.
    /// </summary>
    public class PrintTests : IDisposable
    {
        /// <summary>
        /// New messages appear as files in this directory; Mail_Received compares its listing
        /// before and after an action.
        /// </summary>
        const string Maildir = "/tmp/cyrofen-hosts/maildir/new";
        readonly TestDatabase db = new TestDatabase();
        /// <summary>
        /// Each test instance gets its own company id, and the job id that most invoices and
        /// estimates use.
        /// </summary>
        readonly Guid company = Guid.NewGuid(), job = Guid.NewGuid();
        public void Dispose() { db.Dispose(); }

        public PrintTests()
        {
            // The company is inserted and then loaded as the current objCompany, whose name
            // appears in report headers and in the e-mail subject.
            objCompany.Insert_Company(company, "Acme Builders", "", DateTime.Today, "", "1 Main St", "555-0100", "555-0101", "office@acme.example", "", "");
            objCompany.Load_Company(company.ToString());
            var customer = new objCustomer { Customer_Id_Number = Guid.NewGuid(), Company_Name = "Zenith Homes", Address = "9 Elm Rd", City = "Shelbyville", State = "OH", Zip = "44000", Office_Phone = "", Contact_Phone = "", Office_Fax = "", Email = "" };
            Assert.Equal(1, customer.Insert_Customer(customer));
            var j = new objJob { Job_Id_Number = job, customerID = customer.Customer_Id_Number, jobName = "Deck", supervisorName = "", supervisorPhone = "", streetAddress = "", notes = "" };
            Assert.Equal(1, j.CreateJob(j));
        }

        /// <summary>
        /// lines comes in groups of four: item, quantity, price, tax. For example "Cedar boards",
        /// 10m, 12.5m, 10m is 10 at 12.50 with a tax of 10. Each number must be a decimal literal,
        /// because unboxing a boxed int to decimal throws.
        /// </summary>
        Guid AddInvoice(Guid jobId, int number, int status, params object[] lines)
        {
            var inv = new objInvoice { invoiceID = Guid.NewGuid(), jobID = jobId, invoiceNumber = number, invoiceName = "Job " + number, status = status, invoiceCreateDate = new DateTime(2024, 5, 1), poNumber = "PO-" + number, note = "", private_note = "", details_note = "" };
            Assert.Equal(1, inv.InsertInvoice(inv));
            for (int i = 0; i < lines.Length; i += 4)
            {
                // Cost is fixed at 1 and the reference comes from the group's offset, so the lines
                // differ only in what each test passes.
                var item = new objInvoiceItems { invoiceItemID = Guid.NewGuid(), invoiceID = inv.invoiceID, item = (string)lines[i], reference = "R" + i, quantity = (decimal)lines[i + 1], price = (decimal)lines[i + 2], cost = 1m, tax = (decimal)lines[i + 3] };
                Assert.Equal(1, item.InsertInvoiceItem(item));
            }
            return inv.invoiceID;
        }

        /// <summary>
        /// Estimate lines come in groups of four as well: item, quantity, price, cost. Tax is
        /// always 0.
        /// </summary>
        Guid AddEstimate(string number, params object[] lines)
        {
            var est = new objEstimates { estimateID = Guid.NewGuid(), jobID = job, estimateNumber = number, estimateName = "Quote", estimateCreateDate = new DateTime(2024, 5, 1), estimateExipryDate = new DateTime(2024, 6, 1), note = "", private_note = "", details_note = "", average_gp = 25m };
            Assert.Equal(1, est.InsertEstimate(est));
            for (int i = 0; i < lines.Length; i += 4)
            {
                var item = new objEstimateItems { estimateItemID = Guid.NewGuid(), estimateID = est.estimateID, item = (string)lines[i], reference = "", quantity = (decimal)lines[i + 1], price = (decimal)lines[i + 2], cost = (decimal)lines[i + 3], tax = 0m };
                Assert.Equal(1, item.InsertEstimateItem(item));
            }
            return est.estimateID;
        }

        /// <summary>
        /// Payments that share a payment number make up one receipt, even across invoices.
        /// </summary>
        void AddPayment(Guid invoice, int number, decimal amount, string reference)
        {
            var pmt = new objInvoicePayment { Invoice_Payment_Id_Number = Guid.NewGuid(), Invoice_Id_Number = invoice, Amount = amount, Method = 1, Reference = reference, Memo = "", Payment_Number = number, CreationDate = new DateTime(2024, 5, 20), ModifiedDate = DateTime.Now };
            Assert.Equal(1, pmt.InsertInvoicePayment(pmt));
        }

        static string Render(Telerik.Reporting.Report report, string param, object value)
        {
            // Report parameters are set as strings, so the Guid is passed through ToString.
            report.ReportParameters[param].Value = value.ToString();
            string mimeType, extension;
            Encoding enc;
            // Rendering to PDF also returns the encoding used to turn the bytes into text.
            byte[] bytes = ReportProcessor.Render("PDF", report, null, out mimeType, out extension, out enc);
            return enc.GetString(bytes);
        }

        /// <summary>
        /// Formats currency with two decimals in the current culture, as the reports print it.
        /// </summary>
        static string Money(decimal amount) { return string.Format("{0:C2}", amount); }

        [Fact]
        public void Invoice_and_credit_reports_show_only_their_invoices_lines_and_totals()
        {
            // The invoice has 10 × 12.50 = 125 and 2 × 8 = 16, so the subtotal is 141, the tax is
            // 10 + 1.28 = 11.28 and the total is 152.28. The credit below sits on the same job.
            Guid invoice = AddInvoice(job, 1001, 1, "Cedar boards", 10m, 12.5m, 10m, "Deck screws", 2m, 8m, 1.28m);
            Guid credit = AddInvoice(job, 1002, 4, "Returned railing", 1m, 40m, 0m);

            string text = Render(new PelsaZa.Reports.Customers.Invoice(), "Invoice_Id", invoice);
            Assert.Contains("Zenith Homes", text);
            // " +" allows any run of spaces between columns in the extracted text; Regex.Escape
            // covers the currency symbol and the decimal point.
            Assert.Matches("Cedar boards +10 +" + Regex.Escape(Money(12.5m)) + " +" + Regex.Escape(Money(125m)), text);
            Assert.Matches("Subtotal: +" + Regex.Escape(Money(141m)), text);
            Assert.Matches("Tax: +" + Regex.Escape(Money(11.28m)), text);
            Assert.Matches("Total: +" + Regex.Escape(Money(152.28m)), text);
            // The report is filtered by Invoice_Id, so the credit on the same job is left out.
            Assert.DoesNotContain("Returned railing", text);

            text = Render(new PelsaZa.Reports.Customers.Credit_Invoice(), "Invoice_Id", credit);
            Assert.Contains("Credit Memo", text);
            // The credit total is 1 × 40 = 40.
            Assert.Matches("Total Credit: +" + Regex.Escape(Money(40m)), text);
            Assert.DoesNotContain("Cedar boards", text);
        }

        [Fact]
        public void Estimate_shows_its_lines_and_only_the_company_copy_shows_costs()
        {
            // The line is 3 at a price of 100 with a cost of 60, so the customer copy shows 300.
            // The second estimate is only there to check filtering.
            Guid estimate = AddEstimate("2001", "Paint walls", 3m, 100m, 60m);
            AddEstimate("2002", "Tile floor", 1m, 500m, 300m);

            string text = Render(new PelsaZa.Reports.Customers.Estimate(), "Estimate_Id", estimate);
            Assert.Matches("Paint walls +3 +" + Regex.Escape(Money(100m)) + " +" + Regex.Escape(Money(300m)), text);
            Assert.DoesNotContain("Tile floor", text);
            // The customer copy never prints the cost of 60.
            Assert.DoesNotContain(Money(60m), text);

            text = Render(new PelsaZa.Reports.Customers.Estimate_Company(), "Estimate_Id", estimate);
            // The company copy puts the cost before the price, and its total cost is 3 × 60 = 180.
            Assert.Matches("Paint walls +3 +" + Regex.Escape(Money(60m)) + " +" + Regex.Escape(Money(100m)), text);
            Assert.Matches("Total Cost: +" + Regex.Escape(Money(180m)), text);
            Assert.DoesNotContain("Tile floor", text);
        }

        [Fact]
        public void Receipt_panel_shows_the_payment_on_every_invoice_it_paid_and_nothing_else()
        {
            // Payment 5001 pays 100 on the first invoice and 50 on the second; payment 5002 must
            // not appear on receipt 5001.
            Guid first = AddInvoice(job, 1001, 1, "Cedar boards", 1m, 300m, 0m);
            Guid second = AddInvoice(job, 1002, 1, "Deck screws", 1m, 80m, 0m);
            AddPayment(first, 5001, 100m, "CHK-881");
            AddPayment(second, 5001, 50m, "CHK-881");
            AddPayment(first, 5002, 20m, "CHK-990");

            // The panel is a control, not a form, so it is hosted in a shown form for its handlers
            // to run.
            Form screen = new Form();
            var panel = new Print_Invoice_Payment(5001);
            screen.Controls.Add(panel);
            screen.Show();
            FormDriver.Raise(panel, "btnView_Click");
            var viewer = Application.OpenForms.OfType<ReportViewer>().Single();
            // The text is read while the viewer is still open.
            string text = Viewer_Text(viewer);
            viewer.Close();
            screen.Close();

            Assert.Equal("Receipt 5001", viewer.Text);
            Assert.Matches("1001 .*Deck +Check +CHK-881 +" + Regex.Escape(Money(100m)), text);
            Assert.Matches("1002 .*Deck +Check +CHK-881 +" + Regex.Escape(Money(50m)), text);
            // The receipt total is 100 + 50 = 150.
            Assert.Matches("Total Paid: +" + Regex.Escape(Money(150m)), text);
            Assert.DoesNotContain("CHK-990", text);
        }

        [Fact]
        public void Supplier_credit_report_shows_only_that_credits_lines()
        {
            var supplier = new objSupplier { Supplier_Id_Number = Guid.NewGuid(), Company_Id_Number = company, Name = "Timber Supply", Code = "", Account_Number = "TS-17", Address = "", BillingAddress = "", Office_Phone = "", Office_Fax = "", Email_Address = "", Salesman_Name = "", Salesman_Phone = "", Salesman_Cell = "", Salesman_Email = "", Note = "" };
            Assert.Equal(1, supplier.InsertSupplier(supplier));
            // Supplier credits belong to no customer job, so Guid.Empty is used as their job id.
            Guid credit = AddInvoice(Guid.Empty, 3001, 4, "Warped planks", 4m, 15m, 0m);
            Guid other = AddInvoice(Guid.Empty, 3002, 4, "Bent hinges", 2m, 5m, 0m);
            foreach (Guid id in new[] { credit, other })
            {
                // Each invoice is linked to the supplier; the second exists only to check that it
                // is left out.
                var sc = new objSupplierCredit { Supplier_Credit_Id_Number = Guid.NewGuid(), Supplier_Id_Number = supplier.Supplier_Id_Number, Invoice_Id_Number = id, Amount = 1m, Status = 10 };
                Assert.Equal(1, sc.InsertSupplierCredit(sc));
            }

            string text = Render(new PelsaZa.Reports.Suppliers.Supplier_Credit_Invoice(), "Invoice_Id", credit);
            Assert.Contains("Timber Supply", text);
            // The line is 4 × 15 = 60, which is also the credit total.
            Assert.Matches("Warped planks +4 +" + Regex.Escape(Money(15m)) + " +" + Regex.Escape(Money(60m)), text);
            Assert.Matches("Total Credit: +" + Regex.Escape(Money(60m)), text);
            Assert.DoesNotContain("Bent hinges", text);
        }

        /// <summary>
        /// The messages the mail stand-in receives while the action runs, with the window's
        /// messages pumped (and message boxes answered) until one arrives and a second after.
        /// </summary>
        static List<string> Mail_Received(Action action)
        {
            // Files already in the directory are ignored, so only messages sent during the action
            // count.
            var before = new HashSet<string>(Directory.GetFiles(Maildir));
            List<string> received = new List<string>();
            // Message boxes that the send shows would block the loop, so AnsweringDialogs closes
            // them.
            FormDriver.AnsweringDialogs(() =>
            {
                action();
                DateTime until = DateTime.Now.AddSeconds(30);
                while (DateTime.Now < until)
                {
                    // Pumping window messages lets timers and other work queued on the UI thread
                    // finish the send.
                    Application.DoEvents();
                    Thread.Sleep(50);
                    // Once a new file is seen, the && stops the list from being read again, and
                    // the deadline moves to one second later so the sender can finish. Files that
                    // arrive in that second are not added, and if none arrive within 30 seconds
                    // the list is empty.
                    if (received.Count == 0 && (received = Directory.GetFiles(Maildir).Where(f => !before.Contains(f)).Select(File.ReadAllText).ToList()).Count > 0)
                        until = DateTime.Now.AddSeconds(1);
                }
            });
            return received;
        }

        [Fact]
        public void Emailed_invoice_arrives_with_the_report_attached()
        {
            // An older invoice on the same job must not get into the attachment.
            AddInvoice(job, 1000, 1, "Old work", 1m, 1m, 0m);
            Guid invoice = AddInvoice(job, 1001, 1, "Cedar boards", 10m, 12.5m, 10m);
            Form screen = new Form();
            var panel = new Print_Invoice(invoice);
            screen.Controls.Add(panel);
            screen.Show();
            FormDriver.Get<TextBox>(panel, "txtEmail").Text = "buyer@zenith.example";

            // Single fails unless exactly one new message was collected.
            string mail = Mail_Received(() => FormDriver.Raise(panel, "btnEmail_Click")).Single();
            screen.Close();

            Assert.Contains("To: buyer@zenith.example", mail);
            Assert.Contains("Subject: Invoice from Acme Builders", mail);
            string report = Attachment(mail, "Report.txt");
            Assert.Contains("Cedar boards", report);
            Assert.DoesNotContain("Old work", report);
        }

        [Fact]
        public void Faxed_estimate_is_mailed_to_the_fax_service_at_the_numbers_digits()
        {
            Guid estimate = AddEstimate("2001", "Paint walls", 3m, 100m, 60m);
            Form screen = new Form();
            var panel = new Print_Estimate(estimate);
            screen.Controls.Add(panel);
            screen.Show();
            // The number is typed with punctuation; only its digits end up in the recipient
            // address.
            FormDriver.Get<TextBox>(panel, "txtFax").Text = "(555) 123-4567";

            string mail = Mail_Received(() => FormDriver.Raise(panel, "btnFax_Click")).Single();
            screen.Close();

            Assert.Contains("To: 5551234567@metrofax.com", mail);
            Assert.Contains("Paint walls", Attachment(mail, "Report.txt"));
        }

        [Fact]
        public void An_error_shown_by_ErrorManager_is_mailed_as_an_error_report()
        {
            // A unique company e-mail makes the subject line unique to this test's message.
            objCompany.Email = Guid.NewGuid().ToString("N") + "@acme.example";
            var oError = new objError { Function = "Print test", ExceptionMessage = "Something broke" };
            // The screenshot taken here is what adds the screenshot.png part checked below.
            oError.GetScreenShot();

            // DisplayError shows a message box, which AnsweringDialogs closes, and sends the error
            // report as mail.
            string mail = Mail_Received(() => new ErrorManager().DisplayError(oError, "There was an error.", false, true)).Single();

            Assert.Contains("To: error-reports@mail.example", mail);
            Assert.Contains("Subject: Error Report from " + objCompany.Email, mail);
            Assert.Contains("screenshot.png", mail);
        }

        [Fact]
        public void Reports_menu_opens_paid_invoices_for_the_signed_in_company()
        {
            AddInvoice(job, 1001, 3, "Cedar boards", 1m, 300m, 0m);
            Guid stranger = Guid.NewGuid();
            // A second company is inserted next to the signed-in one.
            objCompany.Insert_Company(stranger, "Other Co", "", DateTime.Today, "", "", "", "", "", "", "");

            var main = new Primary_Screen();
            main.Show();
            // The menu and its item are found by their display text, as a user would find them.
            var reports = FormDriver.Get<MenuStrip>(main, "mnuPrimary").Items.Cast<ToolStripMenuItem>().Single(m => m.Text == "Reports");
            reports.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Paid Invoices by Customer").PerformClick();
            // The report window opens as an MDI child of the main screen.
            var viewer = main.MdiChildren.OfType<ReportViewer>().Single();
            string text = Viewer_Text(viewer);
            main.Close();

            Assert.Contains("Acme Builders", text);
            Assert.Contains("1001", text);
        }

        /// <summary>The report as the report window shows it.</summary>
        static string Viewer_Text(ReportViewer viewer)
        {
            // The report window's first child control holds the rendered text, so the report is
            // read from there.
            return FormDriver.Get<Control>(viewer, "rptViewer").Controls[0].Text;
        }

        /// <summary>The text of a base64 attachment of a received message.</summary>
        static string Attachment(string mail, string name)
        {
            // The attachment's body starts after the first blank line that follows its "name="
            // header and ends at the next "--" boundary line. The search expects \n line endings,
            // and the newlines are stripped before base64 decoding.
            int at = mail.IndexOf("name=" + name, StringComparison.Ordinal);
            Assert.True(at >= 0, "No attachment " + name + " in:\n" + mail);
            int start = mail.IndexOf("\n\n", at, StringComparison.Ordinal) + 2;
            int end = mail.IndexOf("\n--", start, StringComparison.Ordinal);
            return Encoding.UTF8.GetString(Convert.FromBase64String(mail.Substring(start, end - start).Replace("\n", "").Replace("\r", "")));
        }
    }
}
