/*
 * Reads and imports business contacts of a given supply type within one project. Listing and
 * export build a filtered query through the base class GetList and narrow it by area subtree, name
 * and, for listing, material link. Each contact is then joined to its area row in memory to fill a
 * response that carries the area name. Area subtrees come from an area repository built on the
 * same context held in dbContext. Import checks every row against stored contacts and leaf areas,
 * stops at the first row with errors, and writes all new contacts in one SaveChanges only after
 * every row has passed.
 */
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.BaseClass;
using Evnerix.Middlelayer.Common.ModuleEnum;
using Evnerix.Middlelayer.Dapper;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Request;
using Evnerix.Middlelayer.Repository.Response;
using Evnerix.Middlelayer.Utility;
using Evnerix.Middlelayer.Utility.ExcelImporter;
using Evnerix.Middlelayer.Utility.ImportEntities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    class evnerix_wms_bussinese_contactsRepository : ApiConfigRepositoryBase<evnerix_wms_bussinese_contacts>, Isiger_wms_bussinese_contactsRepository
    {
        /// <summary>
        /// Held alongside the base class so methods can query other sets directly and hand the same
        /// context to the area repository.
        /// </summary>
        private readonly ApiConfigDbContext dbContext;
        public evnerix_wms_bussinese_contactsRepository(ApiConfigDbContext context) : base(context)
        {
            dbContext = context;
        }
        /// <summary>
        /// 递归获取分类ids 
        /// </summary>
        /// <param name="pid">父级id</param>
        /// <returns>返回区域id数组</returns>
        List<int> GetAreaIDs(int pid = 0)
        {
            // The area repository walks the tree and returns pid and the ids of every level below it.
            return new Evnerix_wms_areaRepository(dbContext).GetAreaIDs(pid);
        }
        /// <summary>
        /// Filters, counts, then pages. count is the number of matching rows before paging, and
        /// contacts with status 0 are excluded.
        /// </summary>
        public IEnumerable<ResponseGetBusinessList> GetBusinessList(int materialID,int projectid, string name, ModuleEnum.WMSEnum type, int typenameid, out int count, int page = 1, int pageSize = 10)
        {
            count = 0;
            var list = GetList(f=>f.supply_type==(int)type && f.projectid==projectid && f.status!=0);
            //类型筛选
            if (typenameid != 0)
            {
                // typenameid is an area id, and only contacts whose cityid is it or one of its
                // descendants are kept.
                List<int> ids = GetAreaIDs(typenameid);
                list = list.Where(f => ids.Contains(f.cityid));
            }
            //公司名筛选
            if (!string.IsNullOrEmpty(name))
            {
                list = list.Where(f => f.name.Contains(name));
            }
            //根据物料ID查询供应商
            if (materialID != 0)
            {
                // Only active links (status 1) for this material in this project are used. If
                // there are none, the supplier list is empty and so is the result.
                List<int> supplierIDs = dbContext.evnerix_tr_material_supplier.Where(f => f.status == 1 && f.projectId == projectid && f.material_id == materialID).Select(f=>f.supplier_id).ToList();
                list = list.Where(f => supplierIDs.Contains(f.id));
            }
            // Counted before Skip/Take, so count is the total across all pages, not the size of
            // this page.
            count = list.Count();
            // Example: page 3 with pageSize 10 skips 20 rows and takes the next 10.
            list = list.Skip((page - 1) * pageSize).Take(pageSize);
            // ToList fetches the page now, but the in-memory join with the area set is deferred
            // until the caller enumerates the result. The join is inner, so a contact whose cityid
            // has no area row does not appear in the page.
            var resList = (from info in list.ToList()
                    join area in dbContext.evnerix_wms_area on info.cityid equals area.id
                    select new ResponseGetBusinessList()
                    {
                        // typeName falls back to an empty string when the area name is null, and
                        // typeID carries the contact's cityid.
                        id = info.id,
                        typeName = area.name == null ? "" : area.name,
                        name = info.name,
                        serial_number = info.serial_number,
                        enterprise_name = info.enterprise_name,
                        address = info.address,
                        linkman = info.linkman,
                        phone = info.phone,
                        mobile = info.mobile,
                        fax = info.fax,
                        email = info.email,
                        homepage = info.homepage,
                        state = info.status,
                        description = info.description,
                        typeID = info.cityid,
                        duns = info.duns
                    });               
            return resList;
        }

        /// <summary>
        /// Uses the same type, project, area and name filters as GetBusinessList, but it has no
        /// material or status filter and no paging. typeID is left unset in the responses.
        /// </summary>
        public IEnumerable<ResponseGetBusinessList> GetExportData(int pid, string name, ModuleEnum.WMSEnum type, int typenameid)
        {
            IEnumerable<evnerix_wms_bussinese_contacts> infoList;
            //类型筛选
            if (typenameid != 0)
            {
                List<int> ids = GetAreaIDs(typenameid);
                // With an area filter, the name test is folded into one predicate, and an empty
                // name makes that clause true.
                infoList = GetList(f => f.supply_type == (int)type && ids.Contains(f.cityid)&&f.projectid==pid && (string.IsNullOrEmpty(name) || f.name.Contains(name)));
            }
            else
            {
                //公司名筛选
                if (string.IsNullOrEmpty(name))
                {
                    // With neither area nor name given, every contact of this type in the project
                    // is exported.
                    infoList = GetList(f => f.supply_type == (int)type && f.projectid == pid );
                }
                else
                {
                    infoList = GetList(f => f.supply_type == (int)type && f.name.Contains(name) && f.projectid == pid);
                }
            }
            // As in listing, rows are materialised and then joined in memory to areas, so contacts
            // without a matching area are left out.
            var resList = (from info in infoList.ToList()
                           join area in dbContext.evnerix_wms_area on info.cityid equals area.id
                           select new ResponseGetBusinessList()
                           {
                               id = info.id,
                               typeName = area.name == null ? "" : area.name,
                               name = info.name,
                               serial_number = info.serial_number,
                               enterprise_name = info.enterprise_name,
                               address = info.address,
                               linkman = info.linkman,
                               phone = info.phone,
                               mobile = info.mobile,
                               fax = info.fax,
                               email = info.email,
                               homepage = info.homepage,
                               state = info.status,
                               description = info.description,
                               duns = info.duns
                           });
            return resList;
        }

        /// <summary>
        /// Returns the contacts linked to a material through active (status 1) link rows in the
        /// project. Each entry pairs the link's supplier id with the contact's name, and the join
        /// runs in the query before ToList materialises it.
        /// </summary>
        public IEnumerable<IdTitle> GetPnSupplierIds(int projectId, int materialId)
        {
            var dictList = from material in dbContext.evnerix_tr_material_supplier
                           join supplier in dbContext.evnerix_wms_bussinese_contacts on material.supplier_id equals supplier.id
                           where material.status == 1
                           && material.projectId == projectId
                           && material.material_id == materialId
                           select new IdTitle { id = material.supplier_id, title = supplier.name };
            return dictList.ToList();
        }

        /// <summary>
        /// Lists normal-status contacts with supply type 1 in the project as id/text pairs, with
        /// the numeric id turned into a string.
        /// </summary>
        public IEnumerable<ResponseIdText> GetSupplierList(int projectId)
        {
            var list = dbContext.evnerix_wms_bussinese_contacts.Where(q => q.status == (int)StatusEnum.Normal && q.projectid == projectId && q.supply_type==1).Select(q => new ResponseIdText() { id = q.id.ToString(), Text = q.name });
            return list.ToList();
        }
        /// <summary>
        /// Uses the same filter as GetSupplierList, but the id field holds serial_number instead of
        /// the numeric key.
        /// </summary>
        public IEnumerable<ResponseIdText> GetSupplierData(int projectId)
        {
            var list = dbContext.evnerix_wms_bussinese_contacts.Where(q => q.status == (int)StatusEnum.Normal && q.projectid == projectId && q.supply_type == 1).Select(q => new ResponseIdText() { id = q.serial_number, Text = q.name });
            return list.ToList();
        }

        /// <summary>
        /// Rows are built first and written only at the end, so a failing row leaves nothing saved
        /// by this call. Errors are collected as "row,code" entries joined by semicolons.
        /// </summary>
        public CommonImportResult ImportBusiness(IEnumerable<wmsbusinessinfo> data, ModuleEnum.WMSEnum type, int projectid, int userId)
        {
            List<string> errorDataUniqueIdx = new List<string>();
            List<evnerix_wms_bussinese_contacts> businesses = new List<evnerix_wms_bussinese_contacts>();
            // rowNumber is incremented before use, so the first data row is reported as 2.
            int rowNumber = 1;
            foreach (wmsbusinessinfo business in data)
            {
                rowNumber += 1;
                // The duplicate test compares only against stored normal-status contacts with the
                // same name, type and project, not against earlier rows of this same import.
                var supplier = dbContext.evnerix_wms_bussinese_contacts.FirstOrDefault(f => f.name == business.name && f.supply_type == (int)type && f.status == (int)StatusEnum.Normal && f.projectid==projectid);
                if(supplier!=null)
                    errorDataUniqueIdx.Add($"{rowNumber},{Convert.ToString((int)ExceptionEnum.DataDuplicateIsLmportted)}");

                //获取区域id
                evnerix_wms_area cityEntity = new evnerix_wms_area();
                cityEntity = null;
                // Several areas can share a name, and the first one that has no child area, a
                // leaf, is used.
                List<evnerix_wms_area> cityEntityList = dbContext.evnerix_wms_area.Where(f => f.name == business.city).ToList();
                if (cityEntityList.Any())
                {
                    foreach (evnerix_wms_area city in cityEntityList)
                    {
                        // One child lookup per candidate decides whether that area is a leaf.
                        var childArea = dbContext.evnerix_wms_area.FirstOrDefault(f => f.pid == city.id);
                        if (childArea == null)
                        {
                            cityEntity = city;
                            break;
                        }
                    }
                    // The name exists, but every area with that name has children, so none can be
                    // used.
                    if (cityEntity == null)
                    {
                        errorDataUniqueIdx.Add($"{rowNumber},{Convert.ToString((int)ExceptionEnum.AreaNotExist)}");
                    }
                }
                else
                {
                    errorDataUniqueIdx.Add($"{rowNumber},{Convert.ToString((int)ExceptionEnum.AreaNotExist)}");
                }
                // Checked after each row, so the import stops at the first row with any error. Its
                // message lists only that row's codes, which can include both duplicate and
                // missing area.
                if (errorDataUniqueIdx.Any())
                {
                    return new CommonImportResult(result: (int)CommonImportResultEnum.Failure, message: string.Join(";", errorDataUniqueIdx));
                }

                // cityEntity is non-null here, because both area failures return before this
                // point.
                supplier = new evnerix_wms_bussinese_contacts()
                {
                    serial_number = business.serial_number,
                    cityid = cityEntity.id,
                    name = business.name,
                    enterprise_name = business.enterprise_name,
                    address = business.address,
                    linkman = business.linkman,
                    phone = business.phone,
                    mobile = business.mobile,
                    fax = business.fax,
                    email = business.email,
                    homepage = business.homepage,
                    description = business.description,
                    supply_type = (int)type,
                    projectid = projectid,
                    create_time = DateTime.Now,
                    creator = userId,
                    update_time = DateTime.Now,
                    updator = userId,
                    status = (int)StatusEnum.Normal,
                    duns = business.duns

                };
                businesses.Add(supplier);
            }
            try
            {
                // All new contacts are saved together. With empty input nothing is added, and
                // success is still returned with message "1".
                dbContext.evnerix_wms_bussinese_contacts.AddRange(businesses);
                dbContext.SaveChanges();
                return new CommonImportResult(result: (int)CommonImportResultEnum.Success, message: "1");
            }
            catch
            {
                // Exceptions from saving reach the caller unchanged, with their original stack
                // trace.
                throw;
            }
           
        }
    }
}
