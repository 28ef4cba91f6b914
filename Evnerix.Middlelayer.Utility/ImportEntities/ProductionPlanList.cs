    /*
     * Maps one production plan row onto ImportBase, with product name, drawing number, product
     * code, work order type and delivery time each tagged with EmptyValidate and a key naming the
     * empty field.
     */
    using Evnerix.Middlelayer.Utility.ExcelImport;

    namespace Evnerix.Middlelayer.Utility.ImportEntities
    {
        public class ProductionPlanList: ImportBase
        {

            [ExcelColumn("产品名称")]
            [EmptyValidate("ProductNameIsEmpty")]
            public string ProductName { get; set; }
            [ExcelColumn("产品图号")]
            [EmptyValidate("ProductDrawCodeIsEmpty")]
            public string ProductDrawingCode { get; set; }
            [ExcelColumn("产品编号")]
            [EmptyValidate("ProductCodeIsEmpty")]
            public string ProductCode { get; set; }
            /// <summary>
            /// OrderNumber and Code, the work order number, carry no EmptyValidate, unlike the
            /// product and type columns.
            /// </summary>
            [ExcelColumn("订单号")]
            public string OrderNumber { get; set; }
            [ExcelColumn("工单号")] 
            public string Code { get; set; }
            [ExcelColumn("工单类型")]
            [EmptyValidate("WorkOrderTypeIsEmpty")]
            public string WorkOrderType { get; set; }
            /// <summary>
            /// InstallCount binds to the work order quantity header and Quantity to the order
            /// quantity header, and both are strings.
            /// </summary>
            [ExcelColumn("工单数量")] 
            public string InstallCount { get; set; }
            [ExcelColumn("订单数量")] 
            public string Quantity { get; set; }
            /// <summary>
            /// DeliveryTime is a string as well, not a DateTime.
            /// </summary>
            [ExcelColumn("交货期")]
            [EmptyValidate("DeliveryTimeIsEmpty")]
            public string DeliveryTime { get; set; }
        }
    }
