using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using PocketFENVALIN;
using Resco.Controls;
using Xunit;

namespace PocketFENVALIN.Tests
{
	/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
	public class RuleTests
	{
		[Fact]
		public void LoadData_ReadsTheShippedFileIntoDaysAndCitiesByZone()
		{
			Data.LoadData();
			Assert.StartsWith("The 2006 race", fenvalinData.Facts);
			Assert.StartsWith("The yellow jersey", fenvalinData.Stakes);
			Assert.DoesNotContain("Data=", fenvalinData.Facts + fenvalinData.Stakes);

			fenvalinData.ScheduleData[] days = fenvalinData.Schedule.Cast<fenvalinData.ScheduleData>().ToArray();
			Assert.Equal(new DateTime(2006, 7, 1), days[0].date);
			Assert.Equal(new DateTime(2006, 7, 23), days[22].date);
			// The prologue is typed P, and its TT kind overrides that.
			Assert.Equal(fenvalinData.RaceTypes.TimeTrial, days[0].type);
			Assert.Equal(fenvalinData.RaceTypes.Flat, days[1].type);
			Assert.Equal(new[] { "10", "11", "15", "16", "17" },
				Enumerable.Range(0, days.Length).Where(i => days[i].type == fenvalinData.RaceTypes.Mountain).Select(i => fenvalinData.stages[i]));
			Assert.Equal(184.5, days[1].distKm);

			// A rest day has no To city.
			Assert.Equal("Rest", fenvalinData.stages[9]);
			Assert.Equal(0, days[9].distKm);
			Assert.Equal("Bordeaux", days[9].fromCity);
			Assert.Null(days[9].toCity);

			fenvalinData.CityData[] cities = fenvalinData.Cities.Cast<fenvalinData.CityData>().ToArray();
			Assert.All(days.Select(d => d.fromCity).Concat(days.Select(d => d.toCity)).Where(c => c != null),
				c => Assert.Contains(cities, city => city.City == c));
			fenvalinData.CityData strasbourg = cities.Single(c => c.City == "Strasbourg");
			Assert.Equal("North", strasbourg.Zone);
			Assert.Equal(new ArrayList { "www.strasbourg.eu" }, strasbourg.urls);
			fenvalinData.CityData dax = cities.Single(c => c.City == "Dax");
			Assert.Equal("South", dax.Zone);
			Assert.Equal("A spa town of the Landes, known for its hot springs.", dax.Description);
			Assert.Empty(dax.urls);
		}

		[Fact]
		public void Parsers_AcceptOnlyTheirOwnPattern()
		{
			Assert.Equal(new DateTime(2006, 7, 12), Data.ParseDateTime("7/12/2006"));
			Assert.Throws<FormatException>(() => Data.ParseDateTime("2006-07-12"));
			Assert.Equal(new TimeSpan(1, 30, 15), Data.ParseTime("01:30:15").TimeOfDay);
			Assert.Throws<FormatException>(() => Data.ParseTime("1:30"));
			Assert.Throws<FormatException>(() => Data.ParseTime("25:00:00"));
			Assert.Equal(184.5, Data.ParseDouble("184.5"));
			Assert.Equal(52.25m, Data.ParseDecimal("52.25"));
			foreach (string bad in new[] { "-5", "1,000", " 5", "5 ", "five", "" })
			{
				Assert.Throws<FormatException>(() => Data.ParseDouble(bad));
				Assert.Throws<FormatException>(() => Data.ParseDecimal(bad));
			}
		}

		[Fact]
		public void ConvertDist_GivesKilometresUnchangedAndMilesThroughTheFactor()
		{
			App.Ui(() =>
			{
				frmMain main = App.Main;
				Assert.Equal(200.0, main.ConvertDist(200));
				main.uom = frmMain.UomTypes.Miles;
				try
				{
					Assert.Equal(124.274238, main.ConvertDist(200));
					Assert.Equal("mi", Data.DistanceLbl);
				}
				finally
				{
					main.uom = frmMain.UomTypes.Km;
				}
			});
		}

