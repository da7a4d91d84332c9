/*
 * A Windows Forms dialog that reads a set of transforms from the Gencom engine into tif. It can
 * scale that set along y for one short edge and then submits it through the engine. It also draws
 * mark layouts, writes a short-edge change report and shows an RMS deviation. RefreshData reloads
 * tif and its list copy matrices on Load, on the refresh button and after each job-list dialog
 * closes. The short-edge options need pFrame to hold exactly four rows first. LPCMatrix,
 * ComputePositions and ToPositions are the shared helpers behind the apply, report, deviation and
 * layout handlers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using XdCAM;

namespace CopyLayer
{
	public partial class CopyLayer : global::System.Windows.Forms.Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CopyLayer()
		{
			this.InitializeComponent();
			
			// This caption replaces the one set in InitializeComponent. Index 0 of comboMode is
			// the mode that requires a needle choice before drawing.
			Text = "一度已存在";
			this.comboMode.SelectedIndex = 0;
			this.comboType.SelectedIndex = 0;
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyButton_Click(object o,EventArgs s)
		{
			bool reflectSecond = this.checkReflectSecond.Checked;
			bool reflectFirst = this.checkReflectFirst.Checked;
			bool colorSteel = this.checkColorSteel.Checked;
			// Reflect-first and reflect-second cannot be used together. Colour-steel can be
			// combined with either of them or used alone.
			if (reflectSecond && reflectFirst)
			{
				MessageBox.Show("短边裁切贴反射只能勾选以下一项");
				return;
			}
			
			// Any of the three options needs the frame points loaded first. A null or empty pFrame
			// is rejected, and so is any row count other than four, before anything is sent.
			if (reflectFirst || colorSteel || reflectSecond)
			{
				if (this.gencom.pFrame == null || this.gencom.pFrame.GetLength(0) ==0) {
					MessageBox.Show("请读取当前任务尺寸标注点位后重试");
					return;
				}
				if (this.gencom.pFrame.GetLength(0) != 4)
				{
					MessageBox.Show("请读取长边却别，再进行短边裁切操作");
					return;
				}
			}
			
			// Both start as the same tif. Only corrected takes the short-edge matrices, so original
			// stays the value read from tif.
			Mat corrected = this.tif;
			Mat original = this.tif;
			
			// Only the reflect options read the short-edge boxes.
			if ((reflectFirst || reflectSecond) && (this.textShortEdgeLength.Text == "" || this.textShortEdgeCut.Text == ""))
			{
				MessageBox.Show("请先输入数值后重试");
				return;
			}
			// The boxes are only checked for emptiness, so text that is not a number makes Convert
			// throw. Length stays 0 when neither reflect box is ticked, and in that case it is
			// never read.
			int shortEdgeLength = (reflectFirst || reflectSecond) ? Convert.ToInt32(this.textShortEdgeLength.Text) : 0;
			if (reflectFirst)
			{
				double cut = Convert.ToDouble(this.textShortEdgeCut.Text);
				// Side 0 anchors the scale at y = 0. With length 100 and cut 5, each y becomes
				// 0.95·y, so the far edge moves from 100 to 95.
				Mat firstCorrection = this.LPCMatrix(0, shortEdgeLength, cut);
				corrected = Generic.Multiply(corrected, firstCorrection);
			}
			if(reflectSecond){
				double cut = Convert.ToDouble(this.textShortEdgeCut.Text);
				// Side 1 anchors the scale at y = length. With length 100 and cut 5, y = 100 stays
				// at 100 and y = 0 moves to 5.
				Mat secondCorrection = this.LPCMatrix(1, shortEdgeLength, cut);
				corrected = Generic.Multiply(corrected, secondCorrection);
			}
			// Colour-steel selects a different engine call. Both calls signal failure with 0, and
			// on failure the job dialog and the reload are skipped.
			if (colorSteel)
			{
				if (this.gencom.LpcTrColorSteelServer(corrected, original, true,false)==0) {
					MessageBox.Show("一度已存在分页失败");
					return;
				}
			}
			else
			{

				if (this.gencom.LpcTrServer(corrected, original,false)==0) {
					MessageBox.Show("一度已存在分页失败");
					return;
				}
			}
			// The dialog is opened modally, so the reload below waits until it is closed.
			JobListForm jobListForm = new JobListForm();
			jobListForm.ShowDialog();
			// Invoke from the UI thread runs ReloadJob synchronously. This re-reads tif and
			// matrices from the engine before the handler returns.
			base.Invoke(new EventHandler(this.ReloadJob), new object[] { o, s });
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SemiautoButton_Click(object o, EventArgs s)
		{
			SemiautoCopyToLayer semiautoCopyToLayer = new SemiautoCopyToLayer();
			semiautoCopyToLayer.StartPosition = FormStartPosition.CenterParent;
			semiautoCopyToLayer.ShowDialog(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReadSizeButton_Click(object o, EventArgs s)
		{
			// Each label shows column Origin_Size_X_00 or Origin_Size_Y_00 of row 0 or row 1 to
			// three decimals, so 12.3456 is shown as 12.346.
			DataTable dataTable = this.gencom.jhoodFrames();
			if (dataTable == null || dataTable.Rows.Count < 2)
			{
				MessageBox.Show("请先读取长度后重试");
				return;
			}
			// Rows 0 and 1 are both read, so the check above rejects a table of fewer than two
			// frames.
			this.labelFirstSizeX.Text = Convert.ToDouble(dataTable.Rows[0]["Origin_Size_X_00"]).ToString("f3");
			this.labelFirstSizeY.Text = Convert.ToDouble(dataTable.Rows[0]["Origin_Size_Y_00"]).ToString("f3");
			this.labelSecondSizeX.Text = Convert.ToDouble(dataTable.Rows[1]["Origin_Size_X_00"]).ToString("f3");
			this.labelSecondSizeY.Text = Convert.ToDouble(dataTable.Rows[1]["Origin_Size_Y_00"]).ToString("f3");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ModeCombo_SelectedIndexChanged(object o, EventArgs s)
		{
			// Mode 1 unticks reflect-second as well as disabling it. This keeps a tick left over
			// from mode 0 from reaching ApplyButton_Click unseen.
			if (this.comboMode.SelectedIndex == 1)
			{
				this.checkReflectSecond.Checked = false;
				this.checkReflectSecond.Enabled = false;
			}
			else
			{
				this.checkReflectSecond.Enabled = true;
			}
			// The needle list is usable only in mode 0. This matches DrawLayoutButton_Click, which
			// demands a needle selection only in that mode.
			if (this.comboMode.SelectedIndex == 0)
			{
				this.listNeedle.Enabled = true;
				return;
			}
			this.listNeedle.Enabled = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void JobListButton_Click(object o, EventArgs s)
		{
			JobListForm jobListForm = new JobListForm();
			jobListForm.ShowDialog();
			// The reload is a direct call here, because the handler already runs on the UI thread.
			this.ReloadJob(o, s);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShortEdgeReportButton_Click(object o, EventArgs s)
		{
			if (this.textShortEdgeLength.Text == "" || this.textShortEdgeCut.Text == "")
			{
				MessageBox.Show("请先输入数值后重试");
				return;
			}
			int num = Convert.ToInt32(this.textShortEdgeLength.Text);
			double num2 = Convert.ToDouble(this.textShortEdgeCut.Text);
			// A zero cut makes both correction matrices the identity, so the report is refused.
			// Any other value, including a negative one, is accepted.
			if (num2 == 0.0)
			{
				MessageBox.Show("短边裁切为0不进行此操作");
				return;
			}
			// mat scales about y = 0 and mat2 about y = length. Positions 0 and 3 take the inverse
			// matrix, and positions 1 and 2 take the forward matrix.
			Mat mat = this.LPCMatrix(0, num, num2);
			Mat mat2 = this.LPCMatrix(1, num, num2);
			List<Matrix> list = new List<Matrix>();
			List<Matrix> list2 = new List<Matrix>();
			// Positions at distance 0 feed the first column of ratios, and positions at distance
			// cut feed the second. ToPositions must yield at least four matrices here.
			Matrix[] array = this.ToPositions(this.ComputePositions(0.0));
			Matrix[] array2 = this.ToPositions(this.ComputePositions(num2));
			list.Add(Generic.Multiply(array[0], mat.Inverse()));
			list.Add(Generic.Multiply(array[1], mat));
			list.Add(Generic.Multiply(array[2], mat2));
			list.Add(Generic.Multiply(array[3], mat2.Inverse()));
			list2.Add(Generic.Multiply(array2[0], mat.Inverse()));
			list2.Add(Generic.Multiply(array2[1], mat));
			list2.Add(Generic.Multiply(array2[2], mat2));
			list2.Add(Generic.Multiply(array2[3], mat2.Inverse()));
			List<double> list3 = new List<double>();
			List<double> list4 = new List<double>();
			for (int i = 0; i < list.Count; i++)
			{
				// Each ratio is the length of elements 6 and 7 after correction over their length
				// before, as a percentage. For example, (0, 10) becoming (0, 9.5) gives 95.000.
				list3.Add(Math.Sqrt(Math.Pow(list[i][6], 2.0) + Math.Pow(list[i][7], 2.0)) / Math.Sqrt(Math.Pow(array[i][6], 2.0) + Math.Pow(array[i][7], 2.0)) * 100.0);
				list4.Add(Math.Sqrt(Math.Pow(list2[i][6], 2.0) + Math.Pow(list2[i][7], 2.0)) / Math.Sqrt(Math.Pow(array2[i][6], 2.0) + Math.Pow(array2[i][7], 2.0)) * 100.0);
			}
			// The path is relative, so the report is written to the current working directory and
			// replaces any earlier file of that name.
			StreamWriter streamWriter = new StreamWriter("CuQie.txt");
			List<string> list5 = new List<string>();
			list5.Add("位置1");
			list5.Add("原始位置");
			list5.Add("位置2");
			list5.Add("位置3");
			double num3 = 0.0;
			double num4 = 0.0;
			// Both maxima start at 0, so a negative or NaN ratio never becomes the maximum.
			for (int i = 0; i < 4; i++)
			{
				if (num3 < list3[i])
				{
					num3 = list3[i];
				}
				if (num4 < list4[i])
				{
					num4 = list4[i];
				}
				streamWriter.Write("{0}变化比例  {1}:{2}   ", list5[i], list3[i].ToString("f3"), list4[i].ToString("f3"));
			}
			// The largest ratio is multiplied by length as it stands: a ratio of 95 with length
			// 100 writes 9500.000.
			streamWriter.Write("短边最大变化值    {0}:{1}", (num3 * num).ToString("f3"), (num4 * num).ToString("f3"));
			// The last two entries report elements 6 and 7 of corrected positions 0 and 1, each
			// doubled.
			streamWriter.Write("长边原始数据       {0}:{1}", (list[0][6] * 2.0).ToString("f3"), (list[0][7] * 2.0).ToString("f3"));
			streamWriter.Write("短边原始数据       {0}:{1}", (list[1][6] * 2.0).ToString("f3"), (list[1][7] * 2.0).ToString("f3"));
			streamWriter.Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DeviationButton_Click(object o, EventArgs s)
		{
			// The current tif is compared against matrices from the last refresh. array[1] is the
			// reference that every residual is built around.
			List<Matrix> list = this.tif.ToList();
			Matrix[] array = this.matrices.ToArray();
			List<double> list2 = this.ComputePositions(12.19);
			int num = 0;
			List<Matrix> list3 = new List<Matrix>();
			foreach (Matrix matrix in list)
			{
				// num advances by two for each tif entry. The fourth entry (num 6) is compared
				// with array[1] directly. Every other entry is compared with its expected point
				// from list2, shifted by array[1].
				if (num == 6)
				{
					list3.Add(matrix - array[1]);
				}
				else
				{
					list3.Add(new Matrix(2, new double[]
					{
						list2[num],
						list2[num + 1]
					}) + array[1] - matrix);
				}
				num += 2;
			}
			double num2 = 0.0;
			// Only the first four residuals count, so tif needs at least four entries. The result
			// is the RMS: a squared total of 4 shows as 1.000.
			for (int i = 0; i < 4; i++)
			{
				num2 = num2 + Math.Pow(list3[i][6], 2.0) + Math.Pow(list3[i][7], 2.0);
			}
			MessageBox.Show(Math.Pow(num2 / 4.0, 0.5).ToString("f3"));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawLayoutButton_Click(object o, EventArgs s)
		{
			if (this.comboMode.SelectedIndex == 0 && this.listNeedle.SelectedIndex == -1)
			{
				MessageBox.Show("请选择分针编号后重试");
				return;
			}
			if (this.textColumnWidth.Text == "")
			{
				MessageBox.Show("请输入分栏宽度后重试");
				return;
			}
			if (this.textOffset.Text == "")
			{
				MessageBox.Show("请输入偏移后重试");
				return;
			}
			int num = Convert.ToInt32(this.textOffset.Text);
			if (this.comboType.SelectedIndex <= 2 && this.textMaterialHeight.Text == "")
			{
				MessageBox.Show("请输入料高后重试");
				return;
			}
			// Mode 0 places the second point at 10 + width − offset, and mode 1 at 10 + 2·width −
			// offset. Types 0 to 2 put one mark at width + 10 + material height. Other types put
			// marks 4 either side of a centre.
			int num2 = Convert.ToInt32(this.textColumnWidth.Text);
			if (this.comboMode.SelectedIndex == 0)
			{
				if (this.comboType.SelectedIndex <= 2)
				{
					double num3 = Convert.ToDouble(this.textMaterialHeight.Text);
					// Example for mode 0, type 0, with width 20, offset 5 and height 8: distance
					// 25 and marks {0, 50, 38, 30}.
					this.panelCanvas.DrawMarks(this.ComputePositions(10.0 + num2 - num), new double[]
					{
						0.0,
						num2 * 2 + 10,
						num2 + 10 + num3,
						num2 + 10
					});
					return;
				}
				// With width 20 these marks are {0, 26, 30, 34}, centred on width + 10.
				this.panelCanvas.DrawMarks(this.ComputePositions(10.0 + num2 - num), new double[]
				{
					0.0,
					num2 + 10 - 4,
					num2 + 10,
					num2 + 10 + 4
				});
				return;
			}
			else
			{
				if (this.comboType.SelectedIndex <= 2)
				{
					double num3 = Convert.ToDouble(this.textMaterialHeight.Text);
					// The same inputs in mode 1 give distance 45 and marks {0, 20, 38, 50}.
					this.panelCanvas.DrawMarks(this.ComputePositions(10.0 + num2 * 2.0 - num), new double[]
					{
						0.0,
						num2,
						num2 + 10.0 + num3,
						num2 * 2 + 10
					});
					return;
				}
				// With width 20 these marks are {0, 16, 30, 50}.
				this.panelCanvas.DrawMarks(this.ComputePositions(10.0 + num2 * 2.0 - num), new double[]
				{
					0.0,
					num2 - 4,
					num2 + 10,
					num2 * 2 + 10
				});
				return;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClearButton_Click(object o, EventArgs s)
		{
			// Only the displayed sizes and the drawn marks are cleared. tif, matrices and the
			// engine are left as they are.
			this.labelSecondSizeX.Text = "";
			this.labelFirstSizeX.Text = "";
			this.labelFirstSizeY.Text = "";
			this.labelSecondSizeY.Text = "";
			this.panelCanvas.ClearMarks();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshButton_Click(object o, EventArgs s)
		{
			this.RefreshData();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReleaseControlButton_Click(object o, EventArgs s)
		{
			// The control calls report success as 0, the opposite of LpcTrServer, where 0 means
			// failure. Success is silent.
			if (this.gencom.UnloadControlService() == 0)
			{
				return;
			}
			MessageBox.Show("解除控制失败");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void TakeControlButton_Click(object o, EventArgs s)
		{
			if (this.gencom.ControlService() == 0)
			{
				return;
			}
			MessageBox.Show("控制失败");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshData()
		{
			// tif must be reloaded before matrices, because matrices is built as a list copy of
			// tif's entries.
			this.tif = this.gencom.GetTif();
			this.matrices = this.tif.ToList();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CopyLayer_Load(object o, EventArgs s)
		{
			this.RefreshData();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReloadJob(object o, EventArgs s)
		{
			this.RefreshData();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Mat LPCMatrix(int side, int length, double cut)
		{
			// Scales y by (length − cut) / length about y = 0 for side 0 and y = length for side 1.
			double factor = (length - cut) / length;
			// A length of 0 divides by zero in floating point, which gives Infinity or NaN rather
			// than an exception.
			double anchor = side == 0 ? 0.0 : length;
			return new Mat { new Matrix(new double[] { 1.0, 0.0, 0.0, 0.0, factor, 0.0, 0.0, anchor * (1.0 - factor), 1.0 }) };
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Matrix[] ToPositions(List<double> values)
		{
			// An odd trailing value is dropped, so seven values give three positions.
			Matrix[] positions = new Matrix[values.Count / 2];
			for (int i = 0; i < positions.Length; i++)
			{
				positions[i] = new Matrix(2, new double[] { values[2 * i], values[2 * i + 1] });
			}
			return positions;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private List<double> ComputePositions(double distance)
		{
			// Both point lists are {0, distance, −6, 6}.
			List<double> list = new List<double>();
			List<double> list2 = new List<double>();
			list.Add(0.0);
			list2.Add(0.0);
			list.Add(distance);
			list2.Add(distance);
			list.Add(-6.0);
			list2.Add(-6.0);
			list.Add(6.0);
			list2.Add(6.0);
			List<double> list3 = Lpc.AverageGeometric(list, list2);
			List<double> list4 = Lpc.Translate(list3, list2);
			// Terms 2 and 4 are percentages of the second and third reference values, while terms
			// 1 and 3 are absolute. Indices 4 and 5 are read, so both result lists need six
			// entries. When distance is 0, the division gives NaN or Infinity, the test fails, and list4
			// is always returned.
			if (Math.Sqrt(Math.Pow(4.0 - list3[4], 2.0) + Math.Pow(0.0 - list4[4], 2.0)) + Math.Sqrt(Math.Pow(4.0 - list3[1], 2.0) + Math.Pow(list2[1] - list4[1], 2.0)) * 100.0 / list2[1] + Math.Sqrt(Math.Pow(4.0 - list3[5], 2.0) + Math.Pow(6.0 - list4[5], 2.0)) + Math.Sqrt(Math.Pow(4.0 - list3[2], 2.0) + Math.Pow(list2[2] - list4[2], 2.0)) * 100.0 / list2[2] < 0.5)
			{
				return list3;
			}
			return list4;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Load is wired here, so RefreshData runs once when the form is first shown, before any
		/// button can read tif.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			base.SuspendLayout();
			base.AutoScaleDimensions = new SizeF(7f, 15f);
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new global::System.Drawing.Size(528, 622);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			this.InitializeControls();
			base.Name = "CopyLayer";
			base.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "一度自动分针";
			base.Load += this.CopyLayer_Load;
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.panel5.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.panelCanvas.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.panel7.PerformLayout();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Each form creates its own Gencom instance, separate from the static engine held by
		/// Program.
		/// </summary>
		private global::XdCAM.Gencom gencom = new global::XdCAM.Gencom();

		private bool isReady;

		/// <summary>
		/// Holds tif's entries as of the last RefreshData. Only DeviationButton_Click reads it.
		/// </summary>
		private List<Matrix> matrices;

		/// <summary>
		/// The last set read from the engine, null until Load runs. The apply, deviation and
		/// refresh paths all read or replace it.
		/// </summary>
		private Mat tif;

		private global::System.ComponentModel.IContainer components;

		private global::System.Windows.Forms.Panel panel1;

		private global::System.Windows.Forms.Label label1;

		private global::System.Windows.Forms.Label label2;

		private global::System.Windows.Forms.Panel panel2;

		private global::System.Windows.Forms.Label labelFirstSizeX;

		private global::System.Windows.Forms.TextBox textColumnWidth;

		private global::System.Windows.Forms.ComboBox comboMode;

		private global::System.Windows.Forms.Label label3;

		private global::System.Windows.Forms.Label labelFirstSizeY;

		private global::System.Windows.Forms.Panel panel3;

		private global::System.Windows.Forms.TextBox textOffset;

		private global::System.Windows.Forms.ComboBox comboType;

		private global::System.Windows.Forms.Label labelSecondSizeX;

		private global::System.Windows.Forms.Label label4;

		private global::System.Windows.Forms.Label labelSecondSizeY;

		private global::System.Windows.Forms.Panel panel4;

		private global::System.Windows.Forms.CheckBox checkColorSteel;

		private global::System.Windows.Forms.CheckBox checkReflectFirst;

		private global::System.Windows.Forms.CheckBox checkReflectSecond;

		private global::System.Windows.Forms.Panel panel5;

		private global::System.Windows.Forms.ListBox listBox1;

		private global::System.Windows.Forms.Panel panel6;

		private global::System.Windows.Forms.ListBox listNeedle;

		private LayoutCanvas panelCanvas;

		private global::System.Windows.Forms.Button button1;

		private global::System.Windows.Forms.Button button2;

		private global::System.Windows.Forms.Button button3;

		private global::System.Windows.Forms.Button button4;

		private global::System.Windows.Forms.Panel panel7;

		private global::System.Windows.Forms.Button button5;

		private global::System.Windows.Forms.Button button6;

		private global::System.Windows.Forms.TextBox textMaterialHeight;

		private global::System.Windows.Forms.Label label5;

		private global::System.Windows.Forms.Button button7;

		private global::System.Windows.Forms.Button button8;

		private global::System.Windows.Forms.TextBox textShortEdgeLength;

		private global::System.Windows.Forms.TextBox textShortEdgeCut;
	}
}
