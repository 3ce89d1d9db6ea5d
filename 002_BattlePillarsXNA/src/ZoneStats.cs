using System.Runtime.Serialization;

namespace BattlePillars.XNA
{
    /// <summary>
    /// Serializable settings of a zone spawned by ZoneManager. ZoneDuration stays null for zones
    /// that last until their animation ends.
    /// </summary>
    [DataContract]
    public class ZoneStats
    {
        [DataMember]
        public ZoneType Type;
        [DataMember]
        public Team Team;
        [DataMember]
        public float Amount;
        [DataMember]
        public float Interval;
        [DataMember]
        public float? ZoneDuration;
        [DataMember]
        public EffectType EffectType;
        [DataMember]
        public DamageType DamageType;
        [DataMember]
        public bool EffectBehindOnly;
        [DataMember]
        public bool AsOngoingEffect;
        [DataMember]
        public bool RandomFlip;
        [DataMember]
        public bool Prestige;
        [DataMember]
        public ExplosionStats ExplosionStats;
        [DataMember]
        public OngoingEffectStats OngoingEffectStats;

        public ZoneStats()
        {
        }
    }
}
