    /*
     * Defines four rework row shapes on ImportBase. ReworkPositionReworkSetting maps a channel to
     * the station before and after rework, ReworkSetting maps a product and material to the route
     * before rework and the rework route, and ReworkRepairData and ScrapReworkRepairData share the
     * QR code, product and material columns but differ in their trailing rework or scrap columns.
     */
    using System;
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    public class ReworkPositionReworkSetting : ImportBase
    {

        /// <summary>
        /// The trailing asterisk is part of each header string passed to ExcelColumn, as in
        /// ReworkSetting.
        /// </summary>
        [ExcelColumn("通道*")]
        public string Line { get; set; }

        [ExcelColumn("返工前工站*")]
        public string PreStation { get; set; }

        [ExcelColumn("返工后工站*")]
        public string Station { get; set; }
    }

    public class ReworkRepairData : ImportBase
    {
        [ExcelColumn("二维码")]
        public string Sn { get; set; }

        [ExcelColumn("产品编号")]
        public string ProductCode { get; set; }

        [ExcelColumn("产品名称")]
        public string ProductName { get; set; }

        [ExcelColumn("产品数量")]
        public int Qty { get; set; }

        [ExcelColumn("物料编号")]
        public string Pn { get; set; }

        [ExcelColumn("物料名称")]
        public string Material { get; set; }

        [ExcelColumn("物料规格")]
        public string MaterialSpec { get; set; }

        /// <summary>
        /// PreRoute is the rework process and Route the station the item is reworked to.
        /// </summary>
        [ExcelColumn("返工工序")]
        public string PreRoute { get; set; }

        [ExcelColumn("返工到工位")]
        public string Route { get; set; }
        
        [ExcelColumn("返工项目")]
        public string BadItem { get; set; }

        /// <summary>
        /// Count binds to the plain quantity header here but to the material quantity header in
        /// ScrapReworkRepairData, while Qty is the product quantity in both.
        /// </summary>
        [ExcelColumn("数量")]
        public int Count { get; set; }

        [ExcelColumn("返工时间")]
        public DateTime DateTime { get; set; }

        [ExcelColumn("原因")]
        public string Remark { get; set; }

        [ExcelColumn("处理人")]
        public string User { get; set; }
    }

    public class ScrapReworkRepairData : ImportBase
    {
        [ExcelColumn("二维码")]
        public string Sn { get; set; }

        [ExcelColumn("产品编号")]
        public string ProductCode { get; set; }

        [ExcelColumn("产品名称")]
        public string ProductName { get; set; }

        [ExcelColumn("产品数量")]
        public int Qty { get; set; }

        [ExcelColumn("物料编号")]
        public string Pn { get; set; }

        [ExcelColumn("物料名称")]
        public string Material { get; set; }

        [ExcelColumn("物料规格")]
        public string MaterialSpec { get; set; }
        
        [ExcelColumn("物料数量")]
        public int Count { get; set; }

        /// <summary>
        /// Route here is the scrap station; RouteType adds the scrap type and BadItem the defect
        /// item, whereas BadItem in ReworkRepairData is the rework item.
        /// </summary>
        [ExcelColumn("报废工位")]
        public string Route { get; set; }
        
        [ExcelColumn("操作时间")]
        public DateTime DateTime { get; set; }

        [ExcelColumn("处理人")]
        public string User { get; set; }

        /// <summary>
        /// Remark binds to the scrap reason here and to the plain reason header in
        /// ReworkRepairData.
        /// </summary>
        [ExcelColumn("报废原因")]
        public string Remark { get; set; }

        [ExcelColumn("报废类型")]
        public string RouteType { get; set; }

        [ExcelColumn("不良项目")]
        public string BadItem { get; set; }
    }


    public class ReworkSetting : ImportBase
    {
        [ExcelColumn("产品编号*")]
        public string ProductCode { get; set; }

        [ExcelColumn("产品名称")]
        public string ProductName { get; set; }
        
        [ExcelColumn("物料编号*")]
        public string Pn { get; set; }

        [ExcelColumn("物料名称")]
        public string Material { get; set; }

        [ExcelColumn("物料规格")]
        public string MaterialSpec { get; set; }

        /// <summary>
        /// Product code, part number and both routes have asterisks in their headers, and the name
        /// and spec columns have none.
        /// </summary>
        [ExcelColumn("返工前路由*")]
        public string PreRoute { get; set; }

        [ExcelColumn("返工路由*")]
        public string Route { get; set; }
    }
}
