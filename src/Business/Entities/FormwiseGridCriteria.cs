#region VellaNo.Business.Entitites
namespace VellaNo.Business.Entitites
{
    /// <summary>
    /// A grid's criteria that a user has saved for a form; id 0 when there is none.
    /// </summary>
    public class FormwiseGridCriteria
    {
        public decimal FormwiseGridCriteriaId { get; set; }

        public string Criteria { get; set; }
    }
}
#endregion
