/*
 * Holds two tool numbers with matching double life values, plus MID, a ChannelState from the
 * common enums and a Step string. It has no serialization attributes.
 */
using System;
using Evnerix.Middlelayer.Common.ModuleEnum;

namespace Evnerix.Middlelayer.Redis.RedisEntities
{
    /// <summary>
    /// 用于换刀发送到替刀步骤
    /// </summary>
    public class SetToolData : RedisEntityBase
    {
        public int MID { get; set; }
        public string ToolNumber { get; set; }
        public string ToolNumber2 { get; set; }
        public Double Life { get; set; }
        public Double Life2 { get; set; }
        public ChannelState ChannelState { get; set; }
        public string Step { get; set; }


    }
}
