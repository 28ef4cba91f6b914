namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// Part of the company registration body (RequestCompanyRegister).
    /// </summary>
    public class RegisterCompany
    {
    }
}
