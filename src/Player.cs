/*
 * Holds the player's tile position and hit and mind points, and draws the player sprite on the
 * floor's 16-pixel grid once a position is set. Start must load the texture before Draw runs.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Components;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace DradeVik.Addict {
    public class Player : GameComponent {
        private Texture2D PlayerTexture;

        private void InitializeComponent() {}

        /// <summary>
        /// Position in tile units. Both start as null, which keeps Exists false and so skips
        /// drawing.
        /// </summary>
        private int? _Top = null;
        private int? _Left = null;
        /// <summary>
        /// Initial values, and nothing in this class changes them.
        /// </summary>
        private int _HitPoints = 999;
        private int _MindPoints = 99;

        public Player() {
            InitializeComponent();
        }

        public override void Start() {
            GraphicsDevice device = ((GraphicsComponent)Game.GameComponents[0]).GraphicsDevice;
            PlayerTexture = Texture2D.FromFile(device, @"image\player.bmp");
        }

        public override void Update() {
        }

        public override void Draw() {
            if (!Exists) return;
            GraphicsDevice device = ((GraphicsComponent)Game.GameComponents[0]).GraphicsDevice;
            using (SpriteBatch batch = new SpriteBatch(device)) {
                batch.Begin(SpriteBlendMode.Additive);
                // Uses the same mapping as Floor.Draw: a tile at column 5, row 3 appears at pixel
                // (80, 48 + FLOOR_TOP), tinted gold.
                batch.Draw(PlayerTexture, new Vector2(Left.Value * 16, Top.Value * 16 + Rule.FLOOR_TOP), null, Color.Gold, 0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, 0f);
                batch.End();
            }
        }

        public int? Top {
            get { return _Top; }
            set { _Top = value; }
        }

        public int? Left {
            get { return _Left; }
            set { _Left = value; }
        }

        public int HitPoints {
            get { return _HitPoints; }
            set { _HitPoints = value; }
        }

        public int MindPoints {
            get { return _MindPoints; }
            set { _MindPoints = value; }
        }

        /// <summary>
        /// True only when both Top and Left hold a value, so Draw's .Value calls are reached only
        /// with a full position.
        /// </summary>
        public bool Exists {
            get {
                if (Top == null || Left == null) return false;
                return true;
            }
        }
    }
}
