/*
 * Drives the main CopyLayer window through its private controls by field name, then checks what
 * the Gencom calls print, the texts of the modal forms Modals closes, the canvas state or the
 * files written. Each test starts from HostTest's sample job: two equipment names, two frames and
 * four points at (±10, ±20).
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace CopyLayer.Tests
{
	public class MainWindowTests : HostTest
	{
		/// <summary>
		/// Field initializers run before the HostTest constructor, so the window is built before
		/// the sample job is loaded; Show runs after it.
		/// </summary>
		private readonly CopyLayer form = new CopyLayer();

		public MainWindowTests()
		{
			this.form.Show();
		}

		private void Type(string box, string text)
		{
			HostTest.Field<TextBox>(this.form, box).Text = text;
		}

		private void Tick(string box, bool value)
		{
			HostTest.Field<CheckBox>(this.form, box).Checked = value;
		}

		[Fact]
		public void StartNeedsAJobFileAndThenRunsTheMainWindow()
		{
			this.form.Dispose();
			MethodInfo main = Assembly.Load("Startup").GetType("Startup.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
			main.Invoke(null, new object[] { new string[0] });
			Assert.Empty(Application.OpenForms);
			// all makes Modals close non-modal forms too, so a window Main opens is recorded and
			// closed.
			using (Modals modals = new Modals(null, true))
			{
				main.Invoke(null, new object[] { new string[] { "job.txt" } });
				Assert.Equal(new string[] { "一度已存在" }, modals.Texts);
			}
		}

		[Fact]
		public void ReadSizeShowsBothFrames()
		{
			HostTest.Click(this.form, "button3");
			string[] labels = { "labelFirstSizeX", "labelFirstSizeY", "labelSecondSizeX", "labelSecondSizeY" };
			Assert.Equal(new string[] { "120.500", "80.250", "60.000", "40.125" }, labels.Select(name => HostTest.Field<Label>(this.form, name).Text));
			// One frame and no points, so reading sizes gives a message instead.
			HostTest.LoadJob("frame 1 2");
			using (Modals modals = new Modals())
			{
				HostTest.Click(this.form, "button3");
				Assert.Equal(new string[] { "请先读取长度后重试" }, modals.Texts);
			}
		}

		[Fact]
		public void ApplyPagesTheJobOpensTheJobListAndReloadsTheJob()
		{
			// act loads a two-point job while the form Apply opens is still up, so the second
			// Apply shows whether the window reloaded it.
			using (Modals modals = new Modals(dialog => HostTest.LoadJob("point 1 2", "point 3 4")))
			{
				this.Type("textShortEdgeLength", "");
				HostTest.Click(this.form, "button1");
				Assert.Equal(new string[] { "新建任务" }, modals.Texts);
				Assert.Equal(4, this.Lines().Length);
				// No reflect box is ticked, so each point goes out unchanged; index 3 is (-10,
				// -20).
				Assert.Equal("LpcTrServer 3: original -10.000 -20.000 corrected -10.000 -20.000 False", this.Lines()[3]);
				this.Output.GetStringBuilder().Clear();
				HostTest.Click(this.form, "button1");
				Assert.Equal(new string[] { "LpcTrServer 0: original 1.000 2.000 corrected 1.000 2.000 False", "LpcTrServer 1: original 3.000 4.000 corrected 3.000 4.000 False" }, this.Lines());
			}
		}

		[Fact]
		public void ApplyCorrectsTheShortEdgesAndPagesColourSteel()
		{
			using (Modals modals = new Modals())
			{
				HostTest.Click(this.form, "button3");
				this.Type("textShortEdgeLength", "");
				this.Tick("checkReflectFirst", true);
				// With the length empty this Apply stops at a message.
				HostTest.Click(this.form, "button1");
				Assert.Equal(new string[] { "请先输入数值后重试" }, modals.Texts);
				this.Type("textShortEdgeLength", "20");
				this.Type("textShortEdgeCut", "1.5");
				HostTest.Click(this.form, "button1");
				this.Tick("checkReflectFirst", false);
				this.Tick("checkReflectSecond", true);
				HostTest.Click(this.form, "button1");
				this.Tick("checkReflectSecond", false);
				this.Tick("checkColorSteel", true);
				HostTest.Click(this.form, "button1");
			}
			string[] lines = this.Lines();
			// Each later Apply prints four lines, so indexes 2, 6 and 10 are (10, -20) in each:
			// the first reflect gives -20 + 1.5 = -18.5, the second -20 + 2 × 1.5 = -17, and
			// colour steel keeps -20 and prints its two flags.
			Assert.Equal("LpcTrServer 2: original 10.000 -20.000 corrected 10.000 -18.500 False", lines[2]);
			Assert.Equal("LpcTrServer 2: original 10.000 -20.000 corrected 10.000 -17.000 False", lines[6]);
			Assert.Equal("LpcTrColorSteelServer 彩钢 2: original 10.000 -20.000 corrected 10.000 -20.000 True False", lines[10]);
		}

		[Fact]
		public void ShortEdgeReportWritesFiniteRatios()
		{
			this.Type("textShortEdgeLength", "20");
			this.Type("textShortEdgeCut", "1.5");
			HostTest.Click(this.form, "button5");
			// Only plain digits match, so an infinite or NaN ratio drops the count below four.
			MatchCollection ratios = Regex.Matches(File.ReadAllText("CuQie.txt"), @"变化比例  (-?[\d.]+):(-?[\d.]+)");
			Assert.Equal(4, ratios.Count);
			Assert.All(ratios.Cast<Match>().SelectMany(m => new double[] { double.Parse(m.Groups[1].Value), double.Parse(m.Groups[2].Value) }), ratio => Assert.InRange(ratio, 50.0, 150.0));
		}

		[Fact]
		public void DeviationShowsTheRootMeanSquareOfTheOffsets()
		{
			using (Modals modals = new Modals())
			{
				HostTest.Click(this.form, "button6");
				Assert.Equal(new string[] { "31.872" }, modals.Texts);
			}
		}

		[Fact]
		public void DrawLayoutKeepsTheMarksAndClearEmptiesThem()
		{
			LayoutCanvas canvas = HostTest.Field<LayoutCanvas>(this.form, "panelCanvas");
			HostTest.Click(this.form, "button3");
			HostTest.Field<ListBox>(this.form, "listNeedle").SelectedIndex = 0;
			this.Type("textColumnWidth", "50");
			this.Type("textOffset", "5");
			this.Type("textMaterialHeight", "20");
			HostTest.Click(this.form, "button7");
			// Four x, y pairs; the canvas scales its lines by the largest mark, 110, and draws the
			// 0 mark at the left edge.
			Assert.Equal(new double[] { 0.0, 110.0, 80.0, 60.0 }, canvas.Marks);
			Assert.Equal(8, canvas.Positions.Count);
			HostTest.Click(this.form, "button8");
			Assert.Null(canvas.Marks);
			Assert.Equal("", HostTest.Field<Label>(this.form, "labelFirstSizeX").Text);
		}

		[Fact]
		public void ControlCanBeTakenAndReleasedOnlyOnce()
		{
			using (Modals modals = new Modals())
			{
				// Only the second take and the second release show a message. The held flag is
				// static and LoadJob leaves it, so the test ends with control released.
				HostTest.Click(this.form, "button10");
				HostTest.Click(this.form, "button10");
				HostTest.Click(this.form, "button11");
				HostTest.Click(this.form, "button11");
				Assert.Equal(new string[] { "控制失败", "解除控制失败" }, modals.Texts);
			}
		}

		[Fact]
		public void ModeOneLocksTheSecondReflectOptionAndTheNeedles()
		{
			CheckBox second = HostTest.Field<CheckBox>(this.form, "checkReflectSecond");
			ListBox needles = HostTest.Field<ListBox>(this.form, "listNeedle");
			ComboBox mode = HostTest.Field<ComboBox>(this.form, "comboMode");
			second.Checked = true;
			// Index 1 must also clear the tick; index 0 only has to re-enable.
			mode.SelectedIndex = 1;
			Assert.False(second.Checked || second.Enabled || needles.Enabled);
			mode.SelectedIndex = 0;
			Assert.True(second.Enabled && needles.Enabled);
		}

		[Fact]
		public void RefreshReadsTheHostsCurrentJob()
		{
			// The job is loaded after Show, so the single Apply line shows the refresh re-read the
			// job.
			HostTest.LoadJob("point 1 2");
			HostTest.Click(this.form, "button9");
			using (new Modals())
			{
				HostTest.Click(this.form, "button1");
			}
			Assert.Equal(new string[] { "LpcTrServer 0: original 1.000 2.000 corrected 1.000 2.000 False" }, this.Lines());
		}

		[Fact]
		public void SemiautoPagesTheJobAsItStandsAndStaysOpenOnFailure()
		{
			bool open = true;
			// act runs on the dialog's loop, clicks its button and notes whether the dialog is
			// still visible.
			using (Modals modals = new Modals(dialog =>
			{
				if (dialog is SemiautoCopyToLayer)
				{
					HostTest.Click(dialog, "button1");
					open = dialog.Visible;
				}
			}))
			{
				HostTest.Click(this.form, "button2");
				Assert.False(open);
				Assert.Equal("LpcTrServer 3: original -10.000 -20.000 corrected -10.000 -20.000 True", this.Lines()[3]);
				// With no points the stub's LpcTrServer returns zero, so the dialog stays open
				// behind its message.
				HostTest.LoadJob("equipment 一号机");
				HostTest.Click(this.form, "button2");
				Assert.True(open);
				Assert.Equal(new string[] { "半自动分页", "半自动分页", "一度已存在分页失败" }, modals.Texts);
			}
		}

		[Fact]
		public void ErrorPathsShowTheirMessages()
		{
			// Three points and no frames: each click below ends in one message, in the asserted
			// order, and none pages or writes the report.
			HostTest.LoadJob("point 1 2", "point 3 4", "point 5 6");
			using (Modals modals = new Modals())
			{
				this.Tick("checkReflectFirst", true);
				this.Tick("checkReflectSecond", true);
				HostTest.Click(this.form, "button1");
				this.Tick("checkReflectSecond", false);
				HostTest.Click(this.form, "button1");
				HostTest.Click(this.form, "button3");
				HostTest.Click(this.form, "button1");
				this.Type("textShortEdgeLength", "");
				// textShortEdgeCut still holds the designer's "0", so the next report click meets
				// a zero cut.
				HostTest.Click(this.form, "button5");
				this.Type("textShortEdgeLength", "20");
				HostTest.Click(this.form, "button5");
				// listNeedle starts unselected and the column width and material height boxes
				// empty; each draw after filling one shows the next message, and index 1 of
				// comboMode repeats the last.
				HostTest.Click(this.form, "button7");
				HostTest.Field<ListBox>(this.form, "listNeedle").SelectedIndex = 0;
				HostTest.Click(this.form, "button7");
				this.Type("textColumnWidth", "50");
				HostTest.Click(this.form, "button7");
				HostTest.Field<ComboBox>(this.form, "comboMode").SelectedIndex = 1;
				HostTest.Click(this.form, "button7");
				Assert.Equal(new string[] { "短边裁切贴反射只能勾选以下一项", "请读取当前任务尺寸标注点位后重试", "请先读取长度后重试", "请读取长边却别，再进行短边裁切操作", "请先输入数值后重试", "短边裁切为0不进行此操作", "请选择分针编号后重试", "请输入分栏宽度后重试", "请输入料高后重试", "请输入料高后重试" }, modals.Texts);
			}
			Assert.False(File.Exists("CuQie.txt"));
			Assert.Empty(this.Lines());
		}
	}
}
