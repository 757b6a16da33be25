// Stand-in for AutoCAD (host program): entity colours and transparency.
namespace Autodesk.AutoCAD.Colors
{
    public enum ColorMethod
    {
        ByAci
    }

    public class Color
    {
        public short ColorIndex { get; }

        private Color(short ColorIndex)
        {
            this.ColorIndex = ColorIndex;
        }

        /// <summary>
        /// The method argument is ignored and only the index is kept, whereas AutoCAD's Color
        /// records it as its ColorMethod.
        /// </summary>
        public static Color FromColorIndex(ColorMethod Metodo, short ColorIndex)
        {
            return new Color(ColorIndex);
        }
    }

    /// <summary>
    /// The default value is "by layer".
    /// </summary>
    public struct Transparency
    {
        private readonly int Modo;

        public byte Alpha { get; }

        public Transparency(byte Alpha) : this(2, Alpha)
        {
        }

        private Transparency(int Modo, byte Alpha)
        {
            this.Modo = Modo;
            this.Alpha = Alpha;
        }

        public bool IsByLayer => Modo == 0;
        public bool IsByBlock => Modo == 1;
        public bool IsByAlpha => Modo == 2;
    }
}
