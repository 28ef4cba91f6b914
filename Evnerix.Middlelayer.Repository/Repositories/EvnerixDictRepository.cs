/*
 * Reads, validates and imports category, key and value entries in evnerix_tr_dict. Reflection over
 * the field names of AccDictCost and AccDictCostNoProjectId decides whether a category is kept per
 * project and whether it is reserved for type-0 users. ImportDict checks every row, including
 * through CheckIsUserCanAlterDict, before inserting the whole batch in one SaveChanges.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Response;
using Evnerix.Middlelayer.Utility.ImportEntities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class EvnerixDictRepository : ApiConfigRepositoryBase<EvnerixTrDict>, IEvnerixDict
    {
        private readonly ApiConfigDbContext _context;

        public EvnerixDictRepository(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }
        /// <summary>
        /// 获取值
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="cat"></param>
        /// <param name="dkey"></param>
        /// <returns></returns>
        public string GetDictValue(int projectId, string cat, string dkey)
        {
            AccDictCost ins = new AccDictCost();
            // GetField matches a public field with exactly this name. A match makes the lookup
            // project-scoped; otherwise an active row from any project may be returned. A null cat
            // makes GetField throw.
            FieldInfo field = ins.GetType().GetField(cat);
            var dict = field == null
                ? _context.evnerix_tr_dict.FirstOrDefault(f => f.cat == cat && f.dkey == dkey && f.status == 1)
                : _context.evnerix_tr_dict.FirstOrDefault(f => f.projectId == projectId && f.cat == cat && f.dkey == dkey && f.status == 1);
            // A missing or inactive entry gives an empty string rather than null.
            if (dict == null) return "";
            return dict.dval;
        }
        /// <summary>
        /// 判断用户是否可以
        /// </summary>
        /// <returns></returns>
        public bool CheckIsUserCanAlterDict(string cat, int projectid, int userid)
        {
            AccDictCostNoProjectId ins = new AccDictCostNoProjectId();
            // Missing or inactive users are refused outright, and type-0 users may change any
            // category. Other users are refused only for categories named by a field of
            // AccDictCostNoProjectId.
            FieldInfo field = ins.GetType().GetField(cat);
            var user = _context.evnerix_user.FirstOrDefault(t => t.id == userid && t.status == 1);
            if (user == null)
            {
                return false;
            }
            if (user.type == 0)
            {
                return true;
            }
            if (field != null)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// 导入字典
        /// </summary>
        /// <returns></returns>
        public CommonImportResult ImportDict(IEnumerable<DictTemplate> dicts, int projectid, int userid)
        {
            var dictlist = new List<EvnerixTrDict>();
            var list = dicts.ToList();
            var importErrorList = new List<string>();
            // Row numbers start at 2 because i is incremented before use. Errors read "row,code"
            // and are joined with ';', for example "2,9000119;4,9000230".
            int i = 1;
            foreach (var L in list)
            {
                i++;
                if (CheckIsUserCanAlterDict(L.cat, projectid, userid) == false)
                {
                    importErrorList.Add($"{i},{Convert.ToString(9000230)}");
                }
                // The condition reduces to a key match, so a row fails when any active entry with
                // the same project, category and key exists, whatever its value.
                var dict = _context.evnerix_tr_dict.FirstOrDefault(t => ((t.dval == L.dval && t.dkey == L.dkey) || t.dkey == L.dkey) && t.projectId == projectid && t.status == 1 && t.cat == L.cat);
                if (dict != null)
                {
                    importErrorList.Add($"{i},{Convert.ToString(9000119)}");
                }
                // The batch includes the current row, so a count above 1 means another row shares
                // its category and key, and each of those rows is reported.
                var verify = list.Where(t => ((t.dval == L.dval && t.dkey == L.dkey) || t.dkey == L.dkey) && t.cat == L.cat);
                if (verify.Any() && verify.Count() > 1)
                {
                    importErrorList.Add($"{i},{Convert.ToString(9000119)}");
                }
            }
            // Any error stops the import before anything is added, so the import is all or
            // nothing.
            if (importErrorList.Any())
            {
                return new CommonImportResult(0, string.Join(";", importErrorList));

            }
            foreach (var L in list)
            {
                // Null cells become empty strings, and status is left unset here.
                var r = new EvnerixTrDict
                {
                    cat = L.cat ?? "",
                    dkey = L.dkey ?? "",
                    dval = L.dval ?? "",
                    createtime = UnixTimeHelper.GetNow(),
                    projectId = projectid
                };
                dictlist.Add(r);
            }

            try
            {
                _context.evnerix_tr_dict.AddRange(dictlist);
                _context.SaveChanges();
                return new CommonImportResult(1, "1");
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 获取所有的字典
        /// </summary>
        /// <returns></returns>
        public ResponseBlock GetAllTypes(int projectId)
        {
            // These three lists ignore projectId and status, holding every row of each category
            // ordered by dkey.
            List<EvnerixTrDict> FuncName = _context.evnerix_tr_dict.Where(f => f.cat == ModuleEnum.Dict.FuncName.ToString()).OrderBy(f => f.dkey).ToList();

            List<EvnerixTrDict> FuncType = _context.evnerix_tr_dict.Where(f => f.cat == ModuleEnum.Dict.FuncType.ToString()).OrderBy(f => f.dkey).ToList();

            List<EvnerixTrDict> CombType = _context.evnerix_tr_dict.Where(f => f.cat == ModuleEnum.Dict.CombType.ToString()).OrderBy(f => f.dkey).ToList();


            // Station maps each section id returned by the base class's GetLevelSectionIds to its
            // title.
            var stationId = GetLevelSectionIds(0, projectId);
            var paramList = _context.evnerix_project_level_section.Where(f => stationId.Contains(f.id)).Distinct();
            Dictionary<int, string> dic = new Dictionary<int, string>();
            foreach (var item in paramList)
            {
                dic.Add(item.id, item.title);
            }

            var result = new ResponseBlock
            {
                FuncName = FuncName,
                FuncType = FuncType,
                CombType = CombType,
                Station = dic
            };

            return result;
        }

        public IEnumerable<EvnerixTrDict> GetDataByCat(string cat, int projectId)
        {
            // The query is deferred and runs on this context when enumerated, newest id first, and
            // it leaves out rows with status 0.
            var tables = _context.evnerix_tr_dict
                .Where(f => f.cat == cat && f.projectId == projectId && f.status != 0).OrderByDescending(o => o.id);

            return tables;
        }
    }
}
