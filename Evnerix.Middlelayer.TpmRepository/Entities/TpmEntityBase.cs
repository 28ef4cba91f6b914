using System.ComponentModel.DataAnnotations;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.TpmRepository.Entities
{
    /// <summary>
    /// Base type for TPM records: an integer key plus a soft-delete status.
    /// </summary>
    public class TpmEntityBase : EntityBase
    {
        public TpmEntityBase()
        {
            // New records start as active (1); 0 marks a deleted record.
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
