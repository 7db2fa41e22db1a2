/*
 * Runs the WinForms program end to end. Each test copies the data folder into a fresh temp
 * directory and starts Main on its own STA thread with that directory as the current one. It then
 * dismisses any named message boxes and waits for the visible Form1. Controls are found by name
 * and touched only through form.Invoke or BeginInvoke, so all work happens on the program's UI
 * thread. Close shuts the form, joins the thread and closes the static Data stream, because the
 * test process keeps running. Parallel runs are disabled because the tests share the process-wide
 * current directory and Application.OpenForms.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CallsignLookup.Tests
{
	// Drives the program as its user does: Main started in a folder that holds the data files,
	// then the form's own buttons and keys. Each test works in a copy of stubs/data.
	public class FormTests : IDisposable
	{
		/// <summary>
		/// Caption of the warning box that a start before Update Data shows twice, as the
		/// Start(Missing, Missing) calls expect.
		/// </summary>
		const string Missing = "File not Found Error";
		/// <summary>
		/// xUnit builds a new instance per test, so each test gets its own random folder.
		/// </summary>
		readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Thread program;
		Form1 form;

		public FormTests()
		{
			Directory.CreateDirectory(dir);
			// Copies only the top-level files of the data folder next to the test assembly;
			// subfolders are not copied.
			foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data")))
				File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
		}

		public void Dispose()
		{
			// Skipped when the test already called Close, because the program thread has then
			// finished.
			if (program != null && program.IsAlive) Close();
		}

		// Starts Main, closes the warning boxes named, and waits for the form.
		void Start(params string[] warnings)
		{
			// Set before the thread starts so Main finds the copied files.
			Environment.CurrentDirectory = dir;
			MethodInfo main = typeof(Form1).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
			program = new Thread(() => main.Invoke(null, null));
			// WinForms windows and message boxes need a single-threaded apartment.
			program.SetApartmentState(ApartmentState.STA);
			program.Start();
			// The boxes are dismissed in the given order, each waited for in turn, before the form
			// itself is looked for.
			foreach (string caption in warnings) Dismiss(caption);
			form = (Form1)WaitFor(f => f is Form1 && f.Visible);
		}

		// Closes the form, and the database stream as the program's exit does: this process goes on.
		void Close()
		{
			// Close must run on the thread that owns the form; Join then waits for Main to return
			// once its message loop ends.
			form.Invoke((Action)form.Close);
			program.Join();
			// Data is a static non-public field of Form1, read by reflection.
			Stream data = (Stream)typeof(Form1).GetField("Data", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
			if (data != null) data.Close();
		}

		// Update Data through its button on a first start, then exit as the program asks.
		string[] UpdateData()
		{
			Start(Missing, Missing);
			string[] report = On(() =>
			{
				// Tab index 1 is the Update Data page.
				Get<System.Windows.Forms.TabControl>("tabControl1").SelectedIndex = 1;
				Get<System.Windows.Forms.Button>("UpdateData").PerformClick();
				// The list lines are read inside the same Invoke, while the form is still open.
				return Get<System.Windows.Forms.ListBox>("listBox1").Items.Cast<object>().Select(o => o.ToString()).ToArray();
			});
			Close();
			return report;
		}

		static System.Windows.Forms.Form WaitFor(Func<System.Windows.Forms.Form, bool> match)
		{
			// 300 tries at 100 ms gives about 30 seconds before the timeout.
			for (int i = 0; i < 300; i++)
			{
				System.Windows.Forms.Form found = null;
				try { found = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(match); }
				catch (InvalidOperationException) {}
				if (found != null) return found;
				Thread.Sleep(100);
			}
			throw new TimeoutException("No such window.");
		}

		// Waits for the message box with this caption and presses its button.
		static void Dismiss(string caption)
		{
			System.Windows.Forms.Form box = WaitFor(f => !(f is Form1) && f.Visible && f.Text == caption);
			// Invoke runs Close on the thread that owns the box.
			box.Invoke((Action)box.Close);
		}

		T On<T>(Func<T> action) { return (T)form.Invoke(action); }

		T Get<T>(string name) where T : System.Windows.Forms.Control
		{
			// Searches nested controls and takes the first match; an unknown name throws on the
			// empty array.
			return (T)form.Controls.Find(name, true)[0];
		}

		string Text(string name) { return On(() => Get<System.Windows.Forms.Control>(name).Text); }

		// Enters the home location (unless told not to) and the call, then presses Look Up, or Enter in the call sign box.
		void Look(string call, bool enter = false, string warning = null, bool home = true)
		{
			Action look = () =>
			{
				Get<System.Windows.Forms.TabControl>("tabControl1").SelectedIndex = 0;
				if (home)
				{
					Get<System.Windows.Forms.TextBox>("Lat0").Text = "40.0";
					Get<System.Windows.Forms.TextBox>("Lon0").Text = "-75.0";
				}
				System.Windows.Forms.TextBox box = Get<System.Windows.Forms.TextBox>("CallSign");
				box.Text = call;
				// Raises KeyPress with a carriage return by reflection, so CallSign_KeyPress sees
				// the same event a typed Enter would raise.
				if (enter)
					typeof(System.Windows.Forms.Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic)
						.Invoke(box, new object[] { new System.Windows.Forms.KeyPressEventArgs('\r') });
				else
					Get<System.Windows.Forms.Button>("LookUpCall").PerformClick();
			};
			if (warning == null)
			{
				form.Invoke(look);
				return;
			}
			// A warning box blocks the delegate on the UI thread until it closes, so BeginInvoke
			// lets this thread dismiss it before EndInvoke waits.
			IAsyncResult done = form.BeginInvoke(look);
			Dismiss(warning);
			form.EndInvoke(done);
		}

		void AssertFields(params string[] nameValue)
		{
			// Arguments come in name, value pairs; the name is put in both strings so a failure
			// shows which field differed.
			for (int i = 0; i < nameValue.Length; i += 2)
				Assert.Equal(nameValue[i] + "=" + nameValue[i + 1], nameValue[i] + "=" + Text(nameValue[i]));
		}

		[Fact]
		public void Start_WarnsUntilUpdateData_ThenOpensWithItsVersion()
		{
			UpdateData();
			// The second start follows Update Data, so no warnings are expected.
			Start();
			Assert.Equal("CallsignLookup Version " + typeof(Form1).Assembly.GetName().Version, Text("lblVersion"));
		}

		[Fact]
		public void UpdateData_CountsTheCallsAndIndexesEachRecordAtItsOwnOffset()
		{
			string[] report = UpdateData();
			Assert.Contains("       5 calls. Dropped", report);
			Assert.Contains("       1 inactive calls, leaving", report);
			Assert.Contains("       4 active calls in database. ", report);
			byte[] data = File.ReadAllBytes(Path.Combine(dir, "CallsignLookup.txt"));
			string[][] index = File.ReadAllLines(Path.Combine(dir, "CallsignLookup.idx")).Select(l => l.Split('|')).ToArray();
			Assert.Equal(new[] { "AA3VC", "K1ABC", "KC2PO", "N0ZIP" }, index.Select(e => e[0]));
			foreach (string[] entry in index)
				Assert.Equal(entry[0] + "|", System.Text.Encoding.ASCII.GetString(data, int.Parse(entry[1]), entry[0].Length + 1));

			Start();
			Look("KC2PO");
			AssertFields("Entity", "Garcia, Luis", "Address", "POB 123", "City", "New York", "Zip", "10001");
		}

		[Fact]
		public void LookUp_UsCall_ByButtonOrEnter_FillsEveryField()
		{
			UpdateData();
			Start();
			// The call is typed in lower case and expected back in upper case.
			Look("aa3vc");
			AssertFields("CallSign", "AA3VC", "Entity", "Lee, Ann M", "GrantDate", "09/20/2023", "ExpireDate", "09/20/2033",
				"Address", "10 Elm St, POB 45", "City", "Philadelphia", "State", "PA", "Zip", "19103",
				"Class", "E", "PrevCallSign", "N3QRS", "PrevClass", "E", "Vanity", "Yes");
			Look("k1abc", enter: true);
			AssertFields("Entity", "Smith, John A", "PrevCallSign", "KA1XYZ", "PrevClass", "G", "Vanity", "No");

			// An empty call and an unknown call each raise their own warning; the unknown call
			// leaves Entity blank.
			Look("", warning: "Callsign Entry Error");
			Look("W1OLD", warning: "Call Not Found Error");
			AssertFields("Entity", "");
		}

		[Fact]
		public void LookUp_ZipFromHome_GivesGridSquareDistanceAndHeading()
		{
			UpdateData();
			Start();
			// No home location yet: the grid square alone.
			Look("K1ABC", home: false);
			AssertFields("Lat0", "", "County", "Hartford, Gridsquare = FN31PQ", "Distance", "", "Heading", "");

			Look("K1ABC");
			// From 40N 75W to 41.687N 72.73W: 166.3 statute miles at 44.8 degrees.
			AssertFields("County", "Hartford, Gridsquare = FN31PQ", "Distance", "Distance\n166 miles", "Heading", "Heading\n45 degrees");

			// Expects a box whose caption is empty, and no county or distance afterwards.
			Look("N0ZIP", warning: "");
			AssertFields("City", "Boulder", "County", "", "Distance", "");
		}

		[Fact]
		public void LookUp_CanadianCall_PersonOrClub()
		{
			UpdateData();
			Start();
			Look("va3xyz");
			AssertFields("Entity", "Jane Doe", "Address", "100 Queen St", "City", "Toronto", "State", "ON", "Zip", "M5H 2N2", "Class", "A B");
			Look("VE3CLB");
			AssertFields("Entity", "Ottawa Valley Radio Club Amateur Radio Station", "Address", "50 Bank St",
				"City", "Ottawa", "State", "ON", "Zip", "K1P 5N2", "Class", "A B C");

			Look("VA1AAA", warning: "Not Found Error");
			Look("VE9ZZZ", warning: "Not Found Error");
			Close();
			// The program is closed first, then started again without this file.
			File.Delete(Path.Combine(dir, "AMATEUR.RPT"));
			Start();
			Look("VA3XYZ", warning: "No Canadian Data Error");
		}

		[Fact]
		public void HomeLocation_IsSavedOnCloseAndRestoredAtStart()
		{
			Start(Missing, Missing);
			On(() =>
			{
				Get<System.Windows.Forms.TextBox>("Lat0").Text = "41.7";
				Get<System.Windows.Forms.TextBox>("Lon0").Text = "-72.7";
				// Returns the assignment's value only because On needs a result.
				return form.Location = new System.Drawing.Point(200, 150);
			});
			Close();
			Start(Missing, Missing);
			AssertFields("Lat0", "41.7", "Lon0", "-72.7");
			Assert.Equal(new System.Drawing.Point(200, 150), On(() => form.Location));
		}

		[Fact]
		public void Help_PageIsInTheProgramsFolder()
		{
			// CodeBase is a URI; LocalPath turns it into the folder that holds the program.
			string folder = Path.GetDirectoryName(new Uri(typeof(Form1).Assembly.CodeBase).LocalPath);
			Assert.Contains("Update Data", File.ReadAllText(Path.Combine(folder, "Help/FccData.htm")));
		}
	}
}
