/*
 * A modal dialog that lists job folders under the 一度 directory and creates new ones. It passes a
 * selected job to the Gencom engine to set or delete. The list is first bound to the engine's
 * equipment names and is rebound to the folder names when that directory exists. jobNames is the
 * list shown and the one the create button checks for duplicates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using XdCAM;

namespace CopyLayer
{
	public partial class JobListForm : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public JobListForm()
		{
			this.InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void JobListForm_Load(object o, EventArgs s)
		{
			// The equipment names remain on screen only when the 一度 directory is missing.
			List<string> equipment = this.gencom.GetAllEquipment();
			this.listJobs.DataSource = equipment;
			if (Directory.Exists("一度"))
			{
				DirectoryInfo directoryInfo = new DirectoryInfo("一度");
				DirectoryInfo[] directories = directoryInfo.GetDirectories();
				// A new list is built on each load, so deleted folders drop out when
				// DeleteButton_Click reloads.
				this.jobNames = new List<string>();
				foreach (DirectoryInfo directory in directories)
				{
					this.jobNames.Add(directory.Name);
				}
				this.listJobs.DataSource = this.jobNames;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CreateButton_Click(object o, EventArgs s)
		{
			// A name already in jobNames is ignored, compared case-sensitively.
			if (!this.jobNames.Contains(this.textJobName.Text))
			{
				Directory.CreateDirectory("一度/" + this.textJobName.Text);
				this.jobNames.Add(this.textJobName.Text);
				// Setting DataSource to null first forces the ListBox to re-read the list, because
				// a List<string> raises no change notifications.
				this.listJobs.DataSource = null;
				this.listJobs.DataSource = this.jobNames;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetButton_Click(object o, EventArgs s)
		{
			if (this.listJobs.SelectedIndex != -1)
			{
				string selected = this.listJobs.SelectedItem.ToString();
				// The job is passed to LpcSetServer before jCutMsg is called.
				this.gencom.LpcSetServer(selected);
				this.gencom.jCutMsg();
				MessageBox.Show("一度设置成功");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DeleteButton_Click(object o, EventArgs s)
		{
			if (this.listJobs.SelectedIndex != -1)
			{
				string selected = this.listJobs.SelectedItem.ToString();
				this.gencom.LpcDeleteServer(selected);
				MessageBox.Show("删除成功");
				// Reloading rebuilds jobNames from the folders on disk.
				this.JobListForm_Load(o, s);
			}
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.InitializeControls();
			base.Name = "JobListForm";
			this.Text = "新建任务";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}

		private XdCAM.Gencom gencom = new XdCAM.Gencom();

		private List<string> jobNames = new List<string>();

		private IContainer components;

		private Panel panel1;

		private Label labelJobName;

		private TextBox textJobName;

		private ListBox listJobs;

		private Button button1;

		private Button button2;
	}
}
