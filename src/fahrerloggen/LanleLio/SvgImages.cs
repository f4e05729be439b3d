/*
 * Renders embedded SVG resources into square bitmaps of a configurable pixel height and hands them
 * out through named static properties. Each property passes a resource name to GetImage, which
 * loads the stream, rasterises it, pads drawings that are far from square, and caches the result
 * under name plus height. The shared imageHeight field picks the size. Setting ImageHeight
 * disposes and drops every cached bitmap, while OverrideImageHeight swaps the field temporarily
 * without touching the cache. Returned images are owned by the cache, so callers should not
 * dispose them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;

using Svg;
using System.Drawing;

namespace LanleLio
{
	public static partial class SvgImages
	{
		/// <summary>
		/// Keyed by resource name followed by the height digits, so "Users" at height 24 becomes
		/// "Users24"; the values are the same instances handed to callers.
		/// </summary>
		private static readonly Dictionary<string, Image> imageCache = new Dictionary<string, Image>();
		/// <summary>
		/// Prefix of the manifest resource names; GetImage appends the name and ".svg".
		/// </summary>
		private static string imagePath = "LanleLio.Svg.";
		/// <summary>
		/// Height in pixels used by the one-argument GetImage and therefore by every property.
		/// </summary>
		private static int imageHeight = 24;

		public static int ImageHeight
		{
			get
			{
				return imageHeight;
			}
			// Disposes every cached bitmap before clearing, so images fetched earlier at any
			// height become unusable and must be fetched again through the properties.
			set
			{
				imageHeight = value;
				// Bilder löschen, falls neues Bild erstellt werden muss
				foreach (Image img in imageCache.Values)
				{
					img.Dispose();
				}
				imageCache.Clear();
			}
		}

		/// <summary>
		/// Returns a height-by-height bitmap for the named resource, taken from the cache if
		/// present, otherwise rendered and cached; returns null when loading or drawing throws.
		/// </summary>
		private static Image GetImage(string name, int height)
		{
			if (imageCache.TryGetValue(name + height.ToString(), out var img))
			{
				return img;
			}

			try
			{
				using (var svgFile = Assembly
							.GetExecutingAssembly()
							.GetManifestResourceStream(imagePath + name + ".svg"))
				{
					var svg = SvgDocument.Open<SvgDocument>(svgFile);
					Bitmap bitmap;

					// Aspect ratios in both directions; whichever is below 0.9 decides which side
					// gets padded, so drawings within about ten percent of square are drawn
					// straight to height by height and slightly stretched.
					var dim = svg.GetDimensions();
					var w = dim.Width / dim.Height;
					var h = dim.Height / dim.Width;

					// Tall drawing: 12x24 at height 24 gives w = 0.5, renders 12x24, and copies it
					// at x = (24 - 12) / 2 = 6 into a 24x24 bitmap, centring it horizontally.
					if (w < 0.9)
					{
						using (var svgBitmap = svg.Draw((int)(height * w), height))
						{
							bitmap = new Bitmap(height, height, svgBitmap.PixelFormat);

							using (Graphics gr = Graphics.FromImage(bitmap))
								gr.DrawImage(svgBitmap, (svgBitmap.Height - svgBitmap.Width) / 2, 0);
						}
					}
					else if (h < 0.9)
					{
						// Wide drawing: 48x24 at height 24 gives h = 0.5, renders 24x12, and
						// copies it at y = (24 - 12) / 2 = 6, centring it vertically in the
						// square.
						using (var svgBitmap = svg.Draw(height, (int)(height * h)))
						{
							bitmap = new Bitmap(height, height, svgBitmap.PixelFormat);

							using (Graphics gr = Graphics.FromImage(bitmap))
								gr.DrawImage(svgBitmap, 0, (svgBitmap.Width - svgBitmap.Height) / 2);
						}
					}
					else
						bitmap = svg.Draw(height, height);

					// Cached only on success; the bitmap stays owned by the cache until
					// ImageHeight is set.
					imageCache.Add(name + height.ToString(), bitmap);
					return bitmap;
				}
			}
			catch (Exception ex)
			{
				// Failures are shown in a message box only under a debugger and are otherwise
				// silent; nothing is cached, so the next request retries the load.
				if (Debugger.IsAttached)
					MessageBox.Show(name + ".svg not found" + "\r\n" + ex.Message);
		
				return null;
			}
		}

		/// <summary>
		/// Uses the current imageHeight, which OverrideImageHeight may have swapped temporarily.
		/// </summary>
		private static Image GetImage(string name)
		{
			return GetImage(name, imageHeight);
		}

		/// <summary>
		/// Each property below builds its image on first access at the current height; later
		/// accesses at that height return the same cached instance.
		/// </summary>
		public static Image SwRights
		{
			get
			{
				return GetImage("SwRights");
			}
		}

		public static Image SwRightsSelected
		{
			get
			{
				return GetImage("SwRightsSelected");
			}
		}

		public static Image Modules
		{
			get
			{
				return GetImage("Modules");
			}
		}

		public static Image ModulesSelected
		{
			get
			{
				return GetImage("ModulesSelected");
			}
		}

		public static Image Users
		{
			get
			{
				return GetImage("Users");
			}
		}

		public static Image UsersSelected
		{
			get
			{
				return GetImage("UsersSelected");
			}
		}

		public static Image Locations
		{
			get
			{
				return GetImage("Locations");
			}
		}

		public static Image LocationsSelected
		{
			get
			{
				return GetImage("LocationsSelected");
			}
		}

		public static Image Batteries
		{
			get
			{
				return GetImage("Batteries");
			}
		}

		public static Image BatteriesSelected
		{
			get
			{
				return GetImage("BatteriesSelected");
			}
		}

		public static Image Profiles
		{
			get
			{
				return GetImage("Profiles");
			}
		}

		public static Image ProfilesSelected
		{
			get
			{
				return GetImage("ProfilesSelected");
			}
		}

		/// <summary>
		/// Property and resource names differ here: these two load AlarmProfiles and
		/// AlarmProfilesSelected.
		/// </summary>
		public static Image AlarmProfile
		{
			get
			{
				return GetImage("AlarmProfiles");
			}
		}

		public static Image AlarmProfileSelected
		{
			get
			{
				return GetImage("AlarmProfilesSelected");
			}
		}

		public static Image FinanceProfiles
		{
			get
			{
				return GetImage("FinanceProfiles");
			}
		}

		public static Image FinanceProfilesSelected
		{
			get
			{
				return GetImage("FinanceProfilesSelected");
			}
		}

		public static Image ShiftModels
		{
			get
			{
				return GetImage("ShiftModels");
			}
		}

		public static Image ShiftModelsSelected
		{
			get
			{
				return GetImage("ShiftModelsSelected");
			}
		}

		public static Image MainTreeVisible
		{
			get
			{
				return GetImage("MainTreeVisible");
			}
		}

		public static Image MainTreeInvisibleAuto
		{
			get
			{
				return GetImage("MainTreeInvisibleAuto");
			}
		}

		public static Image Alarmzentrale_blau
		{
			get
			{
				return GetImage("Alarmzentrale_blau");
			}
		}

		public static Image Alarmzentrale_grau
		{
			get
			{
				return GetImage("Alarmzentrale_grau");
			}
		}

		public static Image Bedienrechte_blau
		{
			get
			{
				return GetImage("Bedienrechte_blau");
			}
		}

		public static Image Bedienrechte_grau
		{
			get
			{
				return GetImage("Bedienrechte_grau");
			}
		}

		public static Image Bericht_blau
		{
			get
			{
				return GetImage("Bericht_blau");
			}
		}

		public static Image Statistik_blau
		{
			get
			{
				return GetImage("Statistik_blau");
			}
		}

		public static Image Bericht_grau
		{
			get
			{
				return GetImage("Bericht_grau");
			}
		}

		public static Image CO2_blau
		{
			get
			{
				return GetImage("CO2_blau");
			}
		}

		public static Image CO2_grau
		{
			get
			{
				return GetImage("CO2_grau");
			}
		}

		public static Image Benutzer_Fahrberechtigungen_blau
		{
			get
			{
				return GetImage("Benutzer_Fahrberechtigungen_blau");
			}
		}

		public static Image Benutzer_Fahrberechtigungen_grau
		{
			get
			{
				return GetImage("Benutzer_Fahrberechtigungen_grau");
			}
		}

		public static Image Modul_Fahrberechtigungen_blau
		{
			get
			{
				return GetImage("Modul_Fahrberechtigungen_blau");
			}
		}

		public static Image Modul_Fahrberechtigungen_grau
		{
			get
			{
				return GetImage("Modul_Fahrberechtigungen_grau");
			}
		}

		public static Image Finanzmodul_blau
		{
			get
			{
				return GetImage("Finanzmodul_blau");
			}
		}

		public static Image Finanzmodul_grau
		{
			get
			{
				return GetImage("Finanzmodul_grau");
			}
		}

		public static Image GPS_blau
		{
			get
			{
				return GetImage("GPS_blau");
			}
		}

		public static Image GPS_grau
		{
			get
			{
				return GetImage("GPS_grau");
			}
		}

		public static Image Informationsszentrale_blau
		{
			get
			{
				return GetImage("Informationsszentrale_blau");
			}
		}

		public static Image Informationsszentrale_grau
		{
			get
			{
				return GetImage("Informationsszentrale_grau");
			}
		}

		public static Image Kommunikationszentrale_blau
		{
			get
			{
				return GetImage("Kommunikationszentrale_blau");
			}
		}

		public static Image Kommunikationszentrale_grau
		{
			get
			{
				return GetImage("Kommunikationszentrale_grau");
			}
		}

		public static Image Logbuch_blau
		{
			get
			{
				return GetImage("Logbuch_blau");
			}
		}

		public static Image Logbuch_grau
		{
			get
			{
				return GetImage("Logbuch_grau");
			}
		}

		/// <summary>
		/// The Settings properties load the Eigenschaften resources, for modules here and for users
		/// below.
		/// </summary>
		public static Image Modul_Settings_blau
		{
			get
			{
				return GetImage("Modul_Eigenschaften_blau");
			}
		}

		public static Image Modul_Settings_grau
		{
			get
			{
				return GetImage("Modul_Eigenschaften_grau");
			}
		}

		public static Image User_Settings_blau
		{
			get
			{
				return GetImage("Benutzer_Eigenschaften_blau");
			}
		}

		public static Image User_Settings_grau
		{
			get
			{
				return GetImage("Benutzer_Eigenschaften_grau");
			}
		}

		public static Image Nutzungsstunden_blau
		{
			get
			{
				return GetImage("Nutzungsstunden_blau");
			}
		}

		public static Image Nutzungsstunden_grau
		{
			get
			{
				return GetImage("Nutzungsstunden_grau");
			}
		}

		public static Image Schulungen_blau
		{
			get
			{
				return GetImage("Schulungen_blau");
			}
		}

		public static Image Schulungen_grau
		{
			get
			{
				return GetImage("Schulungen_grau");
			}
		}

		public static Image Service_Call_Zentrale_blau
		{
			get
			{
				return GetImage("Service_Call_Zentrale_blau");
			}
		}

		public static Image Service_Call_Zentrale_grau
		{
			get
			{
				return GetImage("Service_Call_Zentrale_grau");
			}
		}

		public static Image Statistik_grau
		{
			get
			{
				return GetImage("Statistik_grau");
			}
		}

		public static Image Gruppen_Fahrberechtigungen_blau
		{
			get
			{
				return GetImage("Gruppen_Fahrberechtigungen_blau");
			}
		}

		public static Image Gruppen_Fahrberechtigungen_grau
		{
			get
			{
				return GetImage("Gruppen_Fahrberechtigungen_grau");
			}
		}
	}
}
