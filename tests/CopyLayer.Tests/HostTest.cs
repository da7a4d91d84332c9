using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using XdCAM;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CopyLayer.Tests
{
	// The stand-in host keeps one session for the process: each test runs alone, in a fresh
	// working directory, with the host's printed lines captured.
	public abstract class HostTest : IDisposable
	{
		protected static readonly string[] SampleJob = { "equipment 一号机", "equipment 二号机", "frame 120.5 80.25", "frame 60 40.125", "point 10 20", "point -10 20", "point 10 -20", "point -10 -20" };

		protected readonly StringWriter Output = new StringWriter();

		private readonly TextWriter console = Console.Out;

		private readonly string folder = Environment.CurrentDirectory;

		protected HostTest()
		{
			Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
			Console.SetOut(this.Output);
			HostTest.LoadJob(HostTest.SampleJob);
		}

		protected static void LoadJob(params string[] lines)
		{
			File.WriteAllLines("job.txt", lines);
			Assert.True(new Gencom().runLingjing(new string[] { "job.txt" }));
		}

		protected static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		protected static void Click(Form form, string button)
		{
			HostTest.Field<Button>(form, button).PerformClick();
		}

		protected string[] Lines()
		{
			return this.Output.ToString().Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
		}

		public void Dispose()
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
			{
				form.Dispose();
			}
			Console.SetOut(this.console);
			string scratch = Environment.CurrentDirectory;
			Environment.CurrentDirectory = this.folder;
			Directory.Delete(scratch, true);
		}
	}

	// Closes each modal form (a MessageBox among them) that opens while it lives, recording its
	// text; act, when given, handles the form first.
	internal sealed class Modals : IDisposable
	{
		public readonly List<string> Texts = new List<string>();

		private readonly HashSet<Form> seen = new HashSet<Form>();

		private readonly Timer timer = new Timer { Interval = 50 };

		private readonly Action<Form> act;

		private readonly bool all;

		public Modals(Action<Form> act = null, bool all = false)
		{
			this.act = act;
			this.all = all;
			this.timer.Tick += this.Tick;
			this.timer.Start();
		}

		private void Tick(object o, EventArgs e)
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
			{
				if ((this.all || form.Modal) && this.seen.Add(form))
				{
					// Mono's MessageBox keeps its message in a field of its own, not in a control.
					FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					this.Texts.Add(message == null ? form.Text : (string)message.GetValue(form));
					// Run from the form's own loop, not the tick, so that this timer can close a
					// MessageBox that act opens.
					form.BeginInvoke(new Action(() =>
					{
						this.act?.Invoke(form);
						form.Close();
					}));
				}
			}
		}

		public void Dispose()
		{
			this.timer.Dispose();
		}
	}
}
