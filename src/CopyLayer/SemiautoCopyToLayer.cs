/*
 * Pages the point list GetTif returns through LpcTrServer with the flag set, from a one-button
 * dialog that closes only on a non-zero result.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using XdCAM;

namespace CopyLayer
{
	public class SemiautoCopyToLayer : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SemiautoCopyToLayer()
		{
			this.InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PageButton_Click(object o, EventArgs s)
		{
			// The job is paged as it stands: the positions go in as both the corrected and the original.
			Mat positions = this.gencom.GetTif();
			// On zero the message shows and the form stays open for another try.
			if (this.gencom.LpcTrServer(positions, positions, true) == 0)
			{
				MessageBox.Show("一度已存在分页失败");
				return;
			}
			base.Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			base.SuspendLayout();
			this.button1 = new Button { Location = new Point(12, 12), Size = new Size(176, 34), Text = "分页" };
			this.button1.Click += this.PageButton_Click;
			base.ClientSize = new Size(200, 58);
			base.Controls.Add(this.button1);
			base.Name = "SemiautoCopyToLayer";
			this.Text = "半自动分页";
			base.ResumeLayout(false);
		}

		private Gencom gencom = new Gencom();

		private Button button1;
	}
}
