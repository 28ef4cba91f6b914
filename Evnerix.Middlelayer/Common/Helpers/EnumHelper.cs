/*
 * Reads the Description attribute of enum members and turns a whole enum type into value and
 * description pairs. EnumToList calls GetEnumDesc once per member, so members without the
 * attribute get their name as the description.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace Evnerix.Middlelayer.Common.Helpers
{
    /// <summary>
    /// 枚举的Description读取
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// 取枚举值的Description，没有时返回名称
        /// </summary>
        public static string GetEnumDesc(Enum value)
        {
            // ToString gives a member name only for a defined single value; for an undefined
            // number or combined flags, GetField finds nothing and the result falls back to that
            // same string.
            var field = value.GetType().GetField(value.ToString());
            var attribute = field?.GetCustomAttribute<DescriptionAttribute>();
            return attribute?.Description ?? value.ToString();
        }

        /// <summary>
        /// 枚举转为值与描述的列表
        /// </summary>
        public static List<EnumberEntity> EnumToList<T>() where T : Enum
        {
            var list = new List<EnumberEntity>();
            foreach (T value in Enum.GetValues(typeof(T)))
            {
                // Values must fit in an int: Convert.ToInt32 throws OverflowException for a long-
                // or uint-based member above int.MaxValue.
                list.Add(new EnumberEntity { EnumValue = Convert.ToInt32(value), Description = GetEnumDesc(value) });
            }
            return list;
        }
    }

    public class EnumberEntity
    {
        public int EnumValue { get; set; }
        public string Description { get; set; }
    }
}
