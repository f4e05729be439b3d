/*
 * Demo that reads one integer icon height and prints three SvgImages icon sizes four times: by
 * default, inside an OverrideImageHeight block, after that block, and after assigning ImageHeight
 * directly.
 */
using System;
using System.Drawing;
using LanleLio;

namespace Example
{
	public static class Program
	{
		private static void Print(string when)
		{
			Console.WriteLine(when + " (ImageHeight " + SvgImages.ImageHeight + "):");
			Print("Users", SvgImages.Users);
			Print("Modules", SvgImages.Modules);
			Print("MainTreeVisible", SvgImages.MainTreeVisible);
		}

		private static void Print(string name, Image image)
		{
			// A null icon prints "none" rather than failing on Width.
			Console.WriteLine("  " + name + ": " + (image == null ? "none" : image.Width + "x" + image.Height));
		}

		public static int Main(string[] args)
		{
			// A missing, extra or non-numeric argument prints usage and exits with code 1.
			if (args.Length != 1 || !int.TryParse(args[0], out var height))
			{
				Console.WriteLine("usage: Example <icon height>");
				return 1;
			}

			Print("default");
			using (new SvgImages.OverrideImageHeight(height))
			{
				Print("inside OverrideImageHeight(" + height + ")");
			}
			Print("after the override");
			SvgImages.ImageHeight = height;
			Print("after ImageHeight = " + height);
			return 0;
		}
	}
}
