/*
 * Holds race data in static members: stage labels, the stage numbers that have a mountain profile,
 * and the profile bitmaps that the static constructor decodes from embedded PNG resources.
 * mountains and mountainProfiles are parallel arrays, so the bitmap at index i belongs to the
 * stage at mountains[i]. Facts, Schedule, Stakes and Cities are only declared here, so they start
 * out null.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Drawing;

namespace PocketFENVALIN
{
	/// <summary>
	/// Summary description for fenvalinData.
	/// </summary>
	public class fenvalinData
	{
        public fenvalinData()
		{
		}

		/// <summary>
		/// Labels in race order: "P", then stages 1 to 20 with a "Rest" after 8 and after 14, 23
		/// entries in all, so an index is not a stage number.
		/// </summary>
		static public string[] stages = {
			"P", "1", "2", "3", "4", "5",
			"6", "7", "8", "Rest", "9", "10",
			"11", "12", "13", "14", "Rest", "15",
			"16", "17", "18", "19", "20" };

		/// <summary>
		/// The order must match the loads into mountainProfiles, because lookups use the same index
		/// in both arrays.
		/// </summary>
		static public int[] mountains = {
			10, 11, 15, 16, 17
		};

		public enum RaceTypes
		{
			Flat,
			Mountain,
			TimeTrial,
			TeamTimeTrial,
			Prologue
		}

		public struct ScheduleData
		{
			public DateTime date;
			public double distKm;
			public RaceTypes type;
			public string fromCity;
			public string toCity;

			/// <summary>
			/// With fromCity "A", toCity "B" and distKm 7, the text ends in " A-B 7km", after the
			/// formatted date.
			/// </summary>
			public override string ToString()
			{
				return this.date.ToString("ddd, MMMM dd") + " " +
					this.fromCity + "-" + this.toCity + " " +
					this.distKm.ToString() + "km";
			}
		}

		public struct CityData
		{
			public string Zone;
			public string City;
			public string Description;
			public ArrayList urls;
		}

		static public string Facts;
		static public ArrayList Schedule;
		static public string Stakes;

		static public ArrayList Cities;

		/// <summary>
		/// Sized to hold one bitmap for each of the five entries in mountains.
		/// </summary>
		static public Bitmap[] mountainProfiles = new Bitmap[5];
		
		/// <summary>
		/// Runs once, before first use of fenvalinData, so all five profiles are decoded then and shared
		/// by every frmProfile.
		/// </summary>
		static fenvalinData()
		{
			Assembly thisExe;

			thisExe = System.Reflection.Assembly.GetExecutingAssembly();
			Bitmap stageProfile;

			// If a resource name does not match, the stream is null, the Bitmap constructor
			// throws, and the whole type fails to initialise.
			stageProfile = new Bitmap(thisExe.GetManifestResourceStream("PocketFENVALIN.resources.stage10.PNG"));
			mountainProfiles[0] = stageProfile;

			stageProfile = new Bitmap(thisExe.GetManifestResourceStream("PocketFENVALIN.resources.stage11.PNG"));
			mountainProfiles[1] = stageProfile;

			stageProfile = new Bitmap(thisExe.GetManifestResourceStream("PocketFENVALIN.resources.stage15.PNG"));
			mountainProfiles[2] = stageProfile;

			stageProfile = new Bitmap(thisExe.GetManifestResourceStream("PocketFENVALIN.resources.stage16.PNG"));
			mountainProfiles[3] = stageProfile;

			stageProfile = new Bitmap(thisExe.GetManifestResourceStream("PocketFENVALIN.resources.stage17.PNG"));
			mountainProfiles[4] = stageProfile;
		}

	}
}
