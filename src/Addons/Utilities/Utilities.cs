#region Using Directives

using VellaNo.Presentation.Windows.Controls;

#endregion

#region VellaNo.Presentation.Windows.Utilities
namespace VellaNo.Presentation.Windows.Utilities
{
    /// <summary>
    /// The window of the utility setups.
    /// </summary>
    public class winfUtility : tmpltBase
    {
        public winfUtility(short formId)
        {
            FormId = formId;
        }
    }
}
#endregion
