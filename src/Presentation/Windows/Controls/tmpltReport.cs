#region VellaNo.Presentation.Windows.Controls
namespace VellaNo.Presentation.Windows.Controls
{
    /// <summary>
    /// The template of the report windows.
    /// </summary>
    public class tmpltReport : tmpltBase
    {
    }
}
#endregion
