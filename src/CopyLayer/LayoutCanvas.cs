using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace CopyLayer
{
	// The main window's drawing area: it keeps the last layout drawn and paints it.
	public class LayoutCanvas : Panel
	{
		public List<double> Positions { get; private set; }

		public double[] Marks { get; private set; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DrawMarks(List<double> positions, double[] marks)
		{
			this.Positions = positions;
			this.Marks = marks;
			base.Invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ClearMarks()
		{
			this.Positions = null;
			this.Marks = null;
			base.Invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (this.Marks == null)
			{
				return;
			}
			// Each mark is a vertical line, scaled so that the largest fits the width.
			float scale = (base.Width - 1) / (float)this.Marks.Max();
			foreach (double mark in this.Marks)
			{
				e.Graphics.DrawLine(Pens.Black, (float)mark * scale, 0f, (float)mark * scale, base.Height);
			}
			// Each position is a small circle about the centre.
			for (int i = 0; i + 1 < this.Positions.Count; i += 2)
			{
				e.Graphics.DrawEllipse(Pens.Red, base.Width / 2f + (float)this.Positions[i] - 3f, base.Height / 2f - (float)this.Positions[i + 1] - 3f, 6f, 6f);
			}
		}
	}
}
