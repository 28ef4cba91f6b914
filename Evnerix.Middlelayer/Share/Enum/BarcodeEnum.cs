/*
 * Barcode error codes with display text. Values start at 2, so neither 0 nor 1 names a member.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Share.Enum
{

    public enum BarcodeEnum
    {
        /// <summary>
        /// mac为空
        /// </summary>
        [Description("MAC地址为空")]
        MacIsEmpty = 2,
        [Description("IP地址为空")]
        IpIsEmpty = 3,
        [Description("数据为空")]
        DataIsEmpty = 4
    }


}
