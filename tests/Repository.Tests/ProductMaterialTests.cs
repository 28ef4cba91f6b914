/*
 * Walks a new project through dictionary, material type, material, product, route and
 * bill-of-materials imports, and then the product report, in one DI scope against the shared
 * database. Later steps look up earlier rows by name, code or part number: material types by
 * parent name, BOM rows by product code or part number, and report rows through their process. The
 * steps must therefore run in this order. Duplicate imports are checked by their exact result
 * messages. The report check relies on Unix producing a time that reads back as the same local
 * date and hour.
 */
using System;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Common.ModuleEnum;
using Evnerix.Middlelayer.Repository;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Utility.ImportEntities;
using Xunit;
using static Repository.Tests.OrganisationTreeTests;

namespace Repository.Tests
{
    [Collection("cfgdb")]
    public class ProductMaterialTests
    {
        private readonly DbFixture _fx;
        public ProductMaterialTests(DbFixture fx) { _fx = fx; }

        /// <summary>
        /// Every material shares the spec, type "Steel", unit "pcs" and stock limits; only the part
        /// number, the name and the shelf-life string exp differ.
        /// </summary>
        private static MaterialTemplate Material(string pn, string name, string exp) =>
            new MaterialTemplate { pn = pn, name = name, spec = "M8", typename = "Steel", unit = "pcs", manage_mode = "batch", min_stock = "1", max_stock = "5", exp = exp };

        /// <summary>
        /// Gives the Unix seconds of 10:00 on a day in 2026, cast to int for the report time
        /// columns.
        /// </summary>
        private static int Unix(int month, int day) => (int)UnixTimeHelper.ConvertDataTimeLong(new DateTime(2026, month, day, 10, 0, 0));

