/*
 * Extends the generic repository for evnerix_tr_material_type with reads that project rows into
 * MaterialType or MaterialTypeTree, a paged list filtered by parent type, and import and export.
 * It also collects ids from one id, and adds insert and update calls that return int results.
 */
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Dapper;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Utility.ImportEntities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixTrMaterialTypeRepository : IApiConfigRepositoryBase<evnerix_tr_material_type>
    {
        /// <summary>
        /// Arguments are the filter, then the project, then page and page size; all four are ints,
        /// so a swapped pair still compiles.
        /// </summary>
        IPagedCollectionResult<MaterialType> GetPagedList(int parentType, int projectid, int page, int pagesize);
        IEnumerable<MaterialType> GetMaterialTypeList(int projectid);
        /// <summary>
        /// Unlike the product and route imports, this one takes no user id, only the project.
        /// </summary>
        CommonImportResult ImportMaterialTypes(IEnumerable<MaterialTypeList> materialTypes, int projectid);
        IEnumerable<MaterialType> ExportMaterialTypes(int parentType,int projectid);
        /// <summary>
        /// Returns an IList of int ids for one id within a project.
        /// </summary>
        IList<int> GetMaterialTypeIds(int id, int projectid);
        IEnumerable<MaterialTypeTree> GetMaterialTypeTree(int projectid);
        int InsertMaterialType(evnerix_tr_material_type materialType);
        int UpdateMaterialType(evnerix_tr_material_type materialType);
        /// <summary>
        /// Updates a whole sequence in one call and returns a single int, while UpdateMaterialType
        /// handles one row.
        /// </summary>
        int UpdateMaterialTypeRange(IEnumerable<evnerix_tr_material_type>materialTypes);
    }
}
