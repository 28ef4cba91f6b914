/*
 * Reads and writes project product reports, and looks up product routes, through the one
 * ApiConfigDbContext that is also handed to the base repository. The route lookups join route rows
 * to products by drawing code and keep only status 1 rows for the given project and level. The
 * report listing joins reports to their process and loads the project's rows. It then turns the
 * Unix time fields into DateTime values and applies optional time and code filters before paging.
 * Insert and update save at once and return the SaveChanges count.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using Evnerix.Middlelayer.Repository.Response;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.Common.Helpers;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class EvnerixProjectProductReport : ApiConfigRepositoryBase<evnerix_project_product_report>, IEvnerixProjectProductReport
    {
        private readonly ApiConfigDbContext _context;
        public EvnerixProjectProductReport(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }

        /// <summary>
        /// Returns the sectionId of the matching route row with the highest serialNumber, or 0 when
        /// no row matches; e.g. serial numbers 1, 2, 3 with sections 10, 20, 30 give 30.
        /// </summary>
        public int GetLastSectionRoute(string productDrawCode, int levelId, int projectId)
        {
            var query = this._context.evnerix_project_product_route.Join(_context.evnerix_project_product, d => d.productId, p => p.id, (d, p) => new { d, p })
                .Where(h => h.d.projectId == projectId && h.p.drawingcode == productDrawCode && h.d.levelId == levelId && h.d.status == 1)
                .Select(h => h.d);

            // Any() runs its own query first, so First() below is only reached when a row exists
            // and cannot throw on an empty result.
            if (query.Any())
            {
                var max = query.OrderByDescending(q => q.serialNumber).First();
                return max.sectionId;
            }
            else
                return 0;
        }

        public IEnumerable<int> GetSectionIdsInRoute(string productDrawCode, int levelId, int projectId)
        {
            var query = this._context.evnerix_project_product_route.Join(_context.evnerix_project_product, d => d.productId, p => p.id, (d, p) => new { d, p })
                .Where(h => h.d.projectId == projectId && h.p.drawingcode == productDrawCode && h.d.levelId == levelId && h.d.status == 1)
                .Select(h => h.d);

            if (query.Any())
            {
                // No ordering is applied, so the ids come back in whatever order the database
                // returns them; a miss yields an empty list, never null.
                return query.Select(m => m.sectionId).ToList();
            }
            else
                return new List<int>();
        }


        public IPagedCollectionResult<ResponseProductReport> ProductReportDataByCode(int pid, string code, string starttime, string endtime, int page, int pagesize)
        {
            var query = this._context.evnerix_project_product_report
                         .Join(this._context.evnerix_project_process,
                         sppr => sppr.processid,
                         pro => pro.id,
                         (sppr, pro) => new { sppr, pro })
                         .Where(x => x.sppr.projectid.Equals(pid) && x.sppr.status != 0)
                         .OrderBy(h => h.sppr.id)
                         // The times are converted in memory, so the project's reports are loaded here
                         // and the filters below run in memory too.
                         .ToList().AsQueryable()
                         .Select(h => new ResponseProductReport()
                         {
                             id = h.sppr.id,
                             draw_number = h.sppr.draw_number,
                             end_time = DateTime.Parse(UnixTimeHelper.ConvertIntDateTime(h.sppr.end_time)),
                             time = DateTime.Parse(UnixTimeHelper.ConvertIntDateTime(h.sppr.time)),
                             start_time = DateTime.Parse(UnixTimeHelper.ConvertIntDateTime(h.sppr.start_time)),
                             industrial_waste = h.sppr.industrial_waste,
                             material_waste = h.sppr.material_waste,
                             okcount = h.sppr.actual_output,
                             worker_name = h.sppr.worker_name,
                             worker_code = h.sppr.worker_code,
                             uid = h.sppr.uid,
                             process = h.pro.Process_name,
                             station = h.sppr.station,
                             product_name = h.sppr.product_name,
                             status = h.sppr.status,
                             output = h.sppr.output,
                             code = h.sppr.code,
                             processId = h.sppr.processid,
                             product_code = h.sppr.product_code,
                             processType = h.pro.Process_Type
                         });
            // Both filters start as accept-all, so leaving out the times or the code means no
            // filtering on that field.
            Expression<Func<ResponseProductReport, bool>> timefilter = f => true;
            // The time filter is applied only when both strings parse; if either fails, the range
            // is ignored entirely, and both bounds are inclusive on start_time.
            if (DateTime.TryParse(starttime, out var start) && DateTime.TryParse(endtime, out var end))
            {
                timefilter = f => f.start_time >= start && f.start_time <= end;
            }
            Expression<Func<ResponseProductReport, bool>> codefilter = f => true;
            if (!string.IsNullOrEmpty(code))
            {
                codefilter = f => f.code.Equals(code);
            }
            var where = timefilter.And(codefilter);

            // The total counts every filtered row before paging, so callers get the full result
            // size alongside one page.
            var total = query.Count(where);
            // page is 1-based: page 2 with pagesize 20 skips 20 rows and takes the next 20.
            var items = query.Where(where).Skip((page - 1) * pagesize).Take(pagesize);
            return new PagedCollectionResult<ResponseProductReport>(items, total);
        }

        public int InsertProductReportData(evnerix_project_product_report model)
        {
            this._context.evnerix_project_product_report.Add(model);
            // Saves right away, so each call is its own write, and returns the number of entries
            // SaveChanges wrote.
            return _context.SaveChanges();
        }

        public int UpdateProductReportData(evnerix_project_product_report model)
        {
            // Update marks the whole entity as modified, so every column of the model is written,
            // not just changed ones.
            _context.evnerix_project_product_report.Update(model);
            return _context.SaveChanges();
        }

        /// <summary>
        /// 获取产品工作时长【最后一个产品路线数据的工作时长】
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="productCode"></param>
        /// <returns></returns>
        public double ProductWorkingHours(int projectId, string productCode)
        {
            // The product is matched by its code rather than by drawing code as in the route
            // methods, and the first match is taken if several share it.
            var product = _context.evnerix_project_product.FirstOrDefault(f => f.projectid == projectId && f.code == productCode);
            if (product == null) return 0;
            // Uses the same active-route rule as GetLastSectionRoute: status 1 rows, highest
            // serialNumber first.
            var routeQuery = _context.evnerix_project_product_route.Where(f => f.projectId == projectId && f.productId == product.id && f.status == 1).OrderByDescending(d => d.serialNumber);
            if (!routeQuery.Any()) return 0;
            var lastRoute = routeQuery.FirstOrDefault();

            // Yields 0 when the product or any active route is missing, otherwise the last route's
            // working hours.
            return lastRoute?.working_hours ?? 0;
        }
    }
}
