using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PocketFENVALIN;
using Resco.Controls;
using Xunit;

namespace PocketFENVALIN.Tests
{
	/// <summary>One test for each job of the program, run as a user runs it from frmMain.Main.</summary>
	public class JobTests
	{
		internal static T Get<T>(string field)
		{
			return App.Get<T>(App.Main, field);
		}

		internal static void Click(string menu)
		{
			Get<MenuItem>(menu).PerformClick();
		}

		internal static void ShowTab(int index)
		{
			Get<TabControl>("tabControl1").SelectedIndex = index;
		}

		internal static string[] Cells(Row row)
		{
			return new[] { "stage", "date", "dist", "fromcity", "tocity" }.Select(c => row[c]).ToArray();
		}

		[Fact]
		public void Start_OpensMainWindowWithItsTabsAndMenusFilledFromTheDataFile()
		{
			App.Ui(() =>
			{
				Assert.Equal("PocketFENVALIN - 2006", App.Main.Text);
				TabControl tabs = Get<TabControl>("tabControl1");
				Assert.Equal(new[] { "Main", "Route", "Mountains", "Stakes", "Facts", "Tools" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
				Assert.Equal("Main", App.StartTab);
				Assert.Equal(new[] { "File", "Maps", "TV", "About" }, App.Main.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
				Assert.Equal(23, fenvalinData.Schedule.Count);
				Assert.Equal(23, Get<ComboBox>("cboDays").Items.Count);
				Assert.Equal(23, Get<AdvancedList>("lvRoute").DataRows.Count);
				Assert.Equal(5, Get<ListView>("lvMountains").Items.Count);
				Assert.Equal(fenvalinData.Stakes, Get<Label>("lblStakes").Text);
				Assert.Equal(fenvalinData.Facts, Get<Label>("lblFacts").Text);
			});
		}

		[Fact]
		public void MainTab_TodayLineDayPickerAndBannerTap()
		{
			App.Ui(() =>
			{
				ShowTab(0);
				// The days since July 1 index the stages; outside them only the first line is left,
				// and no other day's stage stands as today's.
				int day = (DateTime.Today - new DateTime(2006, 7, 1)).Days;
				string today = "Today is " + DateTime.Today.ToLongDateString() + "\r\n";
				if (day >= 0 && day < fenvalinData.stages.Length)
				{
					fenvalinData.ScheduleData stage = (fenvalinData.ScheduleData)fenvalinData.Schedule[day];
					today += "Stage: " + fenvalinData.stages[day] + " " + stage.fromCity + "-" + stage.toCity + " " + stage.distKm + "km";
				}
				Assert.Equal(today, Get<Label>("lblToday").Text);

				ComboBox days = Get<ComboBox>("cboDays");
				days.SelectedIndex = 11;
				Assert.Equal("Cambo-les-Bains", Get<Label>("lblFrom").Text);
				Assert.Equal("Pau", Get<Label>("lblTo").Text);
				Label details = Get<Label>("lblMainDetails");
				Assert.StartsWith("Distance: 190.5km\r\nType: Mountain\r\n\r\nFrom(Cambo-les-Bains): \r\n", details.Text);
				Assert.Contains("To(Pau): \r\n", details.Text);
				Assert.Equal(details.Height, Get<VScrollBar>("vScrollMainDetails").Maximum);
				Get<VScrollBar>("vScrollMainDetails").Value = 30;
				Assert.Equal(-30, details.Top);

				// A tap on the banner picks today's day; a day outside the race leaves the pick.
				int before = day == 0 ? 1 : 0;
				days.SelectedIndex = before;
				App.Raise(Get<PictureBox>("pictureBox2"), "OnMouseUp", App.Tap(5, 5));
				Assert.Equal(day < 1 ? -1 : day < days.Items.Count ? day : before, days.SelectedIndex);
			});
		}

		[Fact]
		public void RouteTab_ListsEveryDayAndChoosingItScrollsToTodaysRow()
		{
			App.Ui(() =>
			{
				ShowTab(0);
				AdvancedList route = Get<AdvancedList>("lvRoute");
				Assert.Equal(new[] { "P", "Sat, July 01(TT)", "7.1km", "Strasbourg", "Strasbourg" }, Cells(route.DataRows[0]));
				Assert.Equal(new[] { "R", "Mon, July 10", "0km", "Bordeaux", null }, Cells(route.DataRows[9]));
				Assert.Equal(new[] { "10", "Wed, July 12(M)", "190.5km", "Cambo-les-Bains", "Pau" }, Cells(route.DataRows[11]));
				Assert.Equal(new[] { 1, 2, 1 }, route.DataRows.Take(3).Select(r => r.TemplateIndex));
				Assert.True(route.ShowHeader);
				Assert.InRange(route.Right, 0, route.Parent.ClientSize.Width);

				// Today's stage in July 2006 was the last day: choosing the tab selects its row and
				// scrolls it into view, where its From link sits at the foot of the list.
				App.Set(App.Main, "CurrentStageIdx", 22);
				ShowTab(1);
				App.Set(App.Main, "CurrentStageIdx", 0);
				Assert.True(route.DataRows[22].Selected);
				Form detail = App.Dialog(() => App.Raise(route, "OnMouseUp", App.Tap(10, route.ClientSize.Height - 11)), f => { });
				Assert.Equal("Antony", detail.Text);
			});
		}

		[Fact]
		public void CityDetail_OpensFromARouteLinkAndItsMountainIconOpensTheProfile()
		{
			App.Ui(() =>
			{
				ShowTab(1);
				AdvancedList route = Get<AdvancedList>("lvRoute");
				route.EnsureVisible(route.DataRows[0]);
				route.EnsureVisible(route.DataRows[11]);
				App.Dialog(() => App.Raise(route, "OnMouseUp", App.Tap(110, route.ClientSize.Height - 11)), detail =>
				{
					Assert.Equal("Pau", App.Get<Label>(detail, "lblName").Text);
					Label text = App.Get<Label>(detail, "lblDetail");
					Assert.Contains("www.pau.fr", text.Text);
					// The label holds its whole text at its width, so the links at its foot show.
					Assert.InRange(TextRenderer.MeasureText(text.Text, text.Font, new Size(text.Width, 0), TextFormatFlags.WordBreak).Height, 1, text.Height);
					PictureBox icon = App.Get<PictureBox>(detail, "picMountain");
					Assert.True(icon.Visible);
					App.Dialog(() => App.Raise(icon, "OnMouseUp", App.Tap(1, 1)), profile =>
						Assert.Same(fenvalinData.mountainProfiles[0], App.Get<PictureBox>(profile, "picMap").Image));
				});
			});
		}

		[Fact]
		public void MountainsTab_ViewOpensTheChosenStagesProfile()
		{
			App.Ui(() =>
			{
				ShowTab(2);
				ListView mountains = Get<ListView>("lvMountains");
				Assert.Equal(new[] { "10 Cambo-les-Bains - Pau", "11 Tarbes - Val d'Aran", "15 Gap - L'Alpe d'Huez",
					"16 Le Bourg-d'Oisans - La Toussuire", "17 Saint-Jean-de-Maurienne - Morzine" },
					mountains.Items.Cast<ListViewItem>().Select(i => i.Text));
				Assert.InRange(mountains.Right, 0, mountains.Parent.ClientSize.Width);
				mountains.Items[2].Selected = true;
				App.Dialog(() => Click("menuView"), profile =>
				{
					PictureBox map = App.Get<PictureBox>(profile, "picMap");
					Assert.Same(fenvalinData.mountainProfiles[2], map.Image);
					HScrollBar across = App.Get<HScrollBar>(profile, "hScrollBar1");
					VScrollBar down = App.Get<VScrollBar>(profile, "vScrollBar1");
					Assert.Equal(map.Image.Width, across.Maximum);
					Assert.Equal(map.Image.Height, down.Maximum);
					// Both bars lie wholly inside the window.
					Assert.InRange(across.Bottom, 0, profile.ClientSize.Height);
					Assert.InRange(down.Right, 0, profile.ClientSize.Width);
					Assert.InRange(down.Bottom, 0, profile.ClientSize.Height);
					across.Value = 100;
					down.Value = 50;
					Assert.Equal(new System.Drawing.Point(-100, -50), map.Location);
				});
			});
		}

		/// <summary>The tab shows text in its label, whose bar scrolls it beyond its panel.</summary>
		static void ShowsAndScrolls(int tab, string label, string bar, string panel, string text)
		{
			App.Ui(() =>
			{
				ShowTab(tab);
				Assert.Equal(text, Get<Label>(label).Text);
				Assert.True(Get<VScrollBar>(bar).Maximum > Get<Panel>(panel).Height);
				Get<VScrollBar>(bar).Value = 40;
				Assert.Equal(-40, Get<Label>(label).Top);
			});
		}

		[Fact]
		public void StakesTab_ShowsTheStakesAndScrollsThem()
		{
			ShowsAndScrolls(3, "lblStakes", "vScrollBarStakes", "panel3", fenvalinData.Stakes);
		}

		[Fact]
		public void FactsTab_ShowsTheFactsAndScrollsThem()
		{
			ShowsAndScrolls(4, "lblFacts", "vScrollBarFacts", "panel1", fenvalinData.Facts);
		}

		[Fact]
		public void ToolsTab_ConvertsDistancesAndSpeeds()
		{
			App.Ui(() =>
			{
				ShowTab(5);
				Get<TextBox>("txtkm").Text = "10";
				Get<Button>("btnkm").PerformClick();
				Assert.Equal("6.214", Get<Label>("lblmi").Text);
				Assert.Equal("32,808.399", Get<Label>("lblft").Text);
				Get<TextBox>("txtkmhr").Text = "40";
				Get<Button>("btnkmhr").PerformClick();
				Assert.Equal("24.855", Get<Label>("lblmihr1").Text);
				Get<TextBox>("txtkmtime").Text = "40";
				Get<TextBox>("txttime").Text = "01:00:00";
				Get<Button>("btnkmtime").PerformClick();
				Assert.Equal("40", Get<Label>("lblkmhr").Text);
				Assert.Equal("24.85", Get<Label>("lblmihr").Text);
			});
		}

		[Fact]
		public void MapsMenu_OpensTheFullMapCentredAndTheOthersAtTheirCorner()
		{
			App.Ui(() =>
			{
				App.Dialog(() => Click("menuFullMap"), map =>
				{
					PictureBox picture = App.Get<PictureBox>(map, "picMap");
					Assert.Equal(new System.Drawing.Size(800, 600), picture.Size);
					Assert.Equal(400, App.Get<HScrollBar>(map, "hScrollBar1").Value);
					Assert.Equal(new System.Drawing.Point(-400, -300), picture.Location);
				});
				App.Dialog(() => Click("menuSouthMap"), map =>
				{
					Assert.Equal(600, App.Get<PictureBox>(map, "picMap").Width);
					Assert.Equal(0, App.Get<VScrollBar>(map, "vScrollBar1").Value);
				});
			});
		}

		[Fact]
		public void TvMenu_OpensTheSchedulePageAndItsTimeZonePicker()
		{
			App.Ui(() => App.Dialog(() => Click("menuTv"), tv =>
			{
				Assert.Equal("NOT ANNOUNCED YET", App.Get<Label>(tv, "label2").Text);
				ComboBox zones = App.Get<ComboBox>(tv, "cboTimeZones");
				Assert.Equal(2, zones.Items.Count);
				zones.SelectedIndex = 1;
				Assert.Equal("", App.Get<Label>(tv, "lblData").Text);
			}));
		}

		[Fact]
		public void AboutMenu_ShowsTheLogoAndATapClosesIt()
		{
			Form about = null;
			App.Ui(() => about = App.Dialog(() => Click("menuAbout"), f =>
			{
				PictureBox logo = App.Get<PictureBox>(f, "picSplash");
				Assert.NotNull(logo.Image);
				// The bike's dark pixels lie on the logo's middle row, at another place on the next tick.
				int first = BikeOnNextTick(f, logo), second = BikeOnNextTick(f, logo);
				Assert.InRange(first, 0, 239);
				Assert.InRange(second, 0, 239);
				Assert.NotEqual(first, second);
				App.Raise(logo, "OnMouseUp", App.Tap(5, 5));
			}));
			Assert.Equal(DialogResult.OK, about.DialogResult);
		}

		/// <summary>Lets the About timer tick once; returns the first x of the bike on the middle row of the 240x319 frame, or -1.</summary>
		static int BikeOnNextTick(Form about, PictureBox logo)
		{
			int bikeX = App.Get<int>(about, "bikeX");
			DateTime until = DateTime.Now.AddSeconds(5);
			while (App.Get<int>(about, "bikeX") == bikeX && DateTime.Now < until)
			{
				Application.DoEvents();
			}
			Bitmap frame = (Bitmap)logo.Image;
			Assert.Equal(new Size(240, 319), frame.Size);
			return Enumerable.Range(0, frame.Width).Where(x => frame.GetPixel(x, frame.Height / 2).R < 100).DefaultIfEmpty(-1).First();
		}

		[Fact]
		public void FileExit_AsksAndEndsTheProgramOnlyOnYes()
		{
			frmMain main = App.Main;
			App.Ui(() => App.Dialog(() => Click("menuExit"), box =>
			{
				Assert.Equal("Exit", box.Text);
				App.Press(box, "No");
			}));
			Assert.False(main.IsDisposed);
			Assert.True(App.ProgramThread.IsAlive);
			App.Ui(() => App.Dialog(() => Click("menuExit"), box => App.Press(box, "Yes")));
			Assert.True(App.ProgramThread.Join(10000));
		}
	}
}
