// Stand-in for the CAM host's session handle: it reads the job from a plain text file and
// prints what the host would do, so that the tool's own code can run without the host.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;

namespace XdCAM
{
	public class Gencom
	{
		private static List<string> equipment = new List<string>();

		private static List<double[]> frames = new List<double[]>();

		private static List<double[]> points = new List<double[]>();

		private static string currentJob;

		private static bool controlHeld;

		public double[,] pFrame;

		public bool runLingjing(string[] args)
		{
			if (args.Length == 0 || !File.Exists(args[0]))
			{
				return false;
			}
			Gencom.equipment = new List<string>();
			Gencom.frames = new List<double[]>();
			Gencom.points = new List<double[]>();
			foreach (string line in File.ReadAllLines(args[0]))
			{
				string[] words = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0)
				{
					continue;
				}
				if (words[0] == "equipment")
				{
					Gencom.equipment.Add(words[1]);
				}
				else
				{
					double[] values = new double[] { double.Parse(words[1], CultureInfo.InvariantCulture), double.Parse(words[2], CultureInfo.InvariantCulture) };
					(words[0] == "frame" ? Gencom.frames : Gencom.points).Add(values);
				}
			}
			return true;
		}

		public List<string> GetAllEquipment()
		{
			return new List<string>(Gencom.equipment);
		}

		public DataTable jhoodFrames()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Origin_Size_X_00", typeof(double));
			table.Columns.Add("Origin_Size_Y_00", typeof(double));
			foreach (double[] frame in Gencom.frames)
			{
				table.Rows.Add(frame[0], frame[1]);
			}
			this.pFrame = new double[Gencom.points.Count, 2];
			for (int i = 0; i < Gencom.points.Count; i++)
			{
				this.pFrame[i, 0] = Gencom.points[i][0];
				this.pFrame[i, 1] = Gencom.points[i][1];
			}
			return table;
		}

		public Mat GetTif()
		{
			Mat tif = new Mat();
			foreach (double[] point in Gencom.points)
			{
				tif.Add(new Matrix(2, point));
			}
			return tif;
		}

		public int LpcSetServer(string name)
		{
			Gencom.currentJob = name;
			return 0;
		}

		public int jCutMsg()
		{
			Console.WriteLine("jCutMsg " + Gencom.currentJob);
			return 0;
		}

		public int LpcDeleteServer(string name)
		{
			string folder = Path.Combine("一度", name);
			if (!Directory.Exists(folder))
			{
				return 1;
			}
			Directory.Delete(folder, true);
			return 0;
		}

		public int LpcTrServer(Mat corrected, Mat original, bool flag)
		{
			return Gencom.Page("LpcTrServer", corrected, original, flag.ToString());
		}

		public int LpcTrColorSteelServer(Mat corrected, Mat original, bool a, bool b)
		{
			return Gencom.Page("LpcTrColorSteelServer 彩钢", corrected, original, a + " " + b);
		}

		private static int Page(string kind, Mat corrected, Mat original, string flags)
		{
			if (corrected.Count != original.Count || corrected.Count == 0)
			{
				return 0;
			}
			for (int i = 0; i < corrected.Count; i++)
			{
				Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1}: original {2:f3} {3:f3} corrected {4:f3} {5:f3} {6}", kind, i, original[i][6], original[i][7], corrected[i][6], corrected[i][7], flags));
			}
			return corrected.Count;
		}

		public int ControlService()
		{
			if (Gencom.controlHeld)
			{
				return 1;
			}
			Gencom.controlHeld = true;
			return 0;
		}

		public int UnloadControlService()
		{
			if (!Gencom.controlHeld)
			{
				return 1;
			}
			Gencom.controlHeld = false;
			return 0;
		}
	}
}
