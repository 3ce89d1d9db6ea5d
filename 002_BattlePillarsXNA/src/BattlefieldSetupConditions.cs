/*
 * Holds the settings a battlefield is set up with: modes, width, both team profiles, environment,
 * weather, level, feature switches and a random seed. The fields are marked for data-contract
 * serialization.
 */
using System;
using System.Runtime.Serialization;

namespace BattlePillars.XNA
{
    [DataContract]
    public class BattlefieldSetupConditions
    {
        [DataMember]
        public GameMode GameMode;
        [DataMember]
        public BattlefieldMode BattlefieldMode;
        [DataMember]
        public short Width;
        [DataMember]
        public TeamProfile Team1;
        [DataMember]
        public TeamProfile Team2;
        [DataMember]
        public EnvironmentType Environment;
        [DataMember]
        public Weather Weather;
        [DataMember]
        public short Level;
        [DataMember]
        public bool AllowAllies;
        [DataMember]
        public bool AllowLeafCounter;
        [DataMember]
        public AllowedUpgrades AllowedUpgrades;
        [DataMember]
        public bool Tutorial;
        /// <summary>
        /// This default applies only when the object is built with new. DataContractSerializer does
        /// not run field initializers when it deserializes, so a missing member reads as false.
        /// </summary>
        [DataMember]
        public bool AllowMinimap = true;
        [DataMember]
        public bool FreePillars = false;
        [DataMember]
        public int RandomSeed;
        [DataMember]
        public bool Team1Disadvantaged;
        [DataMember]
        public bool NightmareMode;
    }
}
