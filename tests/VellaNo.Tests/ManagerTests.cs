/*
 * Tests how the main window's Open routes Setup rows to their managers. Transaction rows open with
 * their document type and a log row, and New Document replaces the window while keeping that log
 * row. An unknown transaction is refused, and the utility, common and report windows open. The DOS
 * Shell row leaves an error in the log file. Helpers list the open transaction windows and read
 * the FormAction stored for a log id.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using VellaNo.Presentation.Windows.Controls;

using Xunit;

namespace VellaNo.Tests
{
    [Collection("Program")]
    public class ManagerTests : IDisposable
    {
        public void Dispose()
        {
            Ui.Reset();
        }

        /// <summary>
        /// Disposed windows are filtered out, so a transaction window that was replaced is not
        /// counted.
        /// </summary>
        private static tmpltTransaction[] Transactions()
        {
            return Ui.Run(() => Ui.Main.MdiChildren.OfType<tmpltTransaction>().Where(window => !window.IsDisposed).ToArray());
        }

        private static int ActionOf(decimal loginDetailsTransactionId)
        {
            return Convert.ToInt32(Ui.Scalar("SELECT FormAction FROM LoginDetailsTransaction WHERE LoginDetailsTransactionId = @p0", loginDetailsTransactionId));
        }

        /// <summary>
        /// Clicks New Document and lets the main window open the fresh one.
        /// </summary>
        private static tmpltTransaction NewDocument(tmpltTransaction transaction)
        {
            // The click leads to ReloadTransaction, which only queues the reopening through
            // BeginInvoke.
            Ui.Click(transaction, "btnNewDocument");
            // DoEvents runs that queued Open. Without it the new window would not exist yet, and
            // Single would fail.
            Ui.Run(() => Application.DoEvents());
            // Single asserts that exactly one live transaction window remains.
            return Transactions().Single();
        }

        [Fact]
        public void ATransactionRowOpensWithItsDocumentTypeAndAFreshModifyLogRow()
        {
            tmpltTransaction transaction = (tmpltTransaction)Ui.Choose("Transactions", "Sales Invoice");
            Assert.Equal("winfTransaction", Ui.Run(() => transaction.GetType().Name));
            Assert.Equal(tmpltTransaction.TypeofDocument.SalesInvoice, transaction.DocumentType);
            // A freshly opened transaction stores FormAction 3 on its log row.
            Assert.Equal(3, ActionOf(transaction.LoginDetailsTransactionId));
        }

        [Fact]
        public void NewDocumentReopensTheWindowOnceWithAnEntryOnTheSameLogRow()
        {
            tmpltTransaction first = (tmpltTransaction)Ui.Choose("Transactions", "Purchase Order");
            tmpltTransaction second = NewDocument(first);
            Assert.NotSame(first, second);
            Assert.True(Ui.Run(() => first.IsDisposed));
            Assert.Equal(tmpltTransaction.TypeofDocument.PurchaseOrder, second.DocumentType);
            // The log id carries over because ReloadTransaction passes the old window's
            // LoginDetailsTransactionId into Open.
            Assert.Equal(first.LoginDetailsTransactionId, second.LoginDetailsTransactionId);
            // The same log row now holds FormAction 1, where the fresh open stored 3.
            Assert.Equal(1, ActionOf(second.LoginDetailsTransactionId));
        }

        [Fact]
        public void TheLogBooksTransactionReopensWithAnEntryWhileNoSessionObjectsAreKept()
        {
            tmpltTransaction first = (tmpltTransaction)Ui.Choose("Transactions", "Payment Voucher (Log Book)");
            Assert.Equal(tmpltTransaction.TypeofDocument.PaymentVoucher, first.DocumentType);
            tmpltTransaction second = NewDocument(first);
            Assert.Equal(first.LoginDetailsTransactionId, second.LoginDetailsTransactionId);
            Assert.Equal(1, ActionOf(second.LoginDetailsTransactionId));
        }

        [Fact]
        public void ATransactionWithAnUnknownLetterIsRefused()
        {
            // The refusal shows exactly one message and leaves no transaction window open.
            Ui.Choose("Transactions", "Stock Transfer");
            Assert.Single(Ui.Messages);
            Assert.Empty(Transactions());
        }

        [Fact]
        public void OpeningTheSameTransactionTwiceKeepsOneWindow()
        {
            Ui.Choose("Transactions", "Sales Invoice");
            tmpltTransaction second = (tmpltTransaction)Ui.Choose("Transactions", "Sales Invoice");
            // Only the second window remains after the same row is opened twice.
            Assert.Equal(new[] { second }, Transactions());
        }

        [Fact]
        public void TheUtilityRowOpensItsWindow()
        {
            Form utility = Ui.Choose("Utilities", "Data Utility");
            Assert.Equal("winfUtility", Ui.Run(() => utility.GetType().Name));
            // The FormId of the Setup row reaches the utility window, whose FormId is 301.
            Assert.Equal(301, ((tmpltBase)utility).FormId);
        }

        [Fact]
        public void TheCommonAndReportWindowsOpenAndAnotherCommonIdIsRefused()
        {
            // Checks the exact type: the common window is a plain tmpltBase and not a subclass of
            // it.
            Assert.Equal(typeof(tmpltBase), Ui.Choose("Common", "Common Setup").GetType());
            Assert.IsType<tmpltReport>(Ui.Choose("Reports", "Reports"));
            Ui.Choose("Common", "Common Other");
            // Another common row gives this single message.
            Assert.Equal(new[] { "This form does not currently exist." }, Ui.Messages);
        }

        [Fact]
        public void TheDosShellFailsWithALoggedErrorHere()
        {
            string log = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "VellaNo.log");
            // The log file's length is taken before the action, or 0 when the file does not exist.
            long logLength = File.Exists(log) ? new FileInfo(log).Length : 0;
            Ui.Choose("Utilities", "DOS Shell");
            Assert.Single(Ui.Messages);
            // The file must have grown, so the failure wrote an error to it. If the file still
            // does not exist, FileInfo.Length throws and the test fails.
            Assert.True(new FileInfo(log).Length > logLength);
        }
    }
}
