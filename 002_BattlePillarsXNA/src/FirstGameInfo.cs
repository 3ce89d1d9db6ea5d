/*
 * Serializable pair of battlefield setup and opponent details for a first game.
 */
using System.Runtime.Serialization;

namespace BattlePillars.XNA
{
	[DataContract]
	public class FirstGameInfo
	{
		[DataMember]
		public BattlefieldSetupConditions BattlefieldSetup;
		[DataMember]
		public OpponentInfo OpponentInfo;
	}
}
