/*
 * Describes a table by name, with optional sharding. When IsTableSharding is true, the TableName
 * getter asks ShadingOperate for the current period table, which can also create that table;
 * OriginalTableName always returns the name as it was assigned.
 */
namespace Evnerix.CommonArchitect.DapperExtense
{
    public class TableInfo
    {
        private string _tableName;

        public string OriginalTableName
        {
            get
            {
                return _tableName;
            }
        }

        public string TableName
        {
            get
            {
                if (IsTableSharding)
                {
                    // Requires ShadingOperate to be assigned whenever IsTableSharding is true.
                    return ShadingOperate.GetOperateTableName();
                }
                else
                    return _tableName;
            }
            set
            {
                // Stores the base name that DateShardingOperate reads through OriginalTableName.
                _tableName = value;
            }
        }

        /// <summary>
        /// 是否是分表
        /// </summary>
        public bool IsTableSharding { get; set; }

        /// <summary>
        /// 分表的数据库类型
        /// </summary>
        public DatabaseShardingEnum ShardingType { get; set; }

        public IDataShardingOperate ShadingOperate { get; set; }

        public string LogicalDelColumn { get; set; }
        public object LogicalDelValue { get; set; }
    }
}
