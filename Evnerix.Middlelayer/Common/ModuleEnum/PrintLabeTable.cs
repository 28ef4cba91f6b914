/*
 * Each Description holds a table name rather than a label: SNList is 1 and PackBoxlist is 2.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum PrintLabeTable
    {
        [Description("evnerix_tr_sn_list")]
        SNList=1,

        [Description("evnerix_tr_pack_box_list")]
        PackBoxlist=2,
    }
}
