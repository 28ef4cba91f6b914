/*
 * Base for config entities: an integer key id and a status flag that the constructor sets to 1,
 * meaning normal per its doc comment, 0 deleted.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace Evnerix.Middlelayer.Repository.Entities
{
    public class ConfigEntityBase : EntityBase
    {
        public ConfigEntityBase()
        {

            this.status = 1;
        }
        /// <summary>
        /// Identity 自动增长
        /// </summary>
        [Key]
        public int id { get; set; }
        /// <summary>
        /// 状态 1正常0删除
        /// </summary>
        public int status { get; set; }
    }
}
