/*
 * Serializable description of a projectile: its team, kind, damage, range, flight time, optional
 * speed and arc, plus effects it can carry, such as an ongoing effect, an explosion or a ground
 * zone. Instances are built with object initializers, as in JungleBossComponent.
 */
using System;
using Microsoft.Xna.Framework;
using Jalreza.Core;
using System.Runtime.Serialization;

namespace BattlePillars.XNA
{
    [DataContract]
    public class ProjectileStats
    {
        [DataMember]
        public Team Team;
        [DataMember]
        public ProjectileType Type;
        [DataMember]
        public float Damage;
        [DataMember]
        public float Range;
        [DataMember]
        public float Time;
        [DataMember]
        public float? Speed;
        [DataMember]
        public float Arc;
        [DataMember]
        public bool AnyTarget;
        [DataMember]
        public OngoingEffectStats OngoingEffect;
        [DataMember]
        public ExplosionStats ExplosionStats;
        [DataMember]
        public ZoneStats ZoneStats;
        [DataMember]
        public bool MustLand;
        [DataMember]
        public bool Prestige;

        public ProjectileStats()
        {
        }
    }
}
