/*
 * Plain data record: an execution time, a speed, a destination X and an optional developer ID.
 */
using System;

namespace BattlePillars.XNA
{
    public class CreditpillarInstruction
    {
        public DateTime ExecutionTime;
        public float Speed;
        public float DestinationX;

        public int? DeveloperID;
    }
}
