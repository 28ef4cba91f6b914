/*
 * Plain property bag for one tool: rated and remaining life, unit price, supplier, name, drawing
 * code, a change_time value and the tool id; it holds no logic.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Evnerix.Middlelayer.Repository.Data {
   public class ChangeToolInfo {
        //刀具额定寿命
        public int ratedlife { get; set; }
        //刀具剩余寿命
        public int residual_life { get; set; }
        //刀具单价
        public decimal toolunitprice { get; set; }
        //刀具供应商
        public string toolsupplier { get; set; }
        //刀具名称
        public string toolname { get; set; }
        //刀具编号
        public string tooldrawingcode { get; set; }

        public int change_time { get; set; }

        public int toolId { get; set; }
   }
}
