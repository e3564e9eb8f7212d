// Stand-in for the XNA Framework's Vector2, Color and Rectangle, with only the members that the
// game calls.
namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// A position in pixels.
    /// </summary>
    public struct Vector2
    {
        private float _X;
        private float _Y;

        public Vector2(float x, float y)
        {
            _X = x;
            _Y = y;
        }

        internal float X
        {
            get { return _X; }
        }

        internal float Y
        {
            get { return _Y; }
        }
    }

    /// <summary>
    /// An opaque colour, used to clear the screen and to tint sprites.
    /// </summary>
    public struct Color
    {
        private byte _R;
        private byte _G;
        private byte _B;

        private Color(byte r, byte g, byte b)
        {
            _R = r;
            _G = g;
            _B = b;
        }

        public static Color White
        {
            get { return new Color(255, 255, 255); }
        }

        public static Color Black
        {
            get { return new Color(0, 0, 0); }
        }

        public static Color Red
        {
            get { return new Color(255, 0, 0); }
        }

        public static Color Gold
        {
            get { return new Color(255, 215, 0); }
        }

        internal byte R
        {
            get { return _R; }
        }

        internal byte G
        {
            get { return _G; }
        }

        internal byte B
        {
            get { return _B; }
        }
    }

    /// <summary>
    /// A source rectangle. The game always passes null, which draws the whole texture, so this
    /// stand-in holds nothing.
    /// </summary>
    public struct Rectangle
    {
    }
}
