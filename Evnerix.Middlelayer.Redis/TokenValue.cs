namespace Evnerix.Middlelayer.Redis
{
    /// <summary>
    /// Parts of a token value stored in Redis as "cid_pid_type_userId".
    /// </summary>
    public class TokenValue
    {
        public TokenValue(int companyId, int projectId, int roleId, int userId)
        {
            CompanyId = companyId;
            ProjectId = projectId;
            RoleId = roleId;
            UserId = userId;
        }

        public int CompanyId { get; }
        public int ProjectId { get; }
        public int RoleId { get; }
        public int UserId { get; }
    }
}
