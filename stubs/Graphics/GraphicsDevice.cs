// Stand-in for the XNA Framework's GraphicsDevice: a System.Drawing back buffer shown in a
// Windows Forms window. Only the members that the game calls.
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// Sprites are drawn onto the back buffer, and Present copies it into the window.
    /// </summary>
    public class GraphicsDevice
    {
        private Control _Window;

        private Bitmap _BackBuffer;

        internal GraphicsDevice(Control window, int width, int height)
        {
            _Window = window;
            _BackBuffer = new Bitmap(width, height);
        }

        internal Bitmap BackBuffer
        {
            get { return _BackBuffer; }
        }

        public void Clear(Color color)
        {
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(_BackBuffer))
            {
                graphics.Clear(System.Drawing.Color.FromArgb(color.R, color.G, color.B));
            }
        }

        /// <summary>
        /// Sprite batches draw straight onto the back buffer, so a scene needs no preparing.
        /// </summary>
        public void BeginScene()
        {
        }

        public void EndScene()
        {
        }

        public void Present()
        {
            using (System.Drawing.Graphics graphics = _Window.CreateGraphics())
            {
                graphics.DrawImage(_BackBuffer, 0, 0, _BackBuffer.Width, _BackBuffer.Height);
            }
        }
    }
}
