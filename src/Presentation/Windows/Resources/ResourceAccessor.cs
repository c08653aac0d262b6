#region Using Directives

using System.Resources;

#endregion

#region VellaNo.Presentation.Windows.Resources
namespace VellaNo.Presentation.Windows.Resources
{
    /// <summary>
    /// The program's messages, from Strings.resx. A message may hold slots such as &lt;P1&gt;
    /// that the caller fills.
    /// </summary>
    public static class ResourceAccessor
    {
        private static readonly ResourceManager strings = new ResourceManager("VellaNo.Presentation.Windows.Resources.Strings", typeof(ResourceAccessor).Assembly);

        public static string GetString(string key)
        {
            return strings.GetString(key);
        }
    }
}
#endregion
