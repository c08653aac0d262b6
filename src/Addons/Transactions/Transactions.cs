#region Using Directives

using VellaNo.Global;
using VellaNo.Presentation.Windows.Controls;

#endregion

#region VellaNo.Presentation.Windows.Transactions
namespace VellaNo.Presentation.Windows.Transactions
{
    /// <summary>
    /// The window of the transaction setups; its document type comes from the Setup row.
    /// </summary>
    public class winfTransaction : tmpltTransaction
    {
        public winfTransaction(GlobalRepository.FormMode formMode, int transactionCode, short formId)
            : base(formMode, transactionCode, formId)
        {
        }
    }
}
#endregion
