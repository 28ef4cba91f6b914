/*
 * Runs one project, made by NewProject, through several repositories: dashboard pages, month
 * report configs and send records, alarm mail machine lists, machine documents, app messages,
 * mutes and config, WMS areas with business contacts, and location and industry reference data.
 * All of them are resolved from one DI scope, and the rows inserted through them are stored when
 * uow.Commit() runs. A generated id is read only after a Commit. The mail check walks sections
 * that ImportSections builds on the project's three levels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Evnerix.Middlelayer.Common.ModuleEnum;
using Evnerix.Middlelayer.Repository;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Utility.ImportEntities;
using Xunit;
using static Repository.Tests.OrganisationTreeTests;

namespace Repository.Tests
{
    /// <summary>
    /// Joins the cfgdb collection, so this class shares the one DbFixture and its database with the
    /// other classes of that collection.
    /// </summary>
    [Collection("cfgdb")]
    public class DashboardAppWmsTests
    {
        private readonly DbFixture _fx;
        public DashboardAppWmsTests(DbFixture fx) { _fx = fx; }

        [Fact]
        public void Dashboards_reports_mail_documents_app_wms_and_reference_data()
        {
            // Each test takes its own scope, so the repositories and unit of work resolved below
            // belong to this test and are disposed with the scope.
            using var scope = _fx.Scope();
            var sp = scope.ServiceProvider;
            var uow = sp.GetRequiredService<IUnitOfWork>();
            var pid = NewProject(sp, "Dashboards");
            var users = sp.GetRequiredService<IEvnerixProjectUserRepository>();
            users.Insert(new[]
            {
                new evnerix_project_user { projectid = pid, mid = 601, name = "Eve", work_email = "eve@x" },
                new evnerix_project_user { projectid = pid, mid = 602, name = "Max", work_email = "max@x" },
            });

            var pages = sp.GetRequiredService<IDashboardPageRepository>();
            // Three live pages share the title prefix dash-job6; the fourth has status 0 and must
            // not be counted.
            for (var i = 0; i < 3; i++)
                pages.Insert(new evnerix_project_dashboard_page { page_title = "dash-job6 " + i, page_code = "C" + i, img_url = "", page_description = "D" + i });
            pages.Insert(new evnerix_project_dashboard_page { page_title = "dash-job6 off", page_code = "", img_url = "", page_description = "off", status = 0 });
            uow.Commit();
            // Page 2 with a page size of 2 over 3 matching pages gives a total of 3, and this
            // second page holds only the third row.
            var dashPage = pages.GetPagedDashPagedCollection("dash-job6", 2, 2);
            Assert.Equal(3, dashPage.Total);
            Assert.Single(dashPage.Data);

            // Month reports: recipients by mid, sent records newest first within the window.
            var config = new evnerix_project_monthreport_config { name = "Monthly", send_time = "08:00", first_date = new DateTime(2026, 1, 1), project_id = pid, create_time = DateTime.Now, user_mids = "601,602,999" };
            var configs = sp.GetRequiredService<IMonthReportConfigRepository>();
            configs.Insert(config);
            uow.Commit();
            // Mid 999 has no project user, so user_info lists only Eve and Max, each as
            // name(work_email), and first_date comes back as yyyy-MM-dd.
            var listed = Assert.Single(configs.GetConfigPagedList(1, 10, pid).Data);
            Assert.Equal(("2026-01-01", "Eve(eve@x),Max(max@x)", 0), (listed.first_date, listed.user_info, listed.setting));
            var records = sp.GetRequiredService<IMonthReportSendRecordRepository>();
            // The sends on 3, 9 and 6 February go in out of order, so the check tests the
            // newest-first sort and not the insert order.
            foreach (var day in new[] { 3, 9, 6 })
                records.Insert(new evnerix_project_monthreport_sendrecord { config_id = config.id, send_time = new DateTime(2026, 2, day, 8, 0, 0), file_path = "r" + day });
            records.Insert(new evnerix_project_monthreport_sendrecord { config_id = config.id, send_time = new DateTime(2026, 2, 4), file_path = "" });
            uow.Commit();
            // The window runs from 4 to 28 February. The 3 February send falls before it, and the
            // 4 February row with an empty file_path is not listed either, which leaves 9 and then
            // 6.
            var sent = records.GetPagedCollectionResult("", "2026-02-04", "2026-02-28", pid, 1, 10);
            Assert.Equal(new[] { "2026-02-09 08:00:00", "2026-02-06 08:00:00" }, sent.Data.Select(r => r.send_time));

            // Alarm mail: machines of a section and its children not chosen yet.
            sp.GetRequiredService<IEvnerixProjectLevelRepository>().ImportSections(new[] { Row("F", "L", "S1"), Row("F", "L", "S2") }, pid);
            var sections = sp.GetRequiredService<IEvnerixProjectLevelSectionRepository>();
            var machines = sp.GetRequiredService<IEvnerixProjectMachineRepository>();
            var attributions = sp.GetRequiredService<IEvnerixProjectMachineAttributionRepository>();
            var made = new List<evnerix_project_machine>();
            foreach (var station in new[] { "S1", "S2" })
            {
                var m = new evnerix_project_machine { title = "Press " + station, code = "P-" + station, projectid = pid, category = 1 };
                machines.Insert(m);
                // Commit first so m.id holds the stored key before the attribution refers to it.
                uow.Commit();
                // Each press is attributed to the section of its own name, so L has one machine
                // under S1 and one under S2.
                attributions.Insert(new evnerix_project_machine_attribution { projectid = pid, machine = m.id, attribution = 1, name = m.title, station = sections.Get(s => s.title == station && s.projectid == pid).id });
                made.Add(m);
            }
            uow.Commit();
            var line = sections.Get(s => s.title == "L" && s.projectid == pid);
            var mail = sp.GetRequiredService<IEvnerixProjectEmailConfig>();
            // Asked under L with P-S1 already chosen, only the press under S2 remains. With
            // nothing chosen, the keyword Lathe matches neither press title, so the list is empty.
            Assert.Equal(new[] { "P-S2" }, mail.GetMachineTitles(pid, new List<int> { made[0].id }, line.id, null).Select(m => m.Code));
            Assert.Empty(mail.GetMachineTitles(pid, new List<int>(), line.id, "Lathe"));

            var documents = sp.GetRequiredService<IMachineDocumentRepository>();
            documents.Insert(new evnerix_project_machine_documentmanagement { title = "Manual", url = "/m.pdf", projectid = pid, machineid = made[0].id, type = 1, create_mid = 601, create_time = 100, remark = "" });
            documents.Insert(new evnerix_project_machine_documentmanagement { title = "Drawing", url = "/d.pdf", projectid = pid, machineid = made[1].id, type = 2, create_mid = 602, create_time = 200, remark = "" });
            uow.Commit();
            // Only the machine filter is set. It picks the Drawing of made[1], whose creator mid
            // 602 resolves to the project user Max.
            var doc = Assert.Single(documents.GetPagedList(new[] { made[1].id }, 0, 0, "", 0, 0, pid, 1, 10).Data);
            Assert.Equal(("Drawing", "Max"), (doc.doc_name, doc.user_name));

            // App: messages, mute and the project's app configuration.
            Assert.Equal(1, sp.GetRequiredService<IEvnerixAppMessageRepository>().InsertMessage(new evnerix_app_project_message { tomid = 601, projectid = pid, title = "Repair", content = "M1", create_time = 1 }));
            Assert.Equal(1, sp.GetRequiredService<IEvnerixAppMuteRepository>().InsertMute(new evnerix_app_mute { mid = 601, projectid = pid, repairid = 5 }));
            var app = sp.GetRequiredService<IAppRepository>();
            // This read comes before the next Commit, so it relies on InsertMute having stored the
            // mute itself; IAppRepository reads the same mute rows.
            Assert.Equal(5, app.Get(m => m.mid == 601 && m.projectid == pid).repairid);
            app.Insert(new evnerix_app_mute { mid = 602, projectid = pid });
            var appConfigs = sp.GetRequiredService<IEvnerixAppProjectConfigRepository>();
            appConfigs.Insert(new evnerix_app_project_config { appkey = "k", appsecret = "s", projectId = pid });
            uow.Commit();
            Assert.True(app.IsExist(m => m.mid == 602 && m.projectid == pid));
            Assert.Equal("k", appConfigs.GetAppProjectConfig(pid).appkey);

            // WMS: area tree (leaves) and contacts filtered by area.
            var areas = sp.GetRequiredService<Isiger_wms_areaRepository>();
            // A root area has pid 0. Each insert is committed before the next so that a child can
            // take its parent's generated id.
            var east = new evnerix_wms_area { name = "East", pid = 0 };
            areas.Insert(east);
            uow.Commit();
            var shanghai = new evnerix_wms_area { name = "Shanghai", pid = east.id };
            areas.Insert(shanghai);
            uow.Commit();
            // GetLastArea returns leaf areas only: Shanghai has no children and is listed, while
            // its parent East is not.
            Assert.Contains(areas.GetLastArea(), a => a.id == shanghai.id);
            Assert.DoesNotContain(areas.GetLastArea(), a => a.id == east.id);
            // The parent chain runs from the root down and ends with the area itself.
            Assert.Equal(new[] { east.id, shanghai.id }, areas.GetParentAreaIds(shanghai.id));
            var jiangsu = new evnerix_wms_area { name = "Jiangsu", pid = east.id };
            areas.Insert(jiangsu);
            uow.Commit();
            var suzhou = new evnerix_wms_area { name = "Suzhou", pid = jiangsu.id };
            areas.Insert(suzhou);
            uow.Commit();
            // GetAreaIDs(east) returns East and its descendants at every depth, including Suzhou
            // two levels down. The ids are sorted before the comparison, and the expected array
            // lists them in insert order.
            Assert.Equal(new[] { east.id, shanghai.id, jiangsu.id, suzhou.id }, areas.GetAreaIDs(east.id).OrderBy(id => id));
            var contacts = sp.GetRequiredService<Isiger_wms_bussinese_contactsRepository>();
            // Parsed contact rows name a leaf area; the same name can't be imported twice.
            Assert.Equal(1, contacts.ImportBusiness(new[] { new wmsbusinessinfo { serial_number = "S-1", name = "Acme", enterprise_name = "Acme Ltd", city = "Shanghai" } }, WMSEnum.Business, pid, 1).ret);
            Assert.NotEqual(1, contacts.ImportBusiness(new[] { new wmsbusinessinfo { name = "Acme", city = "Shanghai" } }, WMSEnum.Business, pid, 1).ret);
            // East has children, so it is not a leaf area and Beta is rejected.
            Assert.NotEqual(1, contacts.ImportBusiness(new[] { new wmsbusinessinfo { name = "Beta", city = "East" } }, WMSEnum.Business, pid, 1).ret);
            // Only Acme was stored; neither rejected row reached the supplier list.
            Assert.Equal(new[] { "Acme" }, contacts.GetSupplierList(pid).Select(s => s.Text));
            // With an empty keyword and area 0, the one stored contact is exported, and its area
            // name is carried in typeName.
            Assert.Equal("Shanghai", Assert.Single(contacts.GetExportData(pid, "", WMSEnum.Business, 0)).typeName);
            // The filter on East finds Acme although Acme's area is Shanghai, so the area filter
            // takes in child areas. The keyword Ac matches Acme, and count reports 1.
            var found = contacts.GetBusinessList(0, pid, "Ac", WMSEnum.Business, east.id, out var count).ToList();
            Assert.Equal((1, "Shanghai"), (count, Assert.Single(found).typeName));
            // The keyword Zeta matches no contact, so nothing is exported, even within East.
            Assert.Empty(contacts.GetExportData(pid, "Zeta", WMSEnum.Business, east.id));

            var provinces = sp.GetRequiredService<IEvnerixLocationProvinceRepository>();
            provinces.Insert(new evnerix_location_province { name = "Zhejiang", code = "33" });
            // The city is linked to its province through province_code 33, not through an id.
            sp.GetRequiredService<IEvnerixLocationCityRepository>().Insert(new evnerix_location_city { name = "Hangzhou", code = "3301", province_code = "33" });
            sp.GetRequiredService<IEvnerixIndustryFirstRepository>().Insert(new evnerix_industry_first { name = "Manufacturing" });
            uow.Commit();
            Assert.Equal("Hangzhou", sp.GetRequiredService<IEvnerixLocationCityRepository>().Get(c => c.province_code == "33").name);
            Assert.True(sp.GetRequiredService<IEvnerixIndustryFirstRepository>().IsExist(i => i.name == "Manufacturing"));
        }
    }
}
