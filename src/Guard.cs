/*
 * Represents one guard placed on a tile grid and drawn with a texture shared by all guards. Start
 * takes the graphics device from the game's first component and reloads the shared texture. Draw
 * reuses that device, skips a guard with no position or with hit points of zero or less, and
 * otherwise draws the texture at the guard's tile scaled to pixels. Draw relies on Start having
 * run for some guard, because until then the texture is null.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Components;

namespace DradeVik.Addict
{
    public class Guard : GameComponent
    {
        /// <summary>
        /// Shared by every guard; each Start disposes it, reloads it from disk and replaces the
        /// texture the other guards draw with.
        /// </summary>
        private static Texture2D GuardTexture;

        /// <summary>
        /// Tile coordinates, null until placed; while either one is null, Exists is false and Draw
        /// returns early.
        /// </summary>
        private int? _Top = null;
        private int? _Left = null;

        private int _HitPoints;

        private void InitializeComponent()
        {
        }

        public Guard()
        {
            InitializeComponent();
        }

        public override void Start()
        {
            // The cast assumes the game's first component is a GraphicsComponent; if it is not,
            // the cast throws.
            GraphicsDevice graphicsDevice = ((GraphicsComponent)this.Game.GameComponents[0]).GraphicsDevice;
            if (GuardTexture != null) GuardTexture.Dispose();
            GuardTexture = Texture2D.FromFile(graphicsDevice, @"image\guard.bmp");
        }

        public override void Update()
        {
        }

        public override void Draw()
        {
            // 存在しない時は描画しない。
            if (!this.Exists) return;
            else if (this.HitPoints <= 0) return;

            // A new SpriteBatch is made on each Draw call and disposed by the using block when
            // drawing ends.
            GraphicsDevice graphicsDevice = ((GraphicsComponent)this.Game.GameComponents[0]).GraphicsDevice;
            using (SpriteBatch spriteBatch = new SpriteBatch(graphicsDevice))
            {
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                // Each tile is 16 pixels, shifted down by the floor window offset; for example,
                // Left 3 and Top 2 give pixel (48, 56), because 2*16+24 is 56. The Value reads
                // cannot fail here, since Exists was checked above.
                spriteBatch.Draw(GuardTexture, new Vector2(this.Left.Value * 16, this.Top.Value * 16 + Rule.FLOOR_TOP), null,
                                 Color.White, 0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, 0f);

                spriteBatch.End();
            }
        }

        public int? Top
        {
            get { return _Top; }
            set { _Top = value; }
        }

        public int? Left
        {
            get { return _Left; }
            set { _Left = value; }
        }

        public int HitPoints
        {
            get { return _HitPoints; }
            set { _HitPoints = value; }
        }


        // 情報プロパティ
        public bool Exists
        {
            get {
                // A guard exists only when both coordinates are set.
                if (Top == null || Left == null) return false;
                return true;
            }
        }

        private int? _RoomIndex = null;
        
        public int? RoomIndex
        {
            get { return _RoomIndex; }
            set { _RoomIndex = value; }
        }
    }
}
