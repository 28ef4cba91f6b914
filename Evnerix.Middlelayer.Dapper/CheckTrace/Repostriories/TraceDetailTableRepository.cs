/*
 * Manages split tables for trace data. It checks whether a physical table exists, creates one from
 * a layout chosen by logical table name, and reads a table's lowest and highest IDs. It also keeps
 * the registry rows that record each split table's name, source table and ID range. Every method
 * opens its own connection from GetDbConnection inside a using block, so nothing is held between
 * calls. The SQL uses backticks, information_schema and InnoDB options, so it targets MySQL.
 */
using Dapper;
using Evnerix.Middlelayer.Dapper.CheckTrace.Constant;
using Evnerix.Middlelayer.Dapper.CheckTrace.Data;
using System.Data;
using System.Linq;

namespace Evnerix.Middlelayer.Dapper.CheckTrace.Repostriories
{
    /// <summary>
    /// 分表处理
    /// </summary>
    public class TraceDetailTableRepository : TraceDetailRepository
    {
        /// <summary>
        /// Passes the company and project IDs to the base repository; this class adds no state of
        /// its own.
        /// </summary>
        public TraceDetailTableRepository(int companyId, int projectId) : base(companyId, projectId)
        {

        }

        /// <summary>
        /// 判断表是否存在
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        public bool TableIsExsit(string tablename, string schemaname)
        {
            using (IDbConnection conn = GetDbConnection())
            {
                var sql = "select TABLE_NAME from information_schema.TABLES where TABLE_NAME = @tablename and TABLE_SCHEMA=@schemaname;";
                // Null arguments become empty strings, which match no table. The first matching
                // name decides the result, and it is null when no row comes back, so true means
                // the table exists in the given schema.
                string is_exist = conn.Query<string>(sql, new { tablename = tablename ?? string.Empty, schemaname = schemaname ?? string.Empty }).FirstOrDefault();
                return (!string.IsNullOrEmpty(is_exist));
            }
        }
        /// <summary>
        /// 创建分表
        /// </summary>
        /// <param name="tablename"></param>
        public void CreateTable(string tablename,string true_tablename,long startid)
        {
            using (IDbConnection conn = GetDbConnection())
            {
                var sql=string.Empty;
                // The logical name picks the layout, while true_tablename is the physical name
                // written into the DDL; an unlisted logical name leaves sql empty, and that empty
                // string still goes to Execute.
                switch (tablename)
                {
                    case TabelNameConstant.SnTraceTable:
                        sql = "CREATE TABLE `" + true_tablename + "`  (\r\n  `ID` bigint(20) NOT NULL AUTO_INCREMENT,\r\n  `SN` varchar(500) CHARACTER SET utf8 COLLATE utf8_general_ci NOT NULL COMMENT '二维码',\r\n  `ProductID` int(11) NOT NULL COMMENT '产品ID',\r\n  `MaterialID` int(11) NOT NULL DEFAULT 0 COMMENT '物料ID',\r\n  `SectionID` int(20) NOT NULL COMMENT '工位ID',\r\n  `MachineID` int(11) NOT NULL COMMENT '设备ID',\r\n  `WorkOrder` varchar(20) CHARACTER SET utf8 COLLATE utf8_general_ci NOT NULL DEFAULT '' COMMENT '工单号',\r\n  `RouteID` int(11) NOT NULL DEFAULT 0 COMMENT '产品工序ID',\r\n  `UserID` int(20) NOT NULL DEFAULT 0 COMMENT '用户MID',\r\n  `Result` varchar(20) CHARACTER SET utf8 COLLATE utf8_general_ci NOT NULL DEFAULT '' COMMENT '结果',\r\n  `CheckType` int(2) NOT NULL DEFAULT 0 COMMENT '检验类型',\r\n  `CreateTime` datetime(0) NOT NULL,\r\n  `ProjectID` int(20) NOT NULL DEFAULT 0,\r\n  `Status` int(2) NOT NULL DEFAULT 1,\r\n  PRIMARY KEY(`ID`) USING BTREE,\r\n INDEX `sn`(`SN`) USING BTREE,\r\n INDEX `UserID`(`UserID`) USING BTREE,\r\n INDEX `CreateTime`(`CreateTime`) USING BTREE\r\n) ENGINE = InnoDB AUTO_INCREMENT = 1 CHARACTER SET = utf8 COLLATE = utf8_general_ci ROW_FORMAT = DYNAMIC; ";
                        break;
                    case TabelNameConstant.SnTraceDetailTable:
                        // Only the detail layout uses startid, as its AUTO_INCREMENT start, so IDs
                        // in a new detail table continue from the given value; for example,
                        // startid 10001 gives the first inserted row ID 10001.
                        sql = "CREATE TABLE `" + true_tablename + @"`  (
  `ID` bigint(20) NOT NULL AUTO_INCREMENT,
  `MachineID` int(11) NOT NULL DEFAULT 0,
  `TraceID` bigint(20) NOT NULL DEFAULT 0 COMMENT 'evnerix_tr_sn_trace.id(trace表ID)',
  `SN` varchar(100) CHARACTER SET utf8 COLLATE utf8_general_ci NOT NULL COMMENT '二维码',
  `ItemID` int(11) NOT NULL DEFAULT 0 COMMENT 'evnerix_qms_inspection_standard.id(项目ID)',
  `ItemName` varchar(200) CHARACTER SET utf8 COLLATE utf8_general_ci NOT NULL COMMENT '项目名称',
  `Value` double NULL DEFAULT NULL COMMENT '检测值',
  `Result` varchar(20) CHARACTER SET utf8 COLLATE utf8_general_ci NOT NULL DEFAULT '' COMMENT '结果',
  `CreateTime` datetime(0) NOT NULL,
  `ProjectID` int(20) NOT NULL DEFAULT 0,
  `Status` int(20) NOT NULL DEFAULT 1,
  PRIMARY KEY (`ID`) USING BTREE,
  INDEX `index_createtime`(`CreateTime`) USING BTREE,
  INDEX `index_itemname`(`ItemName`) USING BTREE,
  INDEX `index_itemid`(`ItemID`) USING BTREE,
  INDEX `index_traceid`(`TraceID`, `ProjectID`, `Status`) USING BTREE
) ENGINE = InnoDB AUTO_INCREMENT = " + startid + " CHARACTER SET = utf8 COLLATE = utf8_general_ci ROW_FORMAT = DYNAMIC;";
                        break;
                    case TabelNameConstant.SubTableTable:
                        // Registry layout whose columns match the SubTable properties that the
                        // other methods here read and write.
                        sql = "CREATE TABLE `" + true_tablename + "`  (\r\n  `id` int(11) NOT NULL AUTO_INCREMENT,\r\n  `name` varchar(255) CHARACTER SET utf8 COLLATE utf8_general_ci NOT NULL DEFAULT '' COMMENT '分表表名',\r\n  `tablename` varchar(255) CHARACTER SET utf8 COLLATE utf8_general_ci NOT NULL DEFAULT '' COMMENT '原始表名',\r\n  `startid` bigint(20) NOT NULL DEFAULT 0 COMMENT '分表最小ID',\r\n  `endid` bigint(20) NOT NULL DEFAULT 0 COMMENT '分表最大ID,新建表默认0',\r\n  `validtime` datetime(0) NOT NULL COMMENT '有效月份',\r\n  `createtime` datetime(0) NOT NULL COMMENT '创建时间',\r\n  `status` int(2) NOT NULL DEFAULT 1,\r\n  PRIMARY KEY (`id`) USING BTREE\r\n) ENGINE = InnoDB AUTO_INCREMENT = 1 CHARACTER SET = utf8 COLLATE = utf8_general_ci ROW_FORMAT = DYNAMIC;";
                        break;
                    default:break;
                }
                conn.Execute(sql);
            }
        }
        /// <summary>
        /// 获取分表最大ID
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        public long GetTableMaxID(string tablename)
        {
            using (IDbConnection conn = GetDbConnection())
            {
                // The table name is concatenated rather than bound, since identifiers cannot be
                // passed as query parameters.
                var sql = "select max(ID) from " + tablename;
                // max(ID) always yields exactly one row, so First always finds a row; on an empty
                // table that row holds NULL, which is read as a null string.
                var max_id = conn.Query<string>(sql).First();
                long id = 0;
                // A null or non-numeric value fails TryParse and gives 0; for example, an empty
                // table returns 0, while IDs 1 to 500 return 500.
                return (long.TryParse(max_id,out id))?id:0;
            }
        }
        /// <summary>
        /// 获取分表最小ID
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        public long GetTableMinID(string tablename)
        {
            using (IDbConnection conn = GetDbConnection())
            {
                var sql = "select min(ID) from " + tablename;
                var min_id = conn.Query<string>(sql).First();
                long id = 1;
                // Unlike the max query, an empty table falls back to 1, the lowest ID an
                // AUTO_INCREMENT column starting at 1 would hand out.
                return (long.TryParse(min_id, out id)) ? id : 1;
            }
        }
        /// <summary>
        /// 获取子表信息
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        public Data.SubTable GetSubTableInfo(string name, string tablename)
        {
            using (IDbConnection conn = GetDbConnection())
            {
                // Only active rows with status=1 count, and a null name or tablename becomes an
                // empty string. FirstOrDefault returns null when no row matches, or the first row
                // when several do.
                var sql = "select * from "+TabelNameConstant.SubTableTable+ " where name=@name and tablename=@tablename and status=1";
                return conn.Query<Data.SubTable>(sql, new { name = name ?? string.Empty, tablename = tablename ?? string.Empty }).FirstOrDefault();
            }
        }
        /// <summary>
        /// 增加分表记录
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool InsertSubTable(Data.SubTable entity)
        {
            using (IDbConnection conn = GetDbConnection())
            {
                // Numeric fields are interpolated straight into the SQL, while string and date
                // fields go as parameters.
                var sql = $"INSERT INTO `{TabelNameConstant.SubTableTable}` (name,tablename,startid,endid,validtime,createtime,status) VALUES (@name, @tablename, {entity.startid}, {entity.endid}, @validtime, @createtime, {entity.status});";
                var res=conn.Execute(sql, new
                {
                    name = entity.name ?? string.Empty,
                    tablename = entity.tablename ?? string.Empty,
                    validtime = entity.validtime.ToString("yyyy-MM-dd HH:mm:ss"),
                    createtime = entity.createtime.ToString("yyyy-MM-dd HH:mm:ss")
                });
                return res > 0;
            }
        }
        /// <summary>
        /// 修改表的endid
        /// </summary>
        /// <param name="id"></param>
        /// <param name="endid"></param>
        /// <returns></returns>
        public bool UpdateSubTableEndId(int id,long endid)
        {
            using (IDbConnection conn = GetDbConnection())
            {
                // Both values are interpolated; an id with no registry row updates nothing, and
                // the method then returns false.
                var sql = $"update {TabelNameConstant.SubTableTable} set endid={endid} where id={id}";
                var res = conn.Execute(sql);
                return res > 0;
            }
        }
    }
}
