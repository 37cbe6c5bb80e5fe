/*
 * Provides shared 16x16 bitmaps for common commands, created once when the class is first used.
 * Each field is a single Image instance shared by every button that uses it, so drawing into it or
 * disposing it affects all of them.
 */
using System.Drawing;

namespace GenericsLib.UIControls.CmdBar.UserInterface
{
	/// <summary>
	/// The common command images; blank 16x16 placeholders until real art is drawn.
	/// </summary>
	public class Images
	{
		public static readonly Image New = new Bitmap(16, 16);
		public static readonly Image Open = new Bitmap(16, 16);
		public static readonly Image Save = new Bitmap(16, 16);
		public static readonly Image Print = new Bitmap(16, 16);
		public static readonly Image Copy = new Bitmap(16, 16);
		public static readonly Image Paste = new Bitmap(16, 16);
		public static readonly Image Delete = new Bitmap(16, 16);
		public static readonly Image Properties = new Bitmap(16, 16);
		public static readonly Image Help = new Bitmap(16, 16);
		public static readonly Image Tiles = new Bitmap(16, 16);
		public static readonly Image History = new Bitmap(16, 16);
	}
}
