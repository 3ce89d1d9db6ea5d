/*
 * Plain data contract for one segment at one level: its owner, unlock state, display texts, combat
 * numbers and nested projectile, zone and ongoing-effect settings. Each field carries DataMember,
 * so DataContractSerializer writes and reads all of them; a new field without the attribute is
 * left out of saved data.
 */
using System.Runtime.Serialization;
using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
    /// <summary>
    /// Serializable description of one segment at one level, built by SegmentStatManager.MakeStats.
    /// Range and Speed are in world units once MakeStats has scaled them.
    /// </summary>
    [DataContract]
    public class SegmentStats
    {
        [DataMember]
        public SegmentType Type;
        [DataMember]
        public Team Team;
        [DataMember]
        public int Level;
        [DataMember]
        public int ModLevel;
        [DataMember]
        public bool Prestige;
        [DataMember]
        public bool Unlocked;
        [DataMember]
        public string Name;
        [DataMember]
        public string ElementName;
        [DataMember]
        public SegmentRole Role;
        [DataMember]
        public SegmentCategory Category;
        [DataMember]
        public int Cost;
        [DataMember]
        public float Health;
        [DataMember]
        public float Armor;
        [DataMember]
        public float Speed;
        [DataMember]
        public float BiteDamage;
        /// <summary>
        /// DataContractSerializer builds objects without running field initializers or
        /// constructors, so this 1 holds only for instances made with new; a deserialized instance
        /// takes whatever value the data holds.
        /// </summary>
        [DataMember]
        public float PoisonResist = 1;
        [DataMember]
        public float Range;
        [DataMember]
        public float Damage;
        [DataMember]
        public float RechargeTime;
        [DataMember]
        public int Multitarget;
        [DataMember]
        public ExplosionType HitGraphic;
        [DataMember]
        public float ProjectileStartFrame;
        [DataMember]
        public float ProjectileRechargeFrames;
        [DataMember]
        public int ProjectileCount;
        [DataMember]
        public Vector2 ProjectileSpawnOffset;
        [DataMember]
        public ProjectileStats ProjectileStats;
        [DataMember]
        public ZoneStats ZoneStats;
        [DataMember]
        public OngoingEffectStats OngoingEffect;
        [DataMember]
        public float DamagePerSecond;
        [DataMember]
        public string BuzzText;
        [DataMember]
        public string DetailsTextPositive;
        [DataMember]
        public string DetailsTextNegative;

        /// <summary>
        /// Creates a segment whose fields all start at their defaults, except PoisonResist, which
        /// starts at 1.
        /// </summary>
        public SegmentStats()
        {
        }
    }
}
