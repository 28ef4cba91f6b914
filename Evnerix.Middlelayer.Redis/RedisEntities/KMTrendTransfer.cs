/*
 * Defines two data-contract shapes for the same seventeen trend fields. KMTrendTransfer holds one
 * record with each field as a single string. KMTrendTransferEntity holds each field as a
 * List<string>, one list per field. No DataMember here sets a Name, so each serialized key is the
 * property name itself, case included. Neither type derives from RedisEntityBase.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Redis.RedisEntities
{
    /// <summary>
    /// Renaming any property here also changes its wire key, so a payload written under the old key
    /// would no longer fill that property.
    /// </summary>
    [DataContract]
    public class KMTrendTransfer
    {
        /// <summary>
        /// Kept as a string, like every field of this type, so numbers and times arrive as text and
        /// any parsing falls to the reader.
        /// </summary>
        [DataMember]
        public string time { get; set; }
        [DataMember]
        public string cycle_counter_act { get; set; }
        [DataMember]
        public string cycle_counter_manual { get; set; }
        [DataMember]
        public string feature { get; set; }
        [DataMember]
        public string feature_out { get; set; }
        [DataMember]
        public string feature_in { get; set; }
        [DataMember]
        public string feature_max { get; set; }
        [DataMember]
        public string feature_max_out { get; set; }
        [DataMember]
        public string feature_max_in { get; set; }
        [DataMember]
        public string LL { get; set; }
        [DataMember]
        public string UL { get; set; }
        [DataMember]
        public string LL_max { get; set; }
        [DataMember]
        public string UL_max { get; set; }
        [DataMember]
        public string avg { get; set; }
        [DataMember]
        public string avg_max { get; set; }
        [DataMember]
        public string huandao { get; set; }
        [DataMember]
        public string label { get; set; }
    }
    /// <summary>
    /// Mirrors KMTrendTransfer field for field. No constructor creates the lists, so each stays
    /// null until it is set or deserialized. Nothing ties the list lengths together, so reading
    /// index i across them relies on the filler keeping them aligned.
    /// </summary>
    [DataContract]
    public class KMTrendTransferEntity
    {
        [DataMember]
        public List<string> time { get; set; }
        [DataMember]
        public List<string> cycle_counter_act { get; set; }
        [DataMember]
        public List<string> cycle_counter_manual { get; set; }
        [DataMember]
        public List<string> feature { get; set; }
        [DataMember]
        public List<string> feature_out { get; set; }
        [DataMember]
        public List<string> feature_in { get; set; }
        [DataMember]
        public List<string> feature_max { get; set; }
        [DataMember]
        public List<string> feature_max_out { get; set; }
        [DataMember]
        public List<string> feature_max_in { get; set; }
        [DataMember]
        public List<string> LL { get; set; }
        [DataMember]
        public List<string> UL { get; set; }
        [DataMember]
        public List<string> LL_max { get; set; }
        [DataMember]
        public List<string> UL_max { get; set; }
        [DataMember]
        public List<string> avg { get; set; }
        [DataMember]
        public List<string> avg_max { get; set; }
        [DataMember]
        public List<string> huandao { get; set; }
        [DataMember]
        public List<string> label { get; set; }
    }
}
