// The toolbar's images are missing art: each is a blank placeholder of the toolbar's size.
using System.Drawing;

namespace ClassLibrary.Properties
{
    internal class Resources
    {
        /// <summary>
        /// Each call makes a new 24 by 24 bitmap, so every property read gets its own object rather
        /// than a shared one.
        /// </summary>
        private static Bitmap Blank()
        {
            return new Bitmap(24, 24);
        }

        /// <summary>
        /// All fifteen getters go through Blank, so names that suggest 16 or 32 pixel art still
        /// return 24 by 24 images.
        /// </summary>
        internal static Bitmap found { get { return Blank(); } }
        internal static Bitmap new_document24 { get { return Blank(); } }
        internal static Bitmap save24_h { get { return Blank(); } }
        internal static Bitmap saveas16b { get { return Blank(); } }
        internal static Bitmap delete_pro { get { return Blank(); } }
        internal static Bitmap cancel { get { return Blank(); } }
        internal static Bitmap refresh_doc24 { get { return Blank(); } }
        internal static Bitmap first_track_blue24_h { get { return Blank(); } }
        internal static Bitmap rewind_blue24 { get { return Blank(); } }
        internal static Bitmap fast_forward_blue24 { get { return Blank(); } }
        internal static Bitmap last_track_blue24 { get { return Blank(); } }
        internal static Bitmap move_to_folder_32_h { get { return Blank(); } }
        internal static Bitmap open { get { return Blank(); } }
        internal static Bitmap setting { get { return Blank(); } }
        internal static Bitmap close16b { get { return Blank(); } }
    }
}
