/*
 * Drives the Receive Payment form the way a user would, then checks the database tables for
 * invoice statuses, bank register entries and customer credits. Each test runs inside a fresh
 * TestDatabase and starts the books with Books.Start. Receive opens the form from the main window
 * and commits the customer and the job. Accept types the amount and presses Accept, returning the
 * dialog texts that Books.Answering collected. Credit seeds a customer credit ahead of a payment.
 * Every test closes all forms with Books.CloseAll before its database scope ends.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Cyrofen.Backend;
using Cyrofen.Backend.Objects;
using Cyrofen.Bank.Payments;
using Xunit;

namespace Cyrofen.Tests
{
    /// <summary>
    /// Receive Payment, opened from the main window: the customer and job picked, the amount
    /// typed and the payment accepted.
    /// </summary>
    public class PaymentTests
    {
        /// <summary>
        /// Opens the form from the main window's Banking menu. It commits Books.Customer before
        /// Books.Job, raising each SelectionChangeCommitted handler as a user's pick would. The
        /// reference is filled with a fixed text, so the returned form is ready for an amount.
        /// </summary>
        static Invoice_Payment Receive(Primary_Screen main)
        {
            Invoice_Payment f = Books.Open<Invoice_Payment>(main, "Banking", "Receive Payment");
            Books.Pick(f, "cbxCustomer", Books.Customer, "cbxCustomer_SelectionChangeCommitted");
            Books.Pick(f, "cbxJob", Books.Job, "cbxJob_SelectionChangeCommitted");
            FormDriver.Get<TextBox>(f, "txtReference").Text = "Check 310";
            return f;
        }

        /// <summary>
        /// The amount is typed inside the Answering action, not before it. This way any message box
        /// raised by the accept handler, such as a success or refusal text, ends up in the returned
        /// list, which the tests search with Assert.Contains.
        /// </summary>
        static List<string> Accept(Invoice_Payment f, string Amount)
        {
            return Books.Answering("OK", () =>
            {
                FormDriver.Get<TextBox>(f, "txtAmount").Text = Amount;
                FormDriver.Raise(f, "btnAcceptPayment_Click");
            });
        }

        /// <summary>A credit of the customer, from a credit invoice on the job.</summary>
        static void Credit(decimal Amount)
        {
            // Makes invoice 999 for the credit amount. Its status is then set to 4 by a direct
            // update, not through a form.
            Guid credit = Books.Invoice(999, Amount);
            Books.Run("UPDATE tbl_Invoice SET Status=4 WHERE Invoice_Id_Number=@p0", credit);
            // The credit row points at that invoice and holds the whole amount with status
            // Unknown. A Receive form opened afterwards shows it as available credit.
            objCustomerCredit cc = new objCustomerCredit { Customer_Credit_Id_Number = Guid.NewGuid(), Customer_Id_Number = Books.Customer, Invoice_Id_Number = credit, Amount = Amount, Status = (int)CreditStatus.Unknown, CreationDate = DateTime.Now, ModifiedDate = DateTime.Now };
            cc.InsertCustomerCredit(cc);
        }

        /// <summary>
        /// Reads the stored status of one invoice as a string, so tests compare it with an enum's
        /// integer written as text. Indexing Rows[0] throws if the invoice id has no row.
        /// </summary>
        static string Status(Guid Invoice) { return Books.Rows("SELECT Status FROM tbl_Invoice WHERE Invoice_Id_Number=@p0", Invoice).Rows[0][0].ToString(); }

        /// <summary>
        /// Every register amount, largest first, passed through InvoiceTests.Num. The tests compare
        /// the result with plain strings such as "100", so the order makes the expected arrays
        /// fixed.
        /// </summary>
        static string[] Register() { return Books.Rows("SELECT Amount FROM tbl_Account_Transaction ORDER BY Amount DESC").Rows.Cast<DataRow>().Select(r => InvoiceTests.Num(r[0])).ToArray(); }

        [Fact]
        public void PaymentCoveringOneInvoiceAndPartOfAnotherMarksThemPaidAndPartlyPaid()
        {
            using (new TestDatabase())
            {
                Primary_Screen main = Books.Start();
                // Two open invoices on the job: 1001 for 100 and 1002 for 80.
                Guid first = Books.Invoice(1001, 100), second = Books.Invoice(1002, 80);
                Invoice_Payment f = Receive(main);
                DataGridView grid = FormDriver.Get<DataGridView>(f, "dgvInvoices");
                // With no terms set on the customer, the InvoiceDate column shows the due date, 30
                // days from today.
                Assert.Equal(DateTime.Today.AddDays(30).ToShortDateString(), grid.Rows[0].Cells["InvoiceDate"].Value);   // due, Net 30
                // 150 is placed in grid order: 100 fully pays the first invoice and the remaining
                // 50 goes to the second, leaving 30 due on it.
                Assert.Contains("Payment applied successfully!", Accept(f, "150"));

                Assert.Equal(((int)InvoiceStatus.Paid).ToString(), Status(first));
                Assert.Equal(((int)InvoiceStatus.PartialPaid).ToString(), Status(second));
                Assert.Equal(new[] { "100", "50" }, Register());          // one entry per invoice paid
                // The whole 150 was placed on invoices, so no overpayment credit is created.
                Assert.Empty(Books.Rows("SELECT * FROM tbl_Customer_Credit").Rows);

                // The receipt button adds a Print_Invoice_Payment control inside the payment form
                // itself.
                FormDriver.Raise(f, "btnDeliverReceipt_Click");
                Assert.Single(f.Controls.OfType<Cyrofen.Helpers.Print_Invoice_Payment>());
                Books.CloseAll();
            }
        }

        [Fact]
        public void PaymentUsingTheCustomersCreditSpendsIt()
        {
            using (new TestDatabase())
            {
                Primary_Screen main = Books.Start();
                // The 30 credit is seeded before the form opens, so Receive loads it into the
                // credit box.
                Credit(30);
                Guid id = Books.Invoice(1002, 100);

                Invoice_Payment f = Receive(main);
                Assert.Equal(30m.ToString("C"), FormDriver.Get<TextBox>(f, "txtAvailableCredits1").Text);
                DataGridView grid = FormDriver.Get<DataGridView>(f, "dgvInvoices");
                // Checks the invoice row, makes its Credit cell current, and wraps the value
                // change in the begin and end edit handlers as a user edit would. The event args
                // carry column 5 and row 0 for that cell.
                grid.Rows[0].Cells["InvoiceCheckbox"].Value = true;
                grid.CurrentCell = grid.Rows[0].Cells["Credit"];
                FormDriver.Invoke(f, "dgvInvoices_CellBeginEdit", grid, new DataGridViewCellCancelEventArgs(5, 0));
                grid.CurrentCell.Value = "30";
                FormDriver.Invoke(f, "dgvInvoices_CellEndEdit", grid, new DataGridViewCellEventArgs(5, 0));
                // 40 cash plus 30 credit makes 70 of the 100.
                Assert.Contains("Payment applied successfully!", Accept(f, "40"));

                Assert.Equal(((int)InvoiceStatus.PartialPaid).ToString(), Status(id));   // 40 + 30 of 100
                // The credit typed in the grid is used up entirely, and its use is recorded
                // against the invoice as 30.
                Assert.Equal(0m, new objCustomerCredit().GetAvailableCustomerCredits(Books.Customer));
                Assert.Equal("30", InvoiceTests.Num(Books.Rows("SELECT Amount FROM tbl_Customer_Credit_Use WHERE Invoice_Id_Number=@p0", id).Rows[0][0]));
                // Only the cash reaches the register; the credit that was spent adds no
                // transaction.
                Assert.Equal(new[] { "40" }, Register());
                Books.CloseAll();
            }
        }

        [Fact]
        public void LaterPaymentOnAPartlyPaidInvoiceCountsEveryEarlierPaymentAndSpendsNoCredit()
        {
            using (new TestDatabase())
            {
                Primary_Screen main = Books.Start();
                Guid id = Books.Invoice(1001, 100);
                // Two earlier payments, 40 and 20, each made on its own freshly opened form. The
                // credit is added only after them.
                Accept(Receive(main), "40");
                Accept(Receive(main), "20");
                Credit(30);

                Invoice_Payment f = Receive(main);
                // The amount due counts both earlier payments: 100 - 40 - 20 = 40.
                Assert.Equal(40m.ToString("C"), FormDriver.Get<DataGridView>(f, "dgvInvoices").Rows[0].Cells["InvoiceTotalDue"].Value);
                // Nothing is typed in the Credit cell, so the 30 credit stays available even
                // though the invoice is now paid.
                Accept(f, "40");
                Assert.Equal(((int)InvoiceStatus.Paid).ToString(), Status(id));
                Assert.Equal(30m, new objCustomerCredit().GetAvailableCustomerCredits(Books.Customer));
                Books.CloseAll();
            }
        }

        [Fact]
        public void OverpaymentLeavesACustomerCreditOfTheDifference()
        {
            using (new TestDatabase())
            {
                Primary_Screen main = Books.Start();
                Books.Run("UPDATE tbl_Customer SET Billing_Terms=" + (int)BillingTerms.Net90 + " WHERE Customer_Id_Number=@p0", Books.Customer);   // as Create Customer offers it
                Guid id = Books.Invoice(1001, 100);
                Invoice_Payment f = Receive(main);
                // After the terms change, the due date moves to 90 days from today.
                Assert.Equal(DateTime.Today.AddDays(90).ToShortDateString(), FormDriver.Get<DataGridView>(f, "dgvInvoices").Rows[0].Cells["InvoiceDate"].Value);   // due, Net 90
                // 150 against a 100 invoice leaves 50 unplaced.
                Assert.Contains("Payment applied successfully!", Accept(f, "150"));

                Assert.Equal(((int)InvoiceStatus.Paid).ToString(), Status(id));
                Assert.Equal(50m, new objCustomerCredit().GetAvailableCustomerCredits(Books.Customer));
                // Apart from the paid invoice, the only invoice row is the one made for the
                // overpayment: status Credit, total 50.
                DataRow credit = Books.Rows("SELECT Status, Total FROM tbl_Invoice WHERE Invoice_Id_Number<>@p0", id).Rows.Cast<DataRow>().Single();
                Assert.Equal(((int)InvoiceStatus.Credit).ToString() + " 50", credit[0] + " " + InvoiceTests.Num(credit[1]));
                // The register holds the full 150, not only the 100 applied to the invoice.
                Assert.Equal(150m, Register().Sum(a => decimal.Parse(a)));   // all the cash is in the bank
                Books.CloseAll();
            }
        }

        /// <summary>
        /// A row payment typed above the amount raises the amount and leaves nothing unplaced; a
        /// checked invoice with no payment then stops the whole payment before any row is written.
        /// </summary>
        [Fact]
        public void PaymentTypedInTheGridRaisesTheAmountAndACheckedInvoiceWithoutOneStopsThePayment()
        {
            using (new TestDatabase())
            {
                Primary_Screen main = Books.Start();
                Books.Invoice(1001, 100);
                Books.Invoice(1002, 80);
                Invoice_Payment f = Receive(main);
                // The customer's payment is 50, less than the 100 typed next into the first row's
                // Payment cell, whose args carry column 7.
                FormDriver.Get<TextBox>(f, "txtAmount").Text = "50";
                DataGridView grid = FormDriver.Get<DataGridView>(f, "dgvInvoices");
                grid.CurrentCell = grid.Rows[0].Cells["Payment"];
                FormDriver.Invoke(f, "dgvInvoices_CellBeginEdit", grid, new DataGridViewCellCancelEventArgs(7, 0));
                grid.CurrentCell.Value = "100";
                Assert.Contains("Your invoice payments are greater than the customer's payment!",
                                Books.Answering("OK", () => FormDriver.Invoke(f, "dgvInvoices_CellEndEdit", grid, new DataGridViewCellEventArgs(7, 0))));
                // Rather than leaving the row over the payment, the handler raises the amount to
                // $100. This leaves $0 available to place.
                Assert.Equal(100m.ToString("C"), FormDriver.Get<TextBox>(f, "txtAmount").Text);
                Assert.Equal(0m.ToString("C"), FormDriver.Get<TextBox>(f, "txtAvailablePayment").Text);

                // The second invoice is checked with an empty payment. Accept must refuse the
                // whole payment, and the test confirms no payment row was written, not even the
                // first row's.
                grid.Rows[1].Cells["InvoiceCheckbox"].Value = true;
                grid.Rows[1].Cells["Payment"].Value = "";
                Assert.Contains("You have checked an invoice to pay but have not entered the payment amount.\r\nPlease enter a payment amount.",
                                Books.Answering("OK", () => FormDriver.Raise(f, "btnAcceptPayment_Click")));
                Assert.Empty(Books.Rows("SELECT * FROM tbl_Invoice_Payments").Rows);
                Books.CloseAll();
            }
        }

        [Fact]
        public void AmountThatIsNotANumberIsRefused()
        {
            using (new TestDatabase())
            {
                Primary_Screen main = Books.Start();
                Books.Invoice(1001, 100);
                Invoice_Payment f = Receive(main);
                // "ten" is refused with a message, and no payment row and no register entry are
                // written.
                Assert.Contains("The payment amount doesn't make sense. Example: 10.59", Accept(f, "ten"));
                Assert.Empty(Books.Rows("SELECT * FROM tbl_Invoice_Payments").Rows);
                Assert.Empty(Books.Rows("SELECT * FROM tbl_Account_Transaction").Rows);
                Books.CloseAll();
            }
        }
    }
}
