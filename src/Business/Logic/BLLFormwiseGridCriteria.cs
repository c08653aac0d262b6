/*
 * Looks up the grid criteria that the logged-in user saved for one grid of one form, and falls
 * back to an empty FormwiseGridCriteria when nothing is stored.
 */
#region Using Directives

using System;
using System.Data;

using VellaNo.Business.Entitites;
using VellaNo.Global;

#endregion

#region VellaNo.Business.Logic
namespace VellaNo.Business.Logic
{
    public static class BLLFormwiseGridCriteria
    {
        /// <summary>
        /// The logged-in user's saved criteria of the form's grid formName, or one with id 0.
        /// </summary>
        public static FormwiseGridCriteria GetObject(short formId, string formName)
        {
            // The user id comes from the session, so each user sees only the rows stored under
            // their own UserMasterId.
            DataTable rows = (DataTable)BLLGlobalFunction.ExecuteQuery("SELECT FormwiseGridCriteriaId, Criteria FROM FormwiseGridCriteria WHERE UserMasterId = @p0 AND FormId = @p1 AND FormName = @p2"
                , GlobalRepository.Execute.DataTable, new object[] { SessionInformation.UserMasterId, formId, formName });
            FormwiseGridCriteria formwiseGridCriteria = new FormwiseGridCriteria { Criteria = string.Empty };
            // When several rows match, only the first is read; when none does, the id stays 0 and
            // Criteria stays empty.
            if (rows.Rows.Count > 0)
            {
                formwiseGridCriteria.FormwiseGridCriteriaId = Convert.ToDecimal(rows.Rows[0]["FormwiseGridCriteriaId"]);
                formwiseGridCriteria.Criteria = Convert.ToString(rows.Rows[0]["Criteria"]);
            }
            return formwiseGridCriteria;
        }
    }
}
#endregion
