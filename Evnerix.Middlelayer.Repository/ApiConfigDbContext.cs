/*
 * EF Core context for the configuration database, exposing one DbSet per entity type so
 * repositories can reach each table through Set<TEntity>(). The constructors do not set the
 * provider. OnConfiguring does: it reads a flag from ConfigManager to pick either the
 * single-database connection or the cluster connection, then registers MySQL with a server version
 * cached in a static field. No fluent mapping is done, so keys, columns and table names follow EF
 * Core conventions and whatever attributes the entity classes carry.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Common.Configuration;
using Evnerix.Middlelayer.Repository.Entities;

namespace Evnerix.Middlelayer.Repository
{
    public class ApiConfigDbContext : DbContext
    {
        /// <summary>
        /// Lets the context be created with no options; the MySQL provider then comes entirely from
        /// OnConfiguring.
        /// </summary>
        public ApiConfigDbContext()
        { }

        /// <summary>
        /// Used when options come from dependency injection; OnConfiguring still runs afterwards
        /// and, when a connection string is configured, sets MySQL on the same builder.
        /// </summary>
        public ApiConfigDbContext(DbContextOptions<ApiConfigDbContext> options) : base(options)
        {
        }

        /// <summary>
        /// Left empty, so the model is built by convention: the table for each set defaults to its
        /// DbSet property name, and keys come from attributes or the Id naming convention on the
        /// entity types.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
        }

        /// <summary>
        /// Chooses between a single database and a cluster connection from configuration; if the
        /// chosen string is empty no provider is set and the first query fails.
        /// </summary>
        // 服务器版本只探测一次
        private static ServerVersion _serverVersion;

        /// <summary>
        /// EF Core calls this each time a context instance is initialized, so the flag and
        /// connection string are reread per instance, while the server version is looked up only
        /// while the static field is still null.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // UseOneDb under DbSetting selects the branch: true uses DbSetting:DbConnection, false
            // uses DbClusterSetting:ClusterConnection.
            var useOneDb = ConfigManager.GetValue<bool>("DbSetting", "UseOneDb", true);
            if (useOneDb)
            {
                string mySqlConnection = ConfigManager.GetValue<string>("DbSetting", "DbConnection", string.Empty);
                if (!string.IsNullOrEmpty(mySqlConnection))
                {
                    // ServerVersion.AutoDetect opens a connection to ask the server its version,
                    // so the ??= limits that round trip to the first context that gets here; later
                    // contexts reuse the stored value.
                    optionsBuilder.UseMySql(mySqlConnection, _serverVersion ??= ServerVersion.AutoDetect(mySqlConnection));
                }
            }
            else
            {
                string mySqlConnection = ConfigManager.GetValue<string>("DbClusterSetting", "ClusterConnection", string.Empty);
                if (!string.IsNullOrEmpty(mySqlConnection))
                {
                    // This shares the same static version with the single-database branch, so
                    // whichever connection is detected first supplies the version for both.
                    optionsBuilder.UseMySql(mySqlConnection, _serverVersion ??= ServerVersion.AutoDetect(mySqlConnection));
                }
            }
        }

        /// <summary>
        /// All sets below are mapped by convention, so renaming a property changes the table EF
        /// Core expects unless the entity type names its table itself.
        /// </summary>
        public DbSet<evnerix_project_user> evnerix_project_user { get; set; }
        public DbSet<evnerix_user> evnerix_user { get; set; }
        public DbSet<evnerix_user_power> evnerix_user_power { get; set; }
        public DbSet<evnerix_user_role_power> evnerix_user_role_power { get; set; }
        public DbSet<evnerix_user_roles> evnerix_user_roles { get; set; }
        public DbSet<evnerix_project_level> evnerix_project_level { get; set; }
        public DbSet<evnerix_project_level_section> evnerix_project_level_section { get; set; }
        public DbSet<evnerix_project_level_section_machine> evnerix_project_level_section_machine { get; set; }
        public DbSet<evnerix_company> evnerix_company { get; set; }
        public DbSet<evnerix_industry_first> evnerix_industry_first { get; set; }
        public DbSet<evnerix_industry_second> evnerix_industry_second { get; set; }
        public DbSet<evnerix_industry_third> evnerix_industry_third { get; set; }
        public DbSet<evnerix_location_province> evnerix_location_province { get; set; }
        public DbSet<evnerix_location_city> evnerix_location_city { get; set; }
        public DbSet<evnerix_location_county> evnerix_location_county { get; set; }
        public DbSet<evnerix_level> evnerix_level { get; set; }

        /// <summary>
        /// RepositoryBase reaches these tables through context.Set&lt;TEntity&gt;(), so an entity
        /// type must be part of this model, as through a set here, before a repository for it can
        /// query or save it.
        /// </summary>
        public DbSet<evnerix_project> evnerix_project { get; set; }
        public DbSet<evnerix_project_machine> evnerix_project_machine { get; set; }
        public DbSet<evnerix_project_machine_attribution> evnerix_project_machine_attribution { get; set; }
        public DbSet<evnerix_project_machine_type> evnerix_project_machine_type { get; set; }
        public DbSet<evnerix_project_type> evnerix_project_type { get; set; }
        public DbSet<evnerix_project_section> evnerix_project_section { get; set; }
        public DbSet<evnerix_project_shift> evnerix_project_shift { get; set; }
        public DbSet<evnerix_project_usergroup> evnerix_project_usergroup { get; set; }
        public DbSet<evnerix_project_user_info_key> evnerix_project_user_info_key { get; set; }
        public DbSet<evnerix_project_user_info_value> evnerix_project_user_info_value { get; set; }
        public DbSet<evnerix_project_group> evnerix_project_group { get; set; }
        public DbSet<evnerix_project_user_group> evnerix_project_user_group { get; set; }
        public DbSet<evnerix_project_station> evnerix_project_station { get; set; }
        public DbSet<evnerix_project_product> evnerix_project_product { get; set; }

        public DbSet<evnerix_project_product_route> evnerix_project_product_route { get; set; }
        public DbSet<evnerix_system_config> evnerix_system_config { get; set; }
        public DbSet<evnerix_app_project_user> evnerix_app_project_user { get; set; }
        public DbSet<evnerix_app_project_message> evnerix_app_project_message { get; set; }
        public DbSet<evnerix_app_project_config> evnerix_app_project_config { get; set; }
        public DbSet<evnerix_app_mute> evnerix_app_mute { get; set; }
        public DbSet<evnerix_project_parameter> evnerix_project_parameter { get; set; }
        public DbSet<evnerix_project_parameter_extend> evnerix_project_parameter_extend { get; set; }
        /// <summary>
        /// Here the property name differs from the type name; under the conventions the property
        /// name, evnerix_tr_dict, is the default table name.
        /// </summary>
        public DbSet<EvnerixTrDict> evnerix_tr_dict { get; set; }
        /// <summary>
        /// 产线库存
        /// </summary>
        public DbSet<evnerix_project_line_storage> evnerix_project_line_storage { get; set; }
        /// <summary>
        /// 产线库存授权码
        /// </summary>
        public DbSet<evnerix_project_line_storage_authority> evnerix_project_line_storage_authority { get; set; }
        /// <summary>
        /// 报表页配置
        /// </summary>
        public DbSet<evnerix_project_dashboard_page> evnerix_project_dashboard_page { get; set; }
        /// <summary>
        /// 报表部件配置
        /// </summary>
        public DbSet<evnerix_project_dashboard_page_patial> evnerix_project_dashboard_page_patial { get; set; }
        /// <summary>
        /// 报表部件条件配置
        /// </summary>
        public DbSet<evnerix_project_dashboard_page_patial_condition> evnerix_project_dashboard_page_patial_condition { get; set; }
        /// <summary>
        /// 物料
        /// </summary>
        public DbSet<evnerix_tr_materials> evnerix_tr_materials { get; set; }
        /// <summary>
        /// 物料类型
        /// </summary>
        public DbSet<evnerix_tr_material_type> evnerix_tr_material_type { get; set; }
        /// <summary>
        /// 物料供应商
        /// </summary>
        public DbSet<EvnerixTrMaterialSupplier> evnerix_tr_material_supplier { get; set; }
        /// <summary>
        /// 往来单位
        /// </summary>
        public DbSet<evnerix_wms_bussinese_contacts> evnerix_wms_bussinese_contacts { get; set; }
        /// <summary>
        /// 库区
        /// </summary>
        public DbSet<evnerix_wms_area> evnerix_wms_area { get; set; }
        /// <summary>
        /// 客户端升级版本
        /// </summary>
        public DbSet<evnerix_client_version> evnerix_client_version { get; set; }
        public DbSet<evnerix_project_dashboard_project_config> evnerix_project_dashboard_project_config { get; set; }
        public DbSet<evnerix_project_monthreport_config> evnerix_project_monthreport_config { get; set; }
        public DbSet<evnerix_project_monthreport_sendrecord> evnerix_project_monthreport_sendrecord { get; set; }
        //报警邮件
        public DbSet<EvnerixProjectEmailMachine> evnerix_project_email_machine { get; set; }//机台报警
        public DbSet<EvnerixProjectEmailConfig> evnerix_project_email_config { get; set; }//报警邮箱
        public DbSet<evnerix_project_process> evnerix_project_process { get; set; }


        public DbSet<evnerix_project_product_report> evnerix_project_product_report { get; set; }

        //智能看板
        public DbSet<evnerix_project_working_group> evnerix_project_working_group { get; set; }
        public DbSet<evnerix_project_working_calendar> evnerix_project_working_calendar { get; set; }
        public DbSet<evnerix_project_working_machine_set> evnerix_project_working_machine_set { get; set; }


        /// <summary>
        /// 机台见拓展
        /// </summary>
        public DbSet<evnerix_project_machine_extend> evnerix_project_machine_extend { get; set; }

        //趋势图
        public DbSet<evnerix_project_machine_node> evnerix_project_machine_node { get; set; }

        /// <summary>
        /// The type carries an _ex suffix that the property drops, so the default table is
        /// evnerix_project_repair rather than the type's name; the same holds for the plan sign,
        /// plan item and spare part sets below.
        /// </summary>
        public DbSet<evnerix_project_repair_ex> evnerix_project_repair { get; set; }
        public DbSet<evnerix_project_plan_sign_ex> evnerix_project_plan_sign { get; set; }
        public DbSet<evnerix_project_machine_documentmanagement> evnerix_project_machine_documentmanagement { get; set; }
        public DbSet<evnerix_project_plan_item_ex> evnerix_project_plan_item { get; set; }
        public DbSet<evnerix_project_sparepart_ex> evnerix_project_sparepart { get; set; }
        public DbSet<evnerix_project_product_structure> evnerix_project_product_structure { get; set; }
        public DbSet<evnerix_dashboard_factory> evnerix_dashboard_factory { get; set; }

        public DbSet<evnerix_project_production_configuration> evnerix_project_production_configuration { get; set; }

        public DbSet<evnerix_project_bussinese_user> evnerix_project_bussinese_user { get; set; }
        /// <summary>
        /// 月报标签配置
        /// </summary>
        public DbSet<evnerix_project_monthreport_config_template> evnerix_project_monthreport_config_template { get; set; }
        public DbSet<evnerix_project_dashboard_machine_group> evnerix_project_dashboard_machine_group { get; set; }
        public DbSet<evnerix_project_machine_documenttype> evnerix_project_machine_documenttype { get; set; }
        public DbSet<evnerix_project_working_cost> evnerix_project_working_cost { get; set; }
        /// <summary>
        /// As with the _ex sets, the Ex suffix is only on the type; the property name sets the
        /// default table for this and the plan record set.
        /// </summary>
        public DbSet<evnerix_project_sparepart_recordEx> evnerix_project_sparepart_record { get; set; }

        public DbSet<evnerix_project_plan_recordEx> evnerix_project_plan_record { get; set; }
        public DbSet<evnerix_project_workinggroup_calendar> evnerix_project_workinggroup_calendar { get; set; }

        /// <summary>
        /// Another set whose type name is PascalCase while the property keeps the lower-case,
        /// table-style name.
        /// </summary>
        public DbSet<EvnerixTrProductStructure> evnerix_tr_product_structure { get; set; }

        public DbSet<evnerix_project_sync_config> evnerix_project_sync_config { get; set; }
        
        public DbSet<evnerix_project_rest_type> evnerix_project_rest_type { get; set; }


        /// <summary>
        /// Unlike its neighbours, this property is named after its type in plural form, so by
        /// convention its default table name is FsFileinfoEntities.
        /// </summary>
        public DbSet<FsFileinfoEntity> FsFileinfoEntities { get; set; }
        public DbSet<evnerix_project_config_frequency> evnerix_project_config_frequency { get; set; }


        public DbSet<evnerix_project_working_relation_user> evnerix_project_working_relation_user { get; set; }
        public DbSet<evnerix_project_working_relation_machine> evnerix_project_working_relation_machine { get; set; }
    }
}
