/*
 * Reads the embedded text data file, cuts it into sections at fixed marker strings, and fills the
 * static fenvalinData fields: Facts and Stakes as raw text, Schedule as a list of stage records,
 * and Cities as north then south city records. LoadData must run before any form reads
 * fenvalinData. The Parse helpers turn file text into dates and numbers under the invariant
 * culture, so results do not depend on device settings.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections;
using System.Globalization;

namespace PocketFENVALIN
{
	/// <summary>
	/// Functions that are not specific to individual forms...
	/// used as statice methods.
	/// </summary>
	public class Data
	{
		private const string FileName = "fenvalin2006.dat";
		public static string DistanceLbl = "km";

		/// <summary>
		/// Uses a fixed factor with no rounding, so 10 km gives 6.21371192 miles.
		/// </summary>
		public static double GetDistanceMiles(double km)
		{
			return (km * 0.621371192);
		}

		public static void LoadData()
		{
			Assembly asm = Assembly.GetExecutingAssembly();
			// The resource name is the assembly name, a dot, then the file name, so the file must
			// be embedded under that name. A missing resource returns null, and the StreamReader
			// constructor then throws.
			Stream stream = asm.GetManifestResourceStream(asm.GetName().Name + "." + FileName);
			TextReader reader = new StreamReader(stream);
			string fulldata = reader.ReadToEnd();
			reader.Close();
			// Each start index skips the marker plus any extra characters: 13 for the 13-letter
			// schedule marker, 13 for the 11-letter stakes marker, and 12 for the 10-letter zone
			// markers. A missing marker gives -1 plus the offset, which makes the Substring
			// lengths below invalid and throws.
			int scheduleStart = fulldata.IndexOf("Data=Schedule") + 13;
			int stakesStart = fulldata.IndexOf("Data=Stakes") + 13;
			int northStart = fulldata.IndexOf("Zone=North") + 12;
			int southStart = fulldata.IndexOf("Zone=South") + 12;

			// Facts runs from index 12 up to the schedule marker, and Stakes runs from after its
			// marker up to the north marker.
			fenvalinData.Facts = fulldata.Substring(12, scheduleStart - 13 - 12);
			fenvalinData.Stakes = fulldata.Substring(stakesStart, northStart - 12 - stakesStart);

			// The schedule text skips two characters after its marker and stops two characters
			// before the stakes marker.
			string scheduleData = fulldata.Substring(scheduleStart + 2, stakesStart - 13 - 4 - scheduleStart);
			string northData = fulldata.Substring(northStart, southStart - 12 - northStart);
			string southData = fulldata.Substring(southStart);

			fenvalinData.Schedule = new ArrayList();
			// Stages are split on ~ and their fields on commas: date, distance in km, type letter,
			// time-trial code, then route.
			string[] items = scheduleData.Split(System.Convert.ToChar("~"));
			foreach(string item in items)
			{
				string[] parts = item.Split(System.Convert.ToChar(","));
				fenvalinData.ScheduleData day = new fenvalinData.ScheduleData();
				day.date = ParseDateTime(parts[0]);
				day.distKm = ParseDouble(parts[1]);
				// These checks run in order, so TT or TTT in the fourth field overrides M or P in
				// the third. If none match, the type keeps its default. An entry with fewer than
				// five fields throws IndexOutOfRangeException.
				if (parts[2] == "M"){ day.type = fenvalinData.RaceTypes.Mountain;}
				if (parts[2] == "P"){ day.type = fenvalinData.RaceTypes.Prologue;}
				if (parts[3] == "TT"){ day.type = fenvalinData.RaceTypes.TimeTrial;}
				if (parts[3] == "TTT"){ day.type = fenvalinData.RaceTypes.TeamTimeTrial;}
				// A route such as "A > B" sets fromCity to A and toCity to B. Without ">", only
				// fromCity is set.
				string[] locations = parts[4].Split(System.Convert.ToChar(">"));
				day.fromCity = locations[0].Trim();
				if (locations.Length > 1)
				{
					day.toCity = locations[1].Trim();
				}
				fenvalinData.Schedule.Add(day);
			}

			fenvalinData.Cities = new ArrayList();
			// Cities are split on ~ and their fields on #: name, description, then any number of
			// links. An entry with fewer than two fields throws.
			foreach(string item in northData.Split(System.Convert.ToChar("~")))
			{
				string[] cityData = item.Split(System.Convert.ToChar("#"));
				fenvalinData.CityData city = new fenvalinData.CityData();

				city.Zone = "North";
				city.City = cityData[0];
				city.Description = cityData[1];
				city.urls = new ArrayList();
				for (int x=2; x < cityData.Length; x++)
				{
					city.urls.Add(cityData[x]);
				}
				fenvalinData.Cities.Add(city);
			}

			// Southern cities are appended after the northern ones in the same list.
			foreach(string item in southData.Split(System.Convert.ToChar("~")))
			{
				string[] cityData = item.Split(System.Convert.ToChar("#"));
				fenvalinData.CityData city = new fenvalinData.CityData();

				city.Zone = "South";
				city.City = cityData[0];
				city.Description = cityData[1];
				city.urls = new ArrayList();
				for (int x=2; x < cityData.Length; x++)
				{
					city.urls.Add(cityData[x]);
				}
				fenvalinData.Cities.Add(city);
			}
		}

		public static DateTime ParseDateTime(string data)
		{
			// M/d/yyyy accepts both 7/1/2006 and 07/01/2006.
			DateTime converted = DateTime.ParseExact(data, "M/d/yyyy", CultureInfo.InvariantCulture);
			return converted;
		}
		public static DateTime ParseTime(string data)
		{
			// Accepts only two-digit 24-hour fields. The date part of the result is the current
			// date.
			DateTime converted = DateTime.ParseExact(data, "HH:mm:ss", CultureInfo.InvariantCulture);
			return converted;
		}
		public static double ParseDouble(string data)
		{
			// Only digits and a decimal point are allowed, so "12.5" parses, while "-3", "1,000"
			// or padded text throws FormatException.
			double converted = Double.Parse(data, NumberStyles.AllowDecimalPoint,CultureInfo.InvariantCulture);
			return converted;
		}
		public static decimal ParseDecimal(string data)
		{
			// Follows the same rules as ParseDouble but returns an exact decimal.
			decimal converted = Decimal.Parse(data, NumberStyles.AllowDecimalPoint,CultureInfo.InvariantCulture);
			return converted;
		}
	}
}
