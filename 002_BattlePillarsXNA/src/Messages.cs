/*
 * Serializable payload types built on data contracts. Only members marked DataMember are written
 * or read by a data-contract serializer. Message holds an integer Type code, and Message<T> adds a
 * typed Value while remaining a Message, so code can check Type through the base class. The other
 * classes group values, such as a number with its team, queued pillar segments with a spawn time,
 * or an opponent's unlocks, for use as such payloads.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Microsoft.Xna.Framework;
using Jalreza.XNA;

namespace BattlePillars.XNA
{
    [DataContract]
    public class Message
    {
        [DataMember]
        public int Type { get; set; }
    }

    [DataContract]
    public class Message<T> : Message
    {
        [DataMember]
        public T Value { get; set; }
    }

    /// <summary>
    /// Pairs a pillar's segment list with the time it should spawn.
    /// </summary>
    [DataContract]

    public class QueuedPillar
    {
        [DataMember]
        public List<SegmentType> Segments;
        [DataMember]
        public TimeSpan SpawnTime;
    }

    /// <summary>
    /// Int and float values tagged with the team they belong to.
    /// </summary>
    [DataContract]
    public class IntWithTeam
    {
        [DataMember]
        public int Value;
        [DataMember]
        public Team Team;
    }

    [DataContract]
    public class FloatWithTeam
    {
        [DataMember]
        public float Value;
        [DataMember]
        public Team Team;
    }

    /// <summary>
    /// An opponent's unlocked slot count, owned skins, and the levels of their segments and base
    /// upgrades, each keyed by type.
    /// </summary>
    [DataContract]
    public class OpponentInfo
    {
        [DataMember]
        public byte UnlockedSlots;
        [DataMember]
        public List<Skin> SkinsOwned;
        [DataMember]
        public Dictionary<SegmentType, int> SegmentLevels;
        [DataMember]
        public Dictionary<BaseUpgradeType, int> BaseUpgrades;
    }

    [DataContract]
    public class SegmentStatsAndSkin
    {
        [DataMember]
        public SegmentStats[] SelectedSegments;
        [DataMember]
        public Skin Skin;
    }
}
