using System.Drawing;

namespace Kernel.Properties
{
    /// <summary>
    /// The images the forms name. The art is not in the tree: each is a blank placeholder.
    /// </summary>
    public class Resources
    {
        public static Bitmap ArIeTe_x_BIM___Ok
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap ArIeTe_x_BIM___Aggiungi_HQ
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap ArIeTe_x_BIM___Sottrai_HQ
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap Branelor
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap Icona_888_SP
        {
            get { return new Bitmap(32, 32); }
        }
    }
}
