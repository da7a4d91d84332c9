/*
 * Checks the job list window against folders under 一度 in the scratch directory. Job folders are
 * made before the form is shown, list items are read through reflection, and the create, set and
 * delete buttons are judged by the folders, the printed lines and the message texts Modals
 * records.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CopyLayer.Tests
{
	public class JobListTests : HostTest
	{
		/// <summary>
		/// Folders are made before Show, which raises Load, so they already exist when
		/// JobListForm_Load runs.
		/// </summary>
		private static JobListForm Show(params string[] jobs)
		{
			foreach (string job in jobs)
			{
				Directory.CreateDirectory(Path.Combine("一度", job));
			}
			JobListForm form = new JobListForm();
			form.Show();
			return form;
		}

		private static string[] Items(JobListForm form)
		{
			return HostTest.Field<ListBox>(form, "listJobs").Items.Cast<string>().ToArray();
		}

		[Fact]
		public void ListsTheEquipmentWithoutJobFolders()
		{
			// With no job folders the list holds the two equipment names of the sample job.
			Assert.Equal(new string[] { "一号机", "二号机" }, JobListTests.Items(JobListTests.Show()));
		}

		[Fact]
		public void CreateMakesTheJobFolderOnce()
		{
			JobListForm form = JobListTests.Show();
			HostTest.Field<TextBox>(form, "textJobName").Text = "甲";
			HostTest.Click(form, "button1");
			// A second click with the same name must leave one folder and one item.
			HostTest.Click(form, "button1");
			Assert.True(Directory.Exists(Path.Combine("一度", "甲")));
			Assert.Equal(new string[] { "甲" }, JobListTests.Items(form));
		}

		[Fact]
		public void SetSendsTheCutMessageForTheSelectedJob()
		{
			JobListForm form = JobListTests.Show("甲");
			ListBox list = HostTest.Field<ListBox>(form, "listJobs");
			using (Modals modals = new Modals())
			{
				list.SelectedIndex = -1;
				HostTest.Click(form, "button2");
				Assert.Empty(this.Lines());
				list.SelectedIndex = 0;
				HostTest.Click(form, "button2");
				Assert.Equal(new string[] { "jCutMsg 甲" }, this.Lines());
				Assert.Equal(new string[] { "一度设置成功" }, modals.Texts);
			}
		}

		[Fact]
		public void DeleteRemovesTheFolderAndRescans()
		{
			JobListForm form = JobListTests.Show("甲", "乙");
			HostTest.Field<ListBox>(form, "listJobs").SelectedItem = "甲";
			using (Modals modals = new Modals())
			{
				HostTest.Click(form, "button3");
				Assert.Equal(new string[] { "删除成功" }, modals.Texts);
			}
			Assert.False(Directory.Exists(Path.Combine("一度", "甲")));
			Assert.Equal(new string[] { "乙" }, JobListTests.Items(form));
		}
	}
}