		[Fact]
		public void ToolsButtons_LeaveTheResultsOnBadInputOrAZeroTime()
		{
			App.Ui(() =>
			{
				JobTests.ShowTab(5);
				string[] results = { "lblmi", "lblft", "lblmihr1", "lblkmhr", "lblmihr" };
				foreach (string label in results)
				{
					JobTests.Get<Label>(label).Text = "kept";
				}
				foreach (string bad in new[] { "five", "" })
				{
					JobTests.Get<TextBox>("txtkm").Text = bad;
					JobTests.Get<TextBox>("txtkmhr").Text = bad;
					JobTests.Get<Button>("btnkm").PerformClick();
					JobTests.Get<Button>("btnkmhr").PerformClick();
				}
				foreach (string[] input in new[] { new[] { "five", "01:00:00" }, new[] { "40", "1 hour" }, new[] { "40", "00:00:00" } })
				{
					JobTests.Get<TextBox>("txtkmtime").Text = input[0];
					JobTests.Get<TextBox>("txttime").Text = input[1];
					JobTests.Get<Button>("btnkmtime").PerformClick();
				}
				Assert.Equal(results.Select(r => "kept"), results.Select(r => JobTests.Get<Label>(r).Text));
			});
		}

		[Fact]
		public void RouteLinks_OnThePrologueAndARestDayOpenTheCityWithNoMountainStage()
		{
			App.Ui(() =>
			{
				JobTests.ShowTab(1);
				AdvancedList route = JobTests.Get<AdvancedList>("lvRoute");
				route.EnsureVisible(route.DataRows[0]);
				int firstLink = route.Templates[route.HeaderRow.TemplateIndex].Height + 22;
				Form prologue = App.Dialog(() => App.Raise(route, "OnMouseUp", App.Tap(10, firstLink)),
					detail => Assert.False(App.Get<PictureBox>(detail, "picMountain").Visible));
				Assert.Equal("Strasbourg", prologue.Text);
				Assert.Equal(0, App.Get<int>(prologue, "stage"));

				route.EnsureVisible(route.DataRows[9]);
				Form rest = App.Dialog(() => App.Raise(route, "OnMouseUp", App.Tap(10, route.ClientSize.Height - 11)), f => { });
				Assert.Equal("Bordeaux", rest.Text);
				Assert.Equal(0, App.Get<int>(rest, "stage"));
			});
		}

		[Fact]
		public void TvSchedule_ShowsEasternTimesShiftedForPacificAndPacificSlotsAsTheyAre()
		{
			App.Ui(() => App.Dialog(() => JobTests.Click("menuTv"), tv =>
			{
				ArrayList schedule = App.Get<ArrayList>(tv, "schedule");
				DateTime eight = new DateTime(2006, 7, 1, 20, 0, 0);
				schedule.Add(new frmTv.TVSchedule { name = "Live", fromtime = eight, totime = eight.AddHours(2), zone = "ET" });
				schedule.Add(new frmTv.TVSchedule { name = "Replay", fromtime = eight, totime = eight.AddHours(1), zone = "PT" });
				ComboBox zones = App.Get<ComboBox>(tv, "cboTimeZones");
				zones.SelectedIndex = 1;
				Assert.Equal("Live " + eight.AddHours(-3).ToShortTimeString() + "-" + eight.AddHours(-1).ToShortTimeString() + " PT\r\n"
					+ "Replay " + eight.ToShortTimeString() + "-" + eight.AddHours(1).ToShortTimeString() + " PT\r\n",
					App.Get<Label>(tv, "lblData").Text);
				zones.SelectedIndex = 0;
				Assert.StartsWith("Live " + eight.ToShortTimeString() + "-" + eight.AddHours(2).ToShortTimeString() + " ET\r\n",
					App.Get<Label>(tv, "lblData").Text);
			}));
		}
	}
}
