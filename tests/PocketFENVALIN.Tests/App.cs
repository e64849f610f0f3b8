using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PocketFENVALIN;
using Xunit;

// Windows Forms under Mono wants one UI thread at a time: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PocketFENVALIN.Tests
{
	/// <summary>
	/// The program started as a user starts it, frmMain.Main on a thread of its own, and the means
	/// to reach its private controls and to answer the dialogs it opens.
	/// </summary>
	static class App
	{
		static frmMain main;
		public static Thread ProgramThread;
		/// <summary>The tab that the program showed when it had loaded.</summary>
		public static string StartTab;

		/// <summary>The running main window; the program is started again after a test ended it.</summary>
		public static frmMain Main
		{
			get
			{
				if (main == null || main.IsDisposed)
				{
					Start();
				}
				return main;
			}
		}

		static void Start()
		{
			MethodInfo entry = typeof(frmMain).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
			ProgramThread = new Thread(() => entry.Invoke(null, null));
			ProgramThread.SetApartmentState(ApartmentState.STA);
			ProgramThread.Start();
			DateTime until = DateTime.Now.AddSeconds(60);
			// Load is done once the lists are filled and the splash is gone. The message box that
			// LoadFENVALIN shows on days outside the race is answered meanwhile.
			while (!Loaded())
			{
				Assert.True(DateTime.Now < until, "frmMain did not load");
				foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !(f is frmMain) && !(f is frmSplash)).ToList())
				{
					box.Invoke(new MethodInvoker(box.Close));
				}
				Thread.Sleep(100);
			}
			main.Invoke(new MethodInvoker(delegate { StartTab = Get<TabControl>(main, "tabControl1").SelectedTab.Text; }));
		}

		static bool Loaded()
		{
			main = Application.OpenForms.OfType<frmMain>().FirstOrDefault();
			return main != null && Get<ListView>(main, "lvMountains").Items.Count > 0
				&& typeof(frmMain).GetField("splash", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null) == null;
		}

		public static T Get<T>(object owner, string field)
		{
			return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		public static void Set(object owner, string field, object value)
		{
			owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(owner, value);
		}

		/// <summary>Calls a protected On... method of a control, as the control does for a user's input.</summary>
		public static void Raise(Control control, string method, EventArgs e)
		{
			typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
		}

		public static MouseEventArgs Tap(int x, int y)
		{
			return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
		}

		/// <summary>Runs action on the program's UI thread.</summary>
		public static void Ui(Action action)
		{
			Exception failure = null;
			Main.Invoke(new MethodInvoker(delegate
			{
				try { action(); }
				catch (Exception e) { failure = e; }
			}));
			if (failure != null)
			{
				throw new Exception(failure.Message, failure);
			}
		}

		/// <summary>
		/// On the UI thread: open shows a modal dialog; the dialog is handed to answer once it is up,
		/// then closed if answer left it open. Returns the dialog, or fails if none came up.
		/// </summary>
		public static Form Dialog(Action open, Action<Form> answer)
		{
			Form dialog = null;
			Exception failure = null;
			Form[] before = Application.OpenForms.Cast<Form>().ToArray();
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => !before.Contains(f) && f.Visible);
				if (dialog == null)
				{
					return;
				}
				timer.Stop();
				try { answer(dialog); }
				catch (Exception e) { failure = e; }
				if (!dialog.IsDisposed && dialog.Visible)
				{
					dialog.Close();
				}
			};
			timer.Start();
			try
			{
				open();
			}
			finally
			{
				timer.Dispose();
			}
			if (failure != null)
			{
				throw new Exception(failure.Message, failure);
			}
			Assert.NotNull(dialog);
			return dialog;
		}

		/// <summary>Clicks the message box's button that reads text.</summary>
		public static void Press(Form box, string text)
		{
			box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();
		}
	}
}
