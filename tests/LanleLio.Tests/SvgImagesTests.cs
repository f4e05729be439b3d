/*
 * xUnit tests check that every SvgImages Image property renders square at ImageHeight, repeat
 * reads share one object, and changing ImageHeight renders new images and disposes old ones. They
 * also check that OverrideImageHeight lasts only for its using block.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using LanleLio;
using Xunit;

namespace LanleLio.Tests
{
	// One class: SvgImages holds static state, so these tests must not run in parallel.
	public class SvgImagesTests
	{
		private static void AssertSize(Image image, int size)
		{
			Assert.NotNull(image);
			Assert.Equal(size, image.Width);
			Assert.Equal(size, image.Height);
		}

		[Fact]
		public void EveryIconPropertyRendersAtImageHeight()
		{
			var icons = typeof(SvgImages)
				.GetProperties(BindingFlags.Public | BindingFlags.Static)
				.Where(p => p.PropertyType == typeof(Image))
				.ToList();

			// Counting the reflected properties makes adding or removing an icon fail here until
			// 56 is changed.
			Assert.Equal(56, icons.Count);
			foreach (var icon in icons)
			{
				var image = (Image)icon.GetValue(null);
				Assert.True(image != null, icon.Name + " has no image");
				AssertSize(image, SvgImages.ImageHeight);
			}
		}

		[Fact]
		public void SecondReadAtSameHeightComesFromCache()
		{
			Assert.Same(SvgImages.Users, SvgImages.Users);
			Assert.NotSame(SvgImages.Users, SvgImages.UsersSelected);
		}

		[Fact]
		public void SettingImageHeightRendersNewSizeAndDisposesCachedImages()
		{
			var old = SvgImages.Modules;
			try
			{
				SvgImages.ImageHeight = 32;
				AssertSize(SvgImages.Modules, 32);
				// Width on a disposed Image throws ArgumentException, which shows the old image
				// was disposed.
				Assert.Throws<ArgumentException>(() => old.Width);
			}
			finally
			{
				// Restoring 24 in finally keeps the height the other tests expect, even when an
				// assertion fails.
				SvgImages.ImageHeight = 24;
			}
			AssertSize(SvgImages.Modules, 24);
		}

		[Fact]
		public void OverrideImageHeightLastsForItsBlock()
		{
			var before = SvgImages.MainTreeVisible;
			using (new SvgImages.OverrideImageHeight(40))
			{
				Assert.Equal(40, SvgImages.ImageHeight);
				AssertSize(SvgImages.MainTreeVisible, 40);
			}
			Assert.Equal(24, SvgImages.ImageHeight);
			Assert.Same(before, SvgImages.MainTreeVisible);
			AssertSize(before, 24);
		}
	}
}
