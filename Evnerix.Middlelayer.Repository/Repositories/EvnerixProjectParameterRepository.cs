using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    class EvnerixProjectParameterRepository : ApiConfigRepositoryBase<Entities.evnerix_project_parameter>, IEvnerixProjectParameterRepository
    {
        private readonly ApiConfigDbContext _context;
        public EvnerixProjectParameterRepository(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }

        /// <summary>
        /// 添加项目参数
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="module">模块</param>
        /// <param name="type">参数类型 1文本 2下拉 3 日期</param>
        /// <param name="unit">单位</param>
        /// <param name="category">分类</param>
        /// <param name="code">编号</param>
        /// <param name="selectValue">当类型为下拉时的选项</param>
        /// <param name="projectId">项目id</param>
        /// <param name="description">描述</param>
        public bool AddParameter(string name, string module, string type, string unit, string category, string code, IEnumerable<Request.RequestKeyValue> selectValue, int projectId, string description)
        {
            // Null or whitespace code is stored as an empty string and null description as empty,
            // so neither column receives null.
            var parameter = new evnerix_project_parameter
            {
                project_id = projectId,
                category = category,
                code = string.IsNullOrWhiteSpace(code) ? "" : code,
                module = module,
                name = name,
                unit = unit,
                type = type.ToInt(),
                description = description ?? ""
            };

            using var transaction = _context.Database.BeginTransaction();

            _context.evnerix_project_parameter.Add(parameter);

            // The parameter must be saved first so the database assigns parameter.id, which each
            // option row needs as parameter_id.
            if (_context.SaveChanges() > 0)
            {
                // Only type 2 (dropdown) writes options; for other types selectValue is never read
                // and may be null.
                if (parameter.type == 2)
                {
                    var extendList = new List<evnerix_project_parameter_extend>();

                    // A null selectValue throws here for a dropdown, and the uncommitted parameter
                    // row is rolled back.
                    foreach (var item in selectValue)
                    {
                        var extend = new evnerix_project_parameter_extend
                        {
                            project_id = projectId,
                            parameter_id = parameter.id,
                            key = item.key,
                            value = item.value
                        };

                        extendList.Add(extend);
                    }

                    _context.evnerix_project_parameter_extend.AddRange(extendList);

                    // An empty option list saves nothing, so this returns false and the parameter
                    // is rolled back; the two saves are one transaction.
                    if (!(_context.SaveChanges() > 0))
                    {
                        return false;
                    }
                }
                transaction.Commit();
                return true;
            }

            return false;
        }
    }
}
