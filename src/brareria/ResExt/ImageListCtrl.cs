using System.Drawing;
using System.Windows.Forms;

namespace brareria.ResExt
{
	/// <summary>
	/// Button images shared by the library editors (indexes 0 to 14 are used).
	/// </summary>
	public class ImageListCtrl
	{
		public static ImageList theImageList = CreateImageList();

		/// <summary>
		/// Blank 16x16 placeholders stand in for the images.
		/// </summary>
		static ImageList CreateImageList()
		{
			ImageList list = new ImageList();
			list.ImageSize = new Size(16, 16);
			for(int i = 0; i < 15; i++)
			{
				list.Images.Add(new Bitmap(16, 16));
			}
			return list;
		}
	}
}
