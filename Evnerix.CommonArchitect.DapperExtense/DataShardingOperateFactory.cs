/*
 * Maps a sharding type to its table-name operator: DateSharding gets a DateShardingOperate built
 * from the table info and frequency, and every other enum value returns null.
 */
namespace Evnerix.CommonArchitect.DapperExtense
{
    public class DataShardingOperateFactory
    {
        public static IDataShardingOperate CreateInstance(DatabaseShardingEnum shardEnum, TableInfo tableInfo, DatabaseShardingFrequency sharding)
        {
            switch (shardEnum)
            {
                case DatabaseShardingEnum.DateSharding:

                    return new DateShardingOperate(tableInfo, sharding);
                case DatabaseShardingEnum.HashSharding:
                    break;
            }

            return null;
        }
    }
}
