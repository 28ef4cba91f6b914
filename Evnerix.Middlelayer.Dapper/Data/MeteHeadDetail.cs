/*
 * Receives rows of the MeterHeadData table. InspectionDtRepostiory.GetHeadTrace runs select *, and
 * Dapper sets each property whose name matches a column, ignoring case, so renaming a property
 * silently stops it being filled. The class has no logic, and values arrive exactly as the query
 * returns them. CreateTime matches the column that the query filters and sorts on.
 */
using System;

namespace Evnerix.Middlelayer.Dapper.Data
{
    public class MeteHeadDetail
    {
        public int DeviceType { get; set; }
        /// <summary>
        /// Flow and current come in pairs for each frequency suffix from 1Hz through 1000Hz, and
        /// the 1000Hz flow has four further variants with their own suffixes.
        /// </summary>
        public decimal Flow1Hz { get; set; }
        public decimal Current1Hz { get; set; }

        public decimal Flow100Hz { get; set; }
        public decimal Current100Hz { get; set; }


        public decimal Flow200Hz { get; set; }
        public decimal Current200Hz { get; set; }

        public decimal Flow500Hz { get; set; }
        public decimal Current500Hz { get; set; }

        public decimal Flow1000Hz { get; set; }
        public decimal Current1000Hz { get; set; }

        public decimal Flow1000HzTN10 { get; set; }

        public decimal Flow1000HzTP40 { get; set; }

        public decimal Flow1000HzP200 { get; set; }

        public decimal Flow1000HzP450 { get; set; }
        //脉冲
        public decimal SumIcPulse { get; set; }
        public decimal SumTotal { get; set; }
        public decimal SumPoPulse { get; set; }
        //温度
        public decimal TempLine { get; set; }
        public decimal TempZero { get; set; }

        //压力
        public decimal PressLine { get; set; }
        public decimal PressZero { get; set; }

        //内电
        public decimal Temp24V { get; set; }
        public decimal Temp25_2V { get; set; }
        public decimal Temp22_8V { get; set; }




        /// <summary>
        /// The Press and Flow groups repeat the same three suffixes as the Temp group above.
        /// </summary>
        public decimal Press24V { get; set; }
        public decimal Press25_2V { get; set; }
        public decimal Press22_8V { get; set; }



        public decimal Flow24V { get; set; }
        public decimal Flow25_2V { get; set; }
        public decimal Flow22_8V { get; set; }



        public decimal TempValidation921 { get; set; }
        public decimal TempValidation1000 { get; set; }
        public decimal TempValidation1077 { get; set; }
        public decimal TempValidation1155 { get; set; }
        public decimal TempValidation1232 { get; set; }

        /// <summary>
        /// Each PressValidation value has a PressStandard partner with the same suffix, giving five
        /// validation and standard pairs.
        /// </summary>
        public decimal PressValidation100 { get; set; }
        public decimal PressStandard100 { get; set; }

        public decimal PressValidation200 { get; set; }
        public decimal PressStandard200 { get; set; }

        public decimal PressValidation300 { get; set; }
        public decimal PressStandard300 { get; set; }

        public decimal PressValidation400 { get; set; }
        public decimal PressStandard400 { get; set; }

        public decimal PressValidation500 { get; set; }
        public decimal PressStandard500 { get; set; }

        public string Remark { get; set; }
        public string HeadNumber { get; set; }

        public int State { get; set; }

  

        public DateTime CreateTime { get; set; }
        /// <summary>
        /// Operater is a string here, while MeteHeadDe and MeteHeadDett declare it as int.
        /// </summary>
        public string Operater { get; set; }

        public int id { get; set; }
    }
}
