using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace CopyLayer
{
	public partial class CopyLayer
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeControls()
		{
			this.panel1 = new Panel { Location = new Point(0, 0), Size = new Size(528, 60) };
			this.panel2 = new Panel { Location = new Point(0, 60), Size = new Size(528, 36) };
			this.panel3 = new Panel { Location = new Point(0, 96), Size = new Size(528, 36) };
			this.panel4 = new Panel { Location = new Point(0, 132), Size = new Size(528, 64) };
			this.panel5 = new Panel { Location = new Point(0, 196), Size = new Size(264, 90) };
			this.panel6 = new Panel { Location = new Point(264, 196), Size = new Size(264, 90) };
			this.panelCanvas = new LayoutCanvas { Location = new Point(0, 286), Size = new Size(528, 180), BorderStyle = BorderStyle.FixedSingle };
			this.panel7 = new Panel { Location = new Point(0, 466), Size = new Size(528, 156) };
			Panel[] panels = new Panel[] { this.panel1, this.panel2, this.panel3, this.panel4, this.panel5, this.panel6, this.panelCanvas, this.panel7 };
			foreach (Panel panel in panels)
			{
				panel.SuspendLayout();
			}
			this.label1 = new Label { Location = new Point(12, 10), AutoSize = true, Text = "第一框尺寸 X / Y" };
			this.labelFirstSizeX = new Label { Location = new Point(150, 10), Size = new Size(100, 20) };
			this.labelFirstSizeY = new Label { Location = new Point(260, 10), Size = new Size(100, 20) };
			this.label2 = new Label { Location = new Point(12, 34), AutoSize = true, Text = "第二框尺寸 X / Y" };
			this.labelSecondSizeX = new Label { Location = new Point(150, 34), Size = new Size(100, 20) };
			this.labelSecondSizeY = new Label { Location = new Point(260, 34), Size = new Size(100, 20) };
			this.panel1.Controls.AddRange(new Control[] { this.label1, this.labelFirstSizeX, this.labelFirstSizeY, this.label2, this.labelSecondSizeX, this.labelSecondSizeY });
			this.comboMode = new ComboBox { Location = new Point(12, 6), Size = new Size(120, 23), DropDownStyle = ComboBoxStyle.DropDownList, Items = { "模式一", "模式二" } };
			this.label3 = new Label { Location = new Point(150, 9), AutoSize = true, Text = "分栏宽度" };
			this.textColumnWidth = new TextBox { Location = new Point(230, 6), Size = new Size(80, 23) };
			this.label5 = new Label { Location = new Point(330, 9), AutoSize = true, Text = "料高" };
			this.textMaterialHeight = new TextBox { Location = new Point(400, 6), Size = new Size(80, 23) };
			this.panel2.Controls.AddRange(new Control[] { this.comboMode, this.label3, this.textColumnWidth, this.label5, this.textMaterialHeight });
			this.comboType = new ComboBox { Location = new Point(12, 6), Size = new Size(120, 23), DropDownStyle = ComboBoxStyle.DropDownList, Items = { "类型一", "类型二", "类型三", "类型四" } };
			this.label4 = new Label { Location = new Point(150, 9), AutoSize = true, Text = "偏移" };
			this.textOffset = new TextBox { Location = new Point(230, 6), Size = new Size(80, 23), Text = "0" };
			this.panel3.Controls.AddRange(new Control[] { this.comboType, this.label4, this.textOffset });
			this.checkColorSteel = new CheckBox { Location = new Point(12, 6), AutoSize = true, Text = "彩钢" };
			this.checkReflectFirst = new CheckBox { Location = new Point(150, 6), AutoSize = true, Text = "第一短边贴反射" };
			this.checkReflectSecond = new CheckBox { Location = new Point(330, 6), AutoSize = true, Text = "第二短边贴反射" };
			this.textShortEdgeLength = new TextBox { Location = new Point(230, 34), Size = new Size(80, 23), Text = "0" };
			this.textShortEdgeCut = new TextBox { Location = new Point(400, 34), Size = new Size(80, 23), Text = "0" };
			this.panel4.Controls.AddRange(new Control[] { this.checkColorSteel, this.checkReflectFirst, this.checkReflectSecond, new Label { Location = new Point(150, 37), AutoSize = true, Text = "短边长度" }, this.textShortEdgeLength, new Label { Location = new Point(330, 37), AutoSize = true, Text = "短边裁切" }, this.textShortEdgeCut });
			this.listBox1 = new ListBox { Dock = DockStyle.Fill };
			this.panel5.Controls.Add(this.listBox1);
			this.listNeedle = new ListBox { Dock = DockStyle.Fill, Items = { 1, 2, 3, 4 } };
			this.panel6.Controls.Add(this.listNeedle);
			this.button1 = new Button { Location = new Point(12, 10), Size = new Size(116, 34), Text = "应用" };
			this.button2 = new Button { Location = new Point(140, 10), Size = new Size(116, 34), Text = "半自动" };
			this.button3 = new Button { Location = new Point(268, 10), Size = new Size(116, 34), Text = "读取尺寸" };
			this.button4 = new Button { Location = new Point(396, 10), Size = new Size(116, 34), Text = "任务列表" };
			this.button5 = new Button { Location = new Point(12, 56), Size = new Size(116, 34), Text = "短边报告" };
			this.button6 = new Button { Location = new Point(140, 56), Size = new Size(116, 34), Text = "偏差" };
			this.button7 = new Button { Location = new Point(268, 56), Size = new Size(116, 34), Text = "绘制排版" };
			this.button8 = new Button { Location = new Point(396, 56), Size = new Size(116, 34), Text = "清除" };
			this.button9 = new Button { Location = new Point(12, 102), Size = new Size(116, 34), Text = "刷新" };
			this.button10 = new Button { Location = new Point(140, 102), Size = new Size(116, 34), Text = "控制" };
			this.button11 = new Button { Location = new Point(268, 102), Size = new Size(116, 34), Text = "解除控制" };
			this.button1.Click += this.ApplyButton_Click;
			this.button2.Click += this.SemiautoButton_Click;
			this.button3.Click += this.ReadSizeButton_Click;
			this.button4.Click += this.JobListButton_Click;
			this.button5.Click += this.ShortEdgeReportButton_Click;
			this.button6.Click += this.DeviationButton_Click;
			this.button7.Click += this.DrawLayoutButton_Click;
			this.button8.Click += this.ClearButton_Click;
			this.button9.Click += this.RefreshButton_Click;
			this.button10.Click += this.TakeControlButton_Click;
			this.button11.Click += this.ReleaseControlButton_Click;
			this.comboMode.SelectedIndexChanged += this.ModeCombo_SelectedIndexChanged;
			this.panel7.Controls.AddRange(new Control[] { this.button1, this.button2, this.button3, this.button4, this.button5, this.button6, this.button7, this.button8, this.button9, this.button10, this.button11 });
			base.Controls.AddRange(panels);
		}

		private Button button9;

		private Button button10;

		private Button button11;
	}
}
