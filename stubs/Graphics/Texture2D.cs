// Stand-in for the XNA Framework's Texture2D: an image loaded with System.Drawing. Only the
// members that the game calls.
using System;
using System.Drawing;
using System.IO;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// An image to draw with a SpriteBatch.
    /// </summary>
    public class Texture2D : IDisposable
    {
        private Bitmap _Bitmap;

        private Texture2D(Bitmap bitmap)
        {
            _Bitmap = bitmap;
        }

        internal Bitmap Bitmap
        {
            get { return _Bitmap; }
        }

        /// <summary>
        /// Loads a BMP or PNG file. The game writes paths with backslashes, relative to the
        /// working folder.
        /// </summary>
        public static Texture2D FromFile(GraphicsDevice graphicsDevice, string filename)
        {
            return new Texture2D(new Bitmap(filename.Replace('\\', Path.DirectorySeparatorChar)));
        }

        /// <summary>
        /// Releases the image.
        /// </summary>
        public void Dispose()
        {
            _Bitmap.Dispose();
        }
    }
}
