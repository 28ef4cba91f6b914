/*
 * Describes one storage-location row: warehouse name, location type, location name and the parent
 * location's name. There is no sequence-number column.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    public  class ImportStorageLocation:ImportBase
    {
        [ExcelColumn("仓库名称")]
        public string StorageName { get; set; }
        [ExcelColumn("储位类别")]
        public string LocationType { get; set; }
        [ExcelColumn("库位名称")]
        public string LocationName { get; set; }
        /// <summary>
        /// The parent is named by text, so the location tree is expressed through names rather than
        /// ids.
        /// </summary>
        [ExcelColumn("上级库位")]
        public string ParentLocation { get; set; }
    }
}
