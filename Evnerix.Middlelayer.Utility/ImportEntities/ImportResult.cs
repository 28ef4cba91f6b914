/*
 * Defines the result objects an import returns. CommonImportResult carries a code and message, and
 * the tool and tool-change results add their parsed row lists to it. ImportResult carries error
 * count, error texts, error file and success count, and its two subclasses fill every field in
 * their constructors for the success and failure cases. All share the abstract ImportResultBase,
 * whose protected constructor lets only subclasses create instances.
 */
using System;
using System.Collections.Generic;
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    public abstract class ImportResultBase
    {
        protected ImportResultBase()
        {
        }
    }

    public class CommonImportResult:ImportResultBase
    {
        public int ret { get; set; }
        public string msg { get; set; }

        /// <summary>
        /// There is no parameterless constructor, so every subclass must pass a result code and
        /// message through base(result, message), as the two tool results do.
        /// </summary>
        public CommonImportResult(int result, string message)
        {
            this.ret = result;
            this.msg = message;
        }
    }

    public class ToolImportResult : CommonImportResult
    {
        /// <summary>
        /// The row sequence is stored as given, and whatever the caller passed, including null, is
        /// kept.
        /// </summary>
        public IEnumerable<ToolImportInfo> ToolImportInfoes { get; set; }

        public ToolImportResult(int result, string message, IEnumerable<ToolImportInfo> toolImportInfoes) : base(result, message)
        {
            this.ToolImportInfoes = toolImportInfoes;
        }
    }

    public class ToolImportInfo
    {
        public int MachineId { get; set; }
        public string ProgramNo { get; set; }
        public int RateLife { get; set; }
        public string ToolLocationName { get; set; }
        public string SpindleNo { get; set; }
        public int type { get; set; }
    }

    public class ToolChangeImportResult : CommonImportResult
    {
        public IEnumerable<ToolChangeImportInfo> ToolChangeImportInfoes { get; set; }

        public ToolChangeImportResult(int result, string message, IEnumerable<ToolChangeImportInfo> toolChangeImportInfoes) : base(result, message)
        {
            this.ToolChangeImportInfoes = toolChangeImportInfoes;
        }
    }

    public class ToolChangeImportInfo
    {
        public int MachineId { get; set; }
        public int ChangeTime { get; set; }
        public int RatedLife { get; set; }
        public string SpindleName { get; set; }
        public string ToolName { get; set; }
        public string ProgramNo { get; set; }
        public string Reason { get; set; }
        public string ToolNo { get; set; }
    }



    /// <summary>
    /// ImportResult has only the implicit constructor, so a plain instance leaves errorStrArr and
    /// file null until set.
    /// </summary>
    public class ImportResult: ImportResultBase
    {
        public int errorExportFileCode { get; set; }
        public int errorNum { get; set; }
        public List<string> errorStrArr { get; set; }
        public string file { get; set; }
        public int successNum { get; set; }
        /// <summary>
        /// msg is typed as System.Enum, so any enum value fits. The subclasses below put ImportEnum
        /// values in it.
        /// </summary>
        public Enum msg { get; set; }
    }


    public class ImportSuccessResult : ImportResult
    {


        /// <summary>
        /// Fills every field for a clean run. For example, new ImportSuccessResult(5) gives
        /// errorExportFileCode 0, errorNum 0, an empty list, an empty file and successNum 5.
        /// </summary>
        public ImportSuccessResult(int successCount)
        {
           this.errorExportFileCode = 0;
            this.errorStrArr = new List<string>();
            this.errorNum = 0;
            this.file = string.Empty;
            this.successNum = successCount;
            this.msg = ImportEnum.Succefull;
        }
    }

    public class ImportFailedResult : ImportResult
    {
        /// <summary>
        /// Stores the caller's list itself and counts it once. For example, errors of two entries
        /// gives errorNum 2, errorExportFileCode 1, successNum 0 and file "" by default. Entries
        /// added to the list afterwards are not reflected in errorNum, and a null list throws at
        /// errors.Count.
        /// </summary>
        public ImportFailedResult(List<string> errors,string filePath="")
        {
            this.errorExportFileCode = 1;
            this.errorStrArr = errors;
            this.errorNum = errors.Count;
            this.file = filePath;
            this.successNum =0;
            this.msg = ImportEnum.ImportFailed;
        }
    }
}
