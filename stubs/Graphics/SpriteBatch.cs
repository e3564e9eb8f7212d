// Stand-in for the XNA Framework's SpriteBatch, drawing with System.Drawing. Only the members that
// the game calls. Every blend mode is drawn as plain alpha blending, and rotation, origin, scale,
// effects and depth are not applied: the game always passes 0, (0, 0), 1, None and 0.
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// Draws textures onto the device's back buffer between Begin and End.
    /// </summary>
    public class SpriteBatch : IDisposable
    {
        private GraphicsDevice _GraphicsDevice;

        private System.Drawing.Graphics _Graphics;

        public SpriteBatch(GraphicsDevice graphicsDevice)
        {
            _GraphicsDevice = graphicsDevice;
        }

        public void Begin(SpriteBlendMode blendMode)
        {
            _Graphics = System.Drawing.Graphics.FromImage(_GraphicsDevice.BackBuffer);
        }

        /// <summary>
        /// Draws the whole texture with its top-left corner at the position, each colour channel
        /// multiplied by the tint's.
        /// </summary>
        public void Draw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color, float rotation, Vector2 origin, float scale, SpriteEffects effects, float layerDepth)
        {
            Bitmap bitmap = texture.Bitmap;
            using (ImageAttributes tint = new ImageAttributes())
            {
                tint.SetColorMatrix(new ColorMatrix(new float[][] {
                    new float[] { color.R / 255f, 0, 0, 0, 0 },
                    new float[] { 0, color.G / 255f, 0, 0, 0 },
                    new float[] { 0, 0, color.B / 255f, 0, 0 },
                    new float[] { 0, 0, 0, 1, 0 },
                    new float[] { 0, 0, 0, 0, 1 } }));
                _Graphics.DrawImage(bitmap, new System.Drawing.Rectangle((int)position.X, (int)position.Y, bitmap.Width, bitmap.Height),
                                    0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel, tint);
            }
        }

        public void End()
        {
            _Graphics.Dispose();
            _Graphics = null;
        }

        public void Dispose()
        {
            if (_Graphics != null) End();
        }
    }

    public enum SpriteBlendMode
    {
        AlphaBlend,
        Additive
    }

    public enum SpriteEffects
    {
        None
    }
}
