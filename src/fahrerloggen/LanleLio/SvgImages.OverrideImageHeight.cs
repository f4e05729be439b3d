/*
 * Swaps the shared image height for GetImage to a temporary value and puts the previous one back
 * on Dispose, for use in a using block.
 */
using System;

namespace LanleLio
{
	public static partial class SvgImages
	{
		public class OverrideImageHeight : IDisposable
		{
			private int oldImageHeight;

			public OverrideImageHeight(int tempIconHeight)
			{
				oldImageHeight = imageHeight;
				imageHeight = tempIconHeight;
			}
			
			public void Dispose()
			{
				imageHeight = oldImageHeight;
			}
		}
	}
}
