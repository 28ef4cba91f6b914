/*
 * Entity Framework Core context for the TPM MySQL database. It exposes one DbSet per table and
 * chooses its own connection in OnConfiguring from configuration. The UseOneDb setting picks
 * either the single-database connection string or the cluster one. The MySQL server version is
 * auto-detected once and kept in a static field shared by every instance. OnModelCreating adds
 * nothing, so the model comes from EF conventions and any attributes on the entity types.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Common.Configuration;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.TpmRepository.Entities;

namespace Evnerix.Middlelayer.TpmRepository
{
    public class ApiTpmDbContext : DbContext
    {
        /// <summary>
        /// With no options passed in, the provider comes only from OnConfiguring. If the chosen
        /// connection setting is empty, the context has no database provider and EF Core fails on
        /// first use.
        /// </summary>
        public ApiTpmDbContext() { }

        /// <summary>
        /// Server version detected from the first connection string and reused afterwards.
        /// </summary>
        private static ServerVersion _serverVersion;
        
        /// <summary>
        /// Options given here, for example by dependency injection, are in place before
        /// OnConfiguring runs. OnConfiguring still runs afterwards and calls UseMySql again
        /// whenever a connection string is set.
        /// </summary>
        public ApiTpmDbContext(DbContextOptions<ApiTpmDbContext> options) : base(options)
        {
        }
        /// <summary>
        /// Left empty, so keys, relations and column names come from conventions and entity
        /// attributes alone. An entity with neither a convention key nor [Key] makes model building
        /// fail.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
        }
        

        /// <summary>
        /// Runs for each new context instance, so the settings are looked up every time a context
        /// is configured.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // True reads DbSetting:DbConnection; false reads DbClusterSetting:ClusterConnection.
            bool useOneDb = ConfigManager.GetValue("DbSetting", "UseOneDb", true);
            if (useOneDb)
            {
                var connection = ConfigManager.GetValue("DbSetting", "DbConnection",string.Empty);
                // An empty or missing string skips UseMySql. The context then keeps whatever
                // provider the constructor options set, if any.
                if (!string.IsNullOrEmpty(connection))
                {
                    // Because of ??=, ServerVersion.AutoDetect (which connects to the server to
                    // read its version) runs only while the static field is null. Every later
                    // context reuses that first result. For example, a process whose first context
                    // used DbConnection also gives ClusterConnection the version detected from
                    // DbConnection.
                    optionsBuilder.UseMySql(connection, _serverVersion ??= ServerVersion.AutoDetect(connection));
                }
            }
            else
            {
                var connection = ConfigManager.GetValue("DbClusterSetting", "ClusterConnection", string.Empty);
                if (!string.IsNullOrEmpty(connection))
                {
                    optionsBuilder.UseMySql(connection, _serverVersion ??= ServerVersion.AutoDetect(connection));
                }
            }
        }

        /// <summary>
        /// EF Core assigns these DbSet properties when the context is created, and by convention
        /// each property name is the table name. Types without the Entities. prefix resolve from
        /// whichever imported entity namespace defines them.
        /// </summary>
        public DbSet<evnerix_user> evnerix_user { get; set; }
        public DbSet<evnerix_project_user> evnerix_project_user { get; set; }
        public DbSet<evnerix_project_level_section> evnerix_project_level_section { get; set; }
        public DbSet<evnerix_project_level_section_machine> evnerix_project_level_section_machine { get; set; }
        public DbSet<evnerix_project_usergroup> evnerix_project_usergroup { get; set; }
        /// <summary>
        /// Types are qualified with Entities where the same name also exists in
        /// Evnerix.Middlelayer.Repository.Entities, which is imported too; removing the prefix
        /// makes the reference ambiguous.
        /// </summary>
        public DbSet<Entities.evnerix_project_repair> evnerix_project_repair { get; set; }
        public DbSet<Entities.evnerix_project_repair_report> evnerix_project_repair_report { get; set; }
        public DbSet<Entities.evnerix_project_repair_report_level> evnerix_project_repair_report_level { get; set; }
        public DbSet<evnerix_project_machine> evnerix_project_machine { get; set; }
        public DbSet<evnerix_project_machine_type> evnerix_project_machine_type { get; set; }
        public DbSet<Entities.evnerix_project_machine_fault> evnerix_project_machine_fault { get; set; }
        public DbSet<Entities.evnerix_project_sparepart> evnerix_project_sparepart { get; set; }
        public DbSet<Entities.evnerix_project_sparepart_type> evnerix_project_sparepart_type { get; set; }
        public DbSet<Entities.evnerix_project_sparepart_machine> evnerix_project_sparepart_machine { get; set; }
        /// <summary>
        /// The entity type ends in recordEx but the property does not, so the table is
        /// evnerix_project_sparepart_record. evnerix_project_plan_record and
        /// evnerix_project_plan_sign (type evnerix_project_plan_sign_ex) follow the same pattern.
        /// </summary>
        public DbSet<evnerix_project_sparepart_recordEx> evnerix_project_sparepart_record { get; set; }
        public DbSet<Entities.evnerix_project_plan> evnerix_project_plan { get; set; }
        public DbSet<Entities.evnerix_project_plan_time> evnerix_project_plan_time { get; set; }
        public DbSet<Entities.evnerix_project_plan_item> evnerix_project_plan_item { get; set; }
        public DbSet<Entities.evnerix_project_check> evnerix_project_check { get; set; }
        public DbSet<Entities.evnerix_project_plan_report> evnerix_project_plan_report { get; set; }
        public DbSet<Entities.evnerix_project_plan_report_level> evnerix_project_plan_report_level { get; set; }
        public DbSet<evnerix_project_plan_recordEx> evnerix_project_plan_record { get; set; }
        public DbSet<evnerix_project_station> evnerix_project_station { get; set; }
        public DbSet<evnerix_project_user_group> evnerix_project_user_group { get; set; }
        public DbSet<Entities.evnerix_project_repair_add_user> evnerix_project_repair_add_user { get; set; }
        public DbSet<evnerix_app_mute> evnerix_app_mute { get; set; }
        public DbSet<evnerix_project_section> evnerix_project_section { get; set; }
        public DbSet<Entities.evnerix_project_repair_list> evnerix_project_repair_list { get; set; }
        public DbSet<evnerix_project_shift> evnerix_project_shift { get; set; }
        public DbSet<Entities.evnerix_project_repair_cooperate_reason> evnerix_project_repair_cooperate_reason { get; set; }
        public DbSet<evnerix_system_config> evnerix_system_config { get; set; }
        public DbSet<evnerix_app_project_config> evnerix_app_project_config { get; set; }
        public DbSet<evnerix_app_project_message> evnerix_app_project_message { get; set; }
        public DbSet<evnerix_app_project_user> evnerix_app_project_user { get; set; }
        public DbSet<evnerix_project> evnerix_project { get; set; }
        public DbSet<evnerix_project_plan_sign_ex> evnerix_project_plan_sign { get; set; }
        public DbSet<Entities.evnerix_andon_process> evnerix_andon_process { get; set; }
        public DbSet<Entities.evnerix_andon_expection_type> evnerix_andon_expection_type { get; set; }
        public DbSet<Entities.evnerix_andon_info> evnerix_andon_info { get; set; }
        public DbSet<Entities.evnerix_andon_info_detail> evnerix_andon_info_detail { get; set; }
        public DbSet<evnerix_project_working_group> evnerix_project_working_group { get; set; }
        public DbSet<Entities.evnerix_project_production_time> evnerix_project_production_time { get; set; }
        public DbSet<Entities.evnerix_project_procurement_process> evnerix_project_procurement_process { get; set; }
        public DbSet<Entities.evnerix_project_sparepart_order> evnerix_project_sparepart_order { get; set; }
        public DbSet<Entities.evnerix_project_sparepart_order_detail> evnerix_project_sparepart_order_detail { get; set; }
        public DbSet<evnerix_project_machine_attribution> evnerix_project_machine_attribution { get; set; }
        public DbSet<Entities.evnerix_project_sparepart_audit> evnerix_project_sparepart_audit { get; set; }
        public DbSet<Entities.evnerix_project_sparepart_audit_detail> evnerix_project_sparepart_audit_detail { get; set; }
        public DbSet<Entities.evnerix_andon_station_config> evnerix_andon_station_config { get; set; }
        public DbSet<Entities.evnerix_project_sparepart_code> evnerix_project_sparepart_code { get; set; }
        /// <summary>
        /// A Pascal-case entity type that gets its snake-case table name,
        /// evnerix_project_email_config, from the property.
        /// </summary>
        public DbSet<EvnerixProjectEmailConfig> evnerix_project_email_config { get; set; }
        public DbSet<evnerix_project_product> evnerix_project_product { get; set; }
        public DbSet<Entities.evnerix_project_repair_edit_record> evnerix_project_repair_edit_record { get; set; }
        public DbSet<Entities.evnerix_project_plan_report_tolerance> evnerix_project_plan_report_tolerance { get; set; }
        public DbSet<Entities.evnerix_project_sparepart_order_approval> evnerix_project_sparepart_order_approval { get; set; }
        public DbSet<Entities.evnerix_andon_plan> evnerix_andon_plan { get; set; }
        /// <summary>
        /// The entity type and the property name differ, so the table is
        /// evnerix_project_auto_calculation_data_hour_ttl.
        /// </summary>
        public DbSet<Entities.evnerix_project_auto_calculation_data_ttlEx> evnerix_project_auto_calculation_data_hour_ttl { get; set; }
        public DbSet<evnerix_project_level> evnerix_project_level { get; set; }
        public DbSet<evnerix_project_working_calendar> evnerix_project_working_calendar { get; set; }
        /// <summary>
        /// Unlike the other sets, this property is plural Pascal case. By convention the table is
        /// therefore ProjectOutsourcedMaintenanceEntities, unless the entity type maps its own
        /// table name.
        /// </summary>
        public DbSet<Entities.ProjectOutsourcedMaintenanceEntity> ProjectOutsourcedMaintenanceEntities { get; set; }
        public DbSet<evnerix_project_working_relation_user> evnerix_project_working_relation_user { get; set; }
        public DbSet<evnerix_project_working_relation_machine> evnerix_project_working_relation_machine { get; set; }
    }
}
