/*
 * Holds a spawn time, a list of segment types, and start and destination x positions.
 */
using System;
using System.Collections.Generic;

namespace BattlePillars.XNA
{
    public class CelebratorInstruction
    {
        public DateTime SpawnTime;
        public List<SegmentType> Segments;
        public float StartX, DestinationX;
    }
}
