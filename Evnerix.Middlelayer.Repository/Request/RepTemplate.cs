namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// A month report template choice; RequestTemplateModify adds its parent.
    /// </summary>
    public class RepTemplate
    {
    }
}
