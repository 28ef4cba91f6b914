/*
 * Maps a row of the evnerix_fs_fileinfo table describing one stored file: its name, size, paths,
 * URL, chunk size, upload state and break-point info for incomplete uploads, plus module and
 * extension columns. The string FileId is the entity key, while the integer Id is filled in by the
 * database as an identity value and is not the key. FileSize, FileChunkSize and LastModify are
 * doubles. The constructor defaults Status and CreateTime, so a new instance can be inserted
 * without setting them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evnerix.Middlelayer.Repository.Entities
{
    /* 文件表 */
    [Table("evnerix_fs_fileinfo")]
    public  class FsFileinfoEntity : EntityBase
    {
        /// <summary>
        /// Defaults apply to every new instance; values loaded from the database overwrite them.
        /// </summary>
        public FsFileinfoEntity()
        {
            // 1 marks the row as normal; 0 means deleted, per the Status doc comment.
            this.Status = 1;
            // Local server time at construction, not at insert, so an entity built early and saved
            // later keeps the earlier time.
            this.CreateTime = DateTime.Now;
        }

        /// <summary>
        /// 自动增长
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Column("id")]
        public int Id { get; set; }

        /// <summary>
        /// 状态（1正常0删除）
        /// </summary>
        [Column("status")]
        public int Status { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [Column("CreateTime")]
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 文件guid号
        /// </summary>
        [Key]
        [Column("FileId")]
        public string FileId { get; set; }
        /// <summary>
        /// 上传日期
        /// </summary>
        [Column("UploadDate")]
        public DateTime UploadDate { get; set; }
        /// <summary>
        /// 文件名称
        /// </summary>
        [Column("FileName")]
        public string FileName { get; set; }

        /// <summary>
        /// Has no doc comment; it maps to its own FileActualName column, separate from FileName.
        /// </summary>
        [Column("FileActualName")]
        public string FileActualName { get; set; }

        /// <summary>
        /// 文件大小
        /// </summary>
        [Column("FileSize")]
        public double FileSize { get; set; }

        /// <summary>
        /// 文件绝对路径
        /// </summary>
        [Column("FileAbsolutePath")]
        public string FileAbsolutePath { get; set; }

        /// <summary>
        /// 文件类型
        /// </summary>
        [Column("FileType")]
        public string FileType { get; set; }

        /// <summary>
        /// 文件访问地址
        /// </summary>
        [Column("FileUrl")]
        public string FileUrl { get; set; }

        /// <summary>
        /// 文件数据块大小（128k）
        /// </summary>
        [Column("FileChunkSize")]
        public double FileChunkSize { get; set; }
        /// <summary>
        /// 文件状态（UploadOk，UploadIng）
        /// </summary>
        [Column("FileStatus")]
        public string FileStatus { get; set; }

        /// <summary>
        /// 不完整文件的断点信息（{0:...,1:...}）
        /// </summary>
        [Column("FileBreakInfos")]
        public string FileBreakInfos { get; set; }

        /// <summary>
        /// 模块名称
        /// </summary>
        [Column("ModuleName")]
        public string ModuleName { get; set; }

        /// <summary>
        /// 子模块名称
        /// </summary>
        [Column("SubModuleName")]
        public string SubModuleName { get; set; }

        /// <summary>
        /// 文件最后修改时间
        /// </summary>
        [Column("LastModify")]
        public double LastModify { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        [Column("Description")]
        public string Description { get; set; }
        /// <summary>
        /// 扩展列1
        /// </summary>
        [Column("Extend1")]
        public string Extend1 { get; set; }

        /// <summary>
        /// 扩展列2
        /// </summary>
        [Column("Extend2")]
        public string Extend2 { get; set; }

    }

}
