/*
 * Shows the game-clear screen. Start loads image\gameclear.png with the graphics device of the
 * first game component, so Start must run before Draw. Draw then paints the picture unscaled at
 * the top-left corner with alpha blending. Update does nothing, so the screen never changes on its
 * own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Components;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace DradeVik.Addict
{
    /// <summary>
    /// ゲームクリア
    /// </summary>
    public class GameClear : GameComponent
    {

        /// <summary>
        /// テクスチャ
        /// </summary>
        private Texture2D Texture;

        /// <summary>
        /// 初期化
        /// </summary>
        private void InitializeComponent() { }

        /// <summary>
        /// 初期化
        /// </summary>
        public GameClear()
        {
            //
            // この呼び出しはデザイナで必要です。
            //
            InitializeComponent();
        }

        /// <summary>
        /// 開始処理
        /// </summary>
        public override void Start()
        {
            // デバイス
            GraphicsDevice device = ((GraphicsComponent)this.Game.GameComponents[0]).GraphicsDevice;

            // テクスチャ
            this.Texture = Texture2D.FromFile(device, @"image\gameclear.png");
        }

        /// <summary>
        /// 更新
        /// </summary>
        public override void Update()
        {
        }

        /// <summary>
        /// 描画
        /// </summary>
        public override void Draw()
        {
            // The cast needs GameComponents[0] to be a GraphicsComponent; any other first
            // component makes it throw InvalidCastException.
            GraphicsDevice device = ((GraphicsComponent)this.Game.GameComponents[0]).GraphicsDevice;
            // A new SpriteBatch is made on every Draw and disposed when the using block ends.
            using (SpriteBatch sb = new SpriteBatch(device))
            {
                sb.Begin(SpriteBlendMode.AlphaBlend);
                // The null source rectangle draws the whole texture, with origin (0, 0), scale 1
                // and layer 0.
                sb.Draw(this.Texture, new Vector2(0, 0), null, Color.White, 0f, new Vector2(0, 0), 1, SpriteEffects.None, 0);
                sb.End();
            }
        }

    }
}
