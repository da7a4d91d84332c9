/*
 * Entry point: the static constructor builds a Gencom engine, and Main asks engine.runLingjing
 * whether to continue given the arguments. Only when that call returns true is the CopyLayer form
 * shown.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using XdCAM;

namespace Startup
{
	internal static class Program
	{
		public static Gencom engine;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[STAThread]
		private static void Main(string[] args)
		{
			if (!Program.engine.runLingjing(args))
			{
				return;
			}
			Application.EnableVisualStyles();
			Application.Run(new CopyLayer.CopyLayer());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static Program()
		{
			Program.engine = new Gencom();
		}
	}
}
