// Stand-in for the XNA Framework's GraphicsComponent: it sizes the game's window and creates a
// System.Drawing back buffer as the device. Only the members that the game calls.
using System;
using System.Drawing;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Components
{
    /// <summary>
    /// Owns the graphics device of the game it is added to.
    /// </summary>
    public class GraphicsComponent : GameComponent
    {
        private int _BackBufferWidth = 640;

        private int _BackBufferHeight = 480;

        private GraphicsDevice _GraphicsDevice;

        /// <summary>
        /// Raised when the device has been created.
        /// </summary>
        public event EventHandler DeviceCreated;

        public int BackBufferWidth
        {
            get { return _BackBufferWidth; }
            set { _BackBufferWidth = value; }
        }

        public int BackBufferHeight
        {
            get { return _BackBufferHeight; }
            set { _BackBufferHeight = value; }
        }

        /// <summary>
        /// Null until the component has started.
        /// </summary>
        public GraphicsDevice GraphicsDevice
        {
            get { return _GraphicsDevice; }
        }

        public override void Start()
        {
            EnsureDevice();
        }

        /// <summary>
        /// Creates the device if there is none yet and tells whether one can be drawn on. This
        /// device is never lost, so the answer is always true.
        /// </summary>
        public bool EnsureDevice()
        {
            if (_GraphicsDevice == null)
            {
                Game.Window.ClientSize = new Size(BackBufferWidth, BackBufferHeight);
                _GraphicsDevice = new GraphicsDevice(Game.Window, BackBufferWidth, BackBufferHeight);
                if (DeviceCreated != null) DeviceCreated(this, EventArgs.Empty);
            }
            return true;
        }
    }
}
