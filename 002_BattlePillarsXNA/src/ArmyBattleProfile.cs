using System;
using System.Collections.Generic;


namespace BattlePillars.XNA
{
	public class ArmyBattleProfile
	{
		#region Properties

		// Segment is a part of a TEAM under the player's control

		// How many segments under the player's control have been built during this battle
		public Dictionary<SegmentType, Int16> TotalSegmentsBuilt;
		// How many segments under the player's control are currently on the field
		public Dictionary<SegmentType, Int16> SegmentsOnField;
		public Int16 TotalSegementsOnField;
		#endregion

		/// <summary>
		/// Each dictionary starts with one zero entry per SegmentType.
		/// </summary>
		public ArmyBattleProfile ()
		{
			// Get the names of all SegmentTypes
			Array segmentTypes = Enum.GetValues (typeof(SegmentType));

			TotalSegmentsBuilt = new Dictionary<SegmentType, Int16> ();
			foreach (SegmentType type in segmentTypes)
				TotalSegmentsBuilt.Add (type, (Int16)0);

			SegmentsOnField = new Dictionary<SegmentType, Int16> ();
			foreach (SegmentType type in segmentTypes)
				SegmentsOnField.Add (type, (Int16)0);
		}

		public void AddSegments (List<SegmentStats> segments)
		{
			foreach (SegmentStats segment in segments) {
				// Every SegmentType key is added in the constructor, so indexing here never throws
				// for an enum value.
				TotalSegmentsBuilt [segment.Type]++;
				SegmentsOnField [segment.Type]++;
				TotalSegementsOnField++;
			}
		}

		/// <summary>
		/// Only the on-field counts go down; TotalSegmentsBuilt keeps counting every segment ever
		/// built this battle.
		/// </summary>
		public void RemoveSegments (List<SegmentStats> segments)
		{
			foreach (SegmentStats segment in segments) {
				SegmentsOnField [segment.Type]--;
				TotalSegementsOnField--;
			}
		}
	}
}
