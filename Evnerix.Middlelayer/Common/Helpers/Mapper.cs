/*
 * Creates a new TD and copies property values into it from a TS object by reflection, matching
 * properties by name. A property is copied only when the source side is readable, the target side
 * is writable, and the types are assignable; all other properties keep TD's defaults.
 */
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.Middlelayer.Common.Helpers
{
    /// <summary>
    /// 按属性名复制同名且类型可赋值的属性
    /// </summary>
    public static class Mapper<TS, TD> where TD : new()
    {
        public static TD Map(TS source)
        {
            if (source == null)
            {
                return default(TD);
            }
            var target = new TD();
            foreach (var dp in typeof(TD).GetProperties().Where(p => p.CanWrite))
            {
                var sp = typeof(TS).GetProperty(dp.Name);
                // Declared types are compared and no conversion is applied, so an int source is
                // not copied into a long target.
                if (sp != null && sp.CanRead && dp.PropertyType.IsAssignableFrom(sp.PropertyType))
                {
                    dp.SetValue(target, sp.GetValue(source));
                }
            }
            return target;
        }

        public static List<TD> MapList(IEnumerable<TS> sources)
        {
            // A null element maps to default(TD) rather than being skipped, and a null sequence
            // throws.
            return sources.Select(Map).ToList();
        }
    }
}
