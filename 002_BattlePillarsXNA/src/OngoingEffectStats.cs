using System;
using System.Runtime.Serialization;

namespace BattlePillars.XNA
{
	/// <summary>
	/// Only fields marked DataMember are saved; Duration and Interval stay null for effect types
	/// that do not use them.
	/// </summary>
	[DataContract]
	public class OngoingEffectStats
	{
		[DataMember]
		public EffectType Type;

		[DataMember]
		public DamageType DamageType;

		// Used only for EffectType.Damage
		[DataMember]
		public float? Duration;

		// Used only for EffectType.Damage and EffectType.Heal
		[DataMember]
		public float? Interval;

		[DataMember]
		public float Amount;

		public OngoingEffectStats (){

		}
	}
}
