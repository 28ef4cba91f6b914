    /*
     * Holds one tool configuration row: tool number, code and category as text, plus the creator
     * and a DateTime creation time.
     */
    using System;
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    public class ProjectToollifeToolConfigReportEntity : ImportBase
    {
       
        /// <summary>
        /// Code binds to the tool number header and ToolNumber to the code header.
        /// </summary>
        [ExcelColumn("刀具号")]
        public string Code { get; set; }

        [ExcelColumn("编码")]
        public string ToolNumber { get; set; }

        [ExcelColumn("类型")]
        public string Category { get; set; }

        [ExcelColumn("创建人")]
        public string Creator { get; set; }

        [ExcelColumn("创建时间")]
        public DateTime CreateTime { get; set; }
    }
    }