        [Fact]
        public void Dictionary_materials_products_routes_bom_and_report()
        {
            using var scope = _fx.Scope();
            var sp = scope.ServiceProvider;
            var uow = sp.GetRequiredService<IUnitOfWork>();
            var pid = NewProject(sp, "Products");
            // The admin user is committed first so its id can be passed to the later imports.
            var admin = new evnerix_user { nickname = "admin", type = 0 };
            sp.GetRequiredService<IEvnerixUserRepository>().Insert(admin);
            uow.Commit();

            var dict = sp.GetRequiredService<IEvnerixDict>();
            Assert.Equal(1, dict.ImportDict(new[] { new DictTemplate { cat = "meterunits", dkey = "1", dval = "pcs" }, new DictTemplate { cat = "managemodel", dkey = "2", dval = "batch" } }, pid, admin.id).ret);
            // Key "1" of category meterunits already holds "pcs", so importing it again with
            // another value is refused with the message compared here.
            Assert.Equal("2,9000119", dict.ImportDict(new[] { new DictTemplate { cat = "meterunits", dkey = "1", dval = "box" } }, pid, admin.id).msg);
            Assert.Equal("pcs", dict.GetDictValue(pid, "meterunits", "1"));

            var types = sp.GetRequiredService<IEvnerixTrMaterialTypeRepository>();
            // The root type is inserted directly so the import below can resolve ParentType "Raw"
            // by name.
            types.InsertMaterialType(new evnerix_tr_material_type { name = "Raw", tcode = "R", projectId = pid, transdatetime = DateTime.Now });
            Assert.Equal(1, types.ImportMaterialTypes(new[] { new MaterialTypeList { Name = "Steel", ParentType = "Raw", Tcode = "S" } }, pid).ret);
            Assert.Equal("Raw", types.ExportMaterialTypes(0, pid).Single(t => t.name == "Steel").pname);
            var raw = types.Get(t => t.name == "Raw" && t.projectId == pid);
            // Paging under Raw's id returns Raw itself first, followed by its child Steel.
            Assert.Equal(new[] { "Raw", "Steel" }, types.GetPagedList(raw.id, pid, 1, 10).Data.Select(t => t.name));
            Assert.Equal(3, types.GetPagedList(0, pid, 1, 10).Total);
            // The tree gives Steel the id of Raw as its parent.
            Assert.Equal(raw.id, types.GetMaterialTypeTree(pid).Single(t => t.name == "Steel").pid);

            // Materials: imported rows, then the shelf-life filters of both paged lists.
            var materials = sp.GetRequiredService<IEvnerixTrMaterialsRepository>();
            // Shelf lives are empty for P-3, 30 for P-1 and 10 for P-2; the filters below are
            // chosen around these values.
            Assert.Equal(1, materials.ImportMaterials(new[] { Material("P-3", "Washer", ""), Material("P-1", "Bolt", "30"), Material("P-2", "Nut", "10") }, pid).ret);
            // P-1 already exists, so the row is refused with the same message as the duplicate
            // dictionary key.
            Assert.Equal("2,9000119", materials.ImportMaterials(new[] { Material("P-1", "Bolt2", "1") }, pid).msg);
            // With a value of 20, only P-1 comes back: P-2's 10 and P-3's empty value do not pass.
            var longLived = materials.GetPagedListEx("", 20, "", 0, pid, 1, 10);
            Assert.Equal("P-1", Assert.Single(longLived.Data).pn);
            Assert.Equal("pcs", longLived.Data.Single().unit_value);
            // The other list, given 10, returns only P-2, so it does not keep P-1's 30. Given 0 in
            // the next call, it applies no shelf-life filter and all three rows count.
            Assert.Equal("P-2", Assert.Single(materials.GetMaterialsData("", 10, "", 0, 0, pid, 1, 10).Data).pn);
            Assert.Equal(3, materials.GetMaterialsData("", 0, "", 0, 0, pid, 1, 10).Total);
            // The suppliers are set on the fetched entities and saved by the commit below.
            materials.Get(m => m.pn == "P-1" && m.projectId == pid).supplier = "12";
            materials.Get(m => m.pn == "P-2" && m.projectId == pid).supplier = "1,21";
            uow.Commit();
            // Filtering by supplier 1 matches "1,21" but not "12", so matching is by whole
            // comma-separated items, not by substring.
            Assert.Equal("P-2", Assert.Single(materials.GetMaterialsData("", 0, "", 0, 1, pid, 1, 10).Data).pn);

            // Products and routes.
            var products = sp.GetRequiredService<IEvnerixProjectProductRepository>();
            Assert.Equal(1, products.ImportProducts(new[] { new ProductList { Name = "Pump", Code = "PU-1", DrawingCode = "D-1" } }, pid, admin.id).ret);
            // GetData finds the product from the partial code "PU".
            var pump = Assert.Single(products.GetData(pid, "PU", 10));
            var routes = sp.GetRequiredService<IProductRouteRepository>();
            var route = new RouteList { ProductCode = "PU-1", ProductDrawCode = "D-1", RouteNumber = "1", RouteName = "R1", Hours = 2.5, Prepare = "0.5" };
            Assert.Equal(1, routes.ImportRoutes(new[] { route }, pid, admin.id).ret);
            // Importing the same route a second time is refused, and again the exact message is
            // checked.
            Assert.Equal("2,1000018", routes.ImportRoutes(new[] { route }, pid, admin.id).msg);
            Assert.Equal(route.RouteName, routes.Get(r => r.productId == pump.id).name);

            // BOM: materials under the product, then a material under a material.
            var bom = sp.GetRequiredService<IEvnerixProjectProductStructure>();
            // ParentType 1 places each material directly under the product whose code is given in
            // ProductName.
            Assert.Equal(1, bom.ImportData(new[] { new ProductStructureBom { ProductName = "PU-1", ParentType = 1, MaterialPn = "P-1", MaterialCount = 2 }, new ProductStructureBom { ProductName = "PU-1", ParentType = 1, MaterialPn = "P-2", MaterialCount = 1 } }, pid, admin.id).ret);
            // A row whose material or parent material is unknown is refused, not dropped.
            Assert.Equal("2,1000000", bom.ImportData(new[] { new ProductStructureBom { ProductName = "PU-1", ParentType = 1, MaterialPn = "P-9", MaterialCount = 1 } }, pid, admin.id).msg);
            Assert.Equal("2,1000000", bom.ImportData(new[] { new ProductStructureBom { ProductName = "P-9", ParentType = 2, MaterialPn = "P-2", MaterialCount = 1 } }, pid, admin.id).msg);
            // The product's root node has parent_id 0 and item type Product; its children are read
            // through GetSon.
            var root = bom.Get(s => s.projectid == pid && s.parent_id == 0 && s.itemid == pump.id && s.itemtype == ComboxItem.Product);
            var p1 = materials.Get(m => m.pn == "P-1" && m.projectId == pid);
            var p2 = materials.Get(m => m.pn == "P-2" && m.projectId == pid);
            // Sorting by id makes the comparison independent of the order in which GetSon returns
            // rows.
            Assert.Equal(new[] { p1.id, p2.id }, bom.GetSon(root.id, pid).Select(s => s.itemid).OrderBy(i => i));
            // The sub-assembly's part goes under P-1's material node, not a product node sharing its id.
            bom.Insert(new evnerix_project_product_structure { projectid = pid, itemid = p1.id, itemtype = ComboxItem.Product, datetime = DateTime.Now });
            uow.Commit();
            // ParentType 2 reads ProductName as a material part number, so "P-1" names the
            // material P-1 here.
            Assert.Equal(1, bom.ImportData(new[] { new ProductStructureBom { ProductName = "P-1", ParentType = 2, MaterialPn = "P-2", MaterialCount = 3 } }, pid, admin.id).ret);
            // P-1's material node sits under the product root, and the new child must be found
            // there.
            var p1Node = bom.Get(s => s.projectid == pid && s.parent_id == root.id && s.itemid == p1.id && s.itemtype == ComboxItem.Material);
            var child = Assert.Single(bom.GetSon(p1Node.id, pid));
            // The child is P-2, with the count 3 from the row.
            Assert.Equal((p2.id, 3), (child.itemid, child.itemcount));

            // Product report: the time window reads the converted start time.
            var weld = new evnerix_project_process { Process_name = "Weld", Process_Type = "A", ProjectId = pid, Product_code = "PU-1" };
            // The process supplies the name that the report shows for rows carrying its processid.
            sp.GetRequiredService<IEvnerixProjectProcessRepository>().Insert(weld);
            uow.Commit();
            var reports = sp.GetRequiredService<IEvnerixProjectProductReport>();
            // WO-1 starts on 5 January and WO-2 on 5 February, each lasting one hour, so a January
            // window holds only WO-1.
            reports.InsertProductReportData(new evnerix_project_product_report { projectid = pid, processid = weld.id, code = "WO-1", start_time = Unix(1, 5), end_time = Unix(1, 5) + 3600, actual_output = 8, produced_program_number = "" });
            reports.InsertProductReportData(new evnerix_project_product_report { projectid = pid, processid = weld.id, code = "WO-2", start_time = Unix(2, 5), end_time = Unix(2, 5) + 3600, produced_program_number = "" });
            var january = reports.ProductReportDataByCode(pid, "", "2026-01-01", "2026-01-31", 1, 10);
            Assert.Equal(1, january.Total);
            var row = Assert.Single(january.Data);
            // okcount comes from actual_output, and start_time is the stored Unix value turned
            // back into 10:00 on 5 January.
            Assert.Equal(("WO-1", "Weld", 8, new DateTime(2026, 1, 5, 10, 0, 0)), (row.code, row.process, row.okcount, row.start_time));
            // Null bounds apply no time window, so both rows count.
            Assert.Equal(2, reports.ProductReportDataByCode(pid, "", null, null, 1, 10).Total);
        }
    }
}
