using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace CopyLayer
{
	public partial class JobListForm
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeControls()
		{
			base.SuspendLayout();
			this.panel1 = new Panel { Dock = DockStyle.Fill };
			this.panel1.SuspendLayout();
			base.ClientSize = new Size(320, 300);
			this.labelJobName = new Label { Location = new Point(12, 15), AutoSize = true, Text = "任务名称" };
			this.textJobName = new TextBox { Location = new Point(90, 12), Size = new Size(218, 23) };
			this.listJobs = new ListBox { Location = new Point(12, 44), Size = new Size(296, 196) };
			this.button1 = new Button { Location = new Point(12, 252), Size = new Size(90, 34), Text = "新建" };
			this.button2 = new Button { Location = new Point(115, 252), Size = new Size(90, 34), Text = "设置" };
			this.button3 = new Button { Location = new Point(218, 252), Size = new Size(90, 34), Text = "删除" };
			this.button1.Click += this.CreateButton_Click;
			this.button2.Click += this.SetButton_Click;
			this.button3.Click += this.DeleteButton_Click;
			base.Load += this.JobListForm_Load;
			this.panel1.Controls.AddRange(new Control[] { this.labelJobName, this.textJobName, this.listJobs, this.button1, this.button2, this.button3 });
			base.Controls.Add(this.panel1);
		}

		private Button button3;
	}
}
