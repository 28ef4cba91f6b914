namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 修改配置项参数 出参
    /// </summary>
    public class RequestTemplateModify : RepTemplate
    {
        /// <summary>
        /// ParentId sits on top of the RepTemplate fields to tie the template to its parent
        /// configuration.
        /// </summary>
        public int ParentId { get; set; }
    }
}
