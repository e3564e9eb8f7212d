/*
 * Loads the game-over image in Start and draws it at the screen's top-left corner on every Draw,
 * with no guard, taking the device from the component at index 0.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Components;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace DradeVik.Addict {
    public class GameOver : GameComponent {
        private Texture2D Texture;

        private void InitializeComponent() {}

        public GameOver() {
            InitializeComponent();
        }

        public override void Start() {
            GraphicsDevice device = ((GraphicsComponent)Game.GameComponents[0]).GraphicsDevice;
            Texture = Texture2D.FromFile(device, @"image\gameover.png");
        }

        public override void Update() {
        }

        public override void Draw() {
            GraphicsDevice device = ((GraphicsComponent)Game.GameComponents[0]).GraphicsDevice;
            using (SpriteBatch batch = new SpriteBatch(device)) {
                batch.Begin(SpriteBlendMode.Additive);
                batch.Draw(Texture, new Vector2(0, 0), null, Color.White, 0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, 0f);
                batch.End();
            }
        }
    }
}
