/*
 * Serializable settings for an explosion: owning team, kind, radius, damage, and a damage type
 * that is Blast unless set.
 */
using System;
using System.Runtime.Serialization;

namespace BattlePillars.XNA
{
    [DataContract]
    public class ExplosionStats
    {
        [DataMember]
        public Team Team;
        [DataMember]
        public ExplosionType Type;
        [DataMember]
        public float Radius;
        [DataMember]
        public float Damage;
        [DataMember]
        public DamageType DamageType = DamageType.Blast;

        public ExplosionStats()
        {
        }
    }
}
