#region VellaNo.Global
namespace VellaNo.Global
{
    /// <summary>
    /// The logged-in user and the restriction settings read from the user's row.
    /// </summary>
    public static class SessionInformation
    {
        public static decimal UserMasterId { get; set; }

        public static bool ConsiderRestrictionDataAsAllowed { get; set; }

        public static bool ConsiderRestrictionUnSelectedDataAsRestricted { get; set; }

        /// <summary>
        /// A transaction of this user whose lock was never released, because the user's previous
        /// run ended abnormally; 0 when there is none.
        /// </summary>
        public static decimal AbnormalLoginDetailsTransactionId { get; set; }

        /// <summary>
        /// The super user is -1 and the supervisor -2.
        /// </summary>
        public static bool IsTheUserSuperOrSupervisor()
        {
            return UserMasterId == -1 || UserMasterId == -2;
        }
    }
}
#endregion
