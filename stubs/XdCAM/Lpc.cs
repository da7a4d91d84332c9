// Stand-in for the CAM host's point-list helpers: a list of doubles is read as x, y pairs.
using System.Collections.Generic;

namespace XdCAM
{
	public static class Lpc
	{
		// The points of a, then those of b, each less the centroid of all of them.
		public static List<double> AverageGeometric(List<double> a, List<double> b)
		{
			List<double> points = new List<double>(a);
			points.AddRange(b);
			double x = 0.0, y = 0.0;
			for (int i = 0; i + 1 < points.Count; i += 2)
			{
				x += points[i];
				y += points[i + 1];
			}
			return Lpc.Translate(points, new List<double> { -2.0 * x / points.Count, -2.0 * y / points.Count });
		}

		public static List<double> Translate(List<double> points, List<double> offset)
		{
			List<double> moved = new List<double>();
			for (int i = 0; i < points.Count; i++)
			{
				moved.Add(points[i] + offset[i % 2]);
			}
			return moved;
		}
	}
}
