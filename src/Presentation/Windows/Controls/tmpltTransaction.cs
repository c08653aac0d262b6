/*
 * A base window for documents that shows its Setup title and document type. It raises Reload when
 * the user asks for a new document, leaving the subscriber to provide the fresh window.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using VellaNo.Global;

#endregion

#region VellaNo.Presentation.Windows.Controls
namespace VellaNo.Presentation.Windows.Controls
{
    /// <summary>
    /// The template of the transaction windows: one document of the type its Setup row's
    /// MaterialMovement letter names. New Document asks its opener, through Reload, for a fresh
    /// window.
    /// </summary>
    public class tmpltTransaction : tmpltBase
    {
        /// <summary>
        /// Docked at the top; the New Document button docks at the bottom.
        /// </summary>
        private readonly Label lblDocumentType = new Label { Name = "lblDocumentType", Dock = DockStyle.Top, Height = 30 };
        private readonly Button btnNewDocument = new Button { Name = "btnNewDocument", Text = "&New Document", AutoSize = true, Dock = DockStyle.Bottom };

        public enum TypeofDocument { BookingOrder, CreditNote, DebitNote, PurchaseInvoice, ReceiptVoucher, PurchaseOrder, SalesOrder, SalesInvoice, PaymentVoucher }

        public delegate void ReloadEventHandler(object sender, EventArgs e);

        public event ReloadEventHandler Reload;

        public tmpltTransaction(GlobalRepository.FormMode formMode, int transactionCode, short formId)
        {
            FormId = formId;
            Controls.Add(lblDocumentType);
            Controls.Add(btnNewDocument);
            btnNewDocument.Click += btnNewDocument_Click;
        }

        public TypeofDocument DocumentType { get; set; }

        public string ProjectName { get; set; }

        public string FormName { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // SetupRow must be set before the window loads, because the caption comes from it.
            Text = Convert.ToString(SetupRow["Title"]);
            // An unset DocumentType reads as BookingOrder, the enum's first member, giving
            // "Document: BookingOrder".
            lblDocumentType.Text = "Document: " + DocumentType;
        }

        private void btnNewDocument_Click(object sender, EventArgs e)
        {
            // With no subscriber, the button does nothing.
            if (Reload != null)
            {
                Reload(this, EventArgs.Empty);
            }
        }
    }
}
#endregion
