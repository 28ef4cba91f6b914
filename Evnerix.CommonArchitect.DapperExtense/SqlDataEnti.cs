/*
 * Declares the per-entity SQL generator that OrmOperateInstance gets from SqlDataContext for each
 * entity type. Only abstract members are given here; the strings they return are used directly as
 * Dapper command text, with parameters bound by name.
 */
using System.Collections;
using System.Collections.Generic;

namespace Evnerix.CommonArchitect.DapperExtense
{
    public abstract class SqlDataEnti
    {

        public abstract SqlInfoFormat SqlFormatInfoInstance { get; set; }

        #region 基础方法针对entity对应表
        /// <summary>
        /// OrmOperateInstance reads LogicalDelColumn and LogicalDelValue from this to bind the
        /// logical-delete parameter.
        /// </summary>
        public abstract TableInfo GetTableInfo();
        /// <summary>
        /// 给collumns添加字符串符合,指定特定的操作,主要是给,cloumn把列名加[]用于区分sqlserver关键字
        /// </summary>
        public abstract string GetFmtColumns(SqlOperate operate);
        public abstract string GetFmtValues(SqlOperate operate);
        public abstract string GetFmtUpdateEntityColumnConditions();
        public abstract string GetFmtWhereConditions(SqlOperate operate);
        public abstract string InsertSql();


        public abstract string InsertSqlWhitMaxId();
        /// <summary>
        /// 获取主键列名称
        /// </summary>
        public abstract string KeyIdName();
        /// <summary>
        /// 通过主键查询Sql
        /// </summary>
        public abstract string FindById();

        public abstract string FindByIds();

        public abstract string FindByConditions(string whereSql);
        public abstract string FindCountByConditions(string whereSql);

        /// <summary>
        /// 通过实体更新数据
        /// </summary>
        public abstract string UpdateByEntity();

        /// <summary>
        /// customColumns are dictionary keys that OrmOperateInstance also binds as parameters of
        /// the same name.
        /// </summary>
        public abstract string LogicalDelById(ICollection<string> customColumns);

        public abstract string LogicalDelByIds(ICollection<string> customColumns);

        public abstract string DelById();

        public abstract string DelByIds();

        /// <summary>
        /// Called on the entity before the LogicalDelByIds SQL runs; OrmOperateInstance ignores the
        /// return value.
        /// </summary>
        public abstract object SetLogicalDelObjValue(object obj);
        #endregion
    }
}
