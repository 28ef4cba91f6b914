/*
 * Attribute that holds table-level mapping: the table name, sharding settings, and the
 * logical-delete column and value. Unless they are set, the logical-delete column is "status", its
 * value is the boxed int 0, and the sharding frequency is Week.
 */
using System;

namespace Evnerix.CommonArchitect.DapperExtense
{
    public class TableAttribute : Attribute
    {
        string logicalDelColumn = "status";
        public string TableName { get; set; }
        public bool IsTableSharding { get; set; }
        public string ShardingAccordingColumn { get; set; }
        public DatabaseShardingEnum ShardingType { get; set; }
        public DatabaseShardingFrequency ShardingFrequency { get; set; } = DatabaseShardingFrequency.Week;
        public string LogicalDelColumn
        {
            get
            {
                return logicalDelColumn;
            }
            set
            {
                logicalDelColumn = value;
            }
        }

        /// <summary>
        /// Boxed int, so a compiled assignment of it needs a property type that accepts an int.
        /// </summary>
        object logicalDelValue = 0;
        public object LogicalDelValue
        {
            get
            {
                return logicalDelValue;
            }
            set
            {
                logicalDelValue = value;
            }
        }
    }
}
