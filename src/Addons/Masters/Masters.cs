#region Using Directives

using VellaNo.Global;
using VellaNo.Presentation.Windows.Controls;

#endregion

#region VellaNo.Presentation.Windows.Masters
namespace VellaNo.Presentation.Windows.Masters
{
    /// <summary>
    /// The window of the six account setups, told apart by their BaseFormId.
    /// </summary>
    public class winfAccountMaster : tmpltMaster
    {
        public winfAccountMaster(GlobalRepository.FormMode formMode, decimal uniqueMasterId, short formId, bool checkLock)
            : base(formMode, uniqueMasterId, formId, checkLock)
        {
        }
    }

    /// <summary>
    /// The window of every other master's setups.
    /// </summary>
    public class winfMaster : tmpltMaster
    {
        public winfMaster(GlobalRepository.FormMode formMode, decimal uniqueMasterId, short formId, bool checkLock)
            : base(formMode, uniqueMasterId, formId, checkLock)
        {
        }
    }
}
#endregion
