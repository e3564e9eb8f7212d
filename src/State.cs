/*
 * Draws the status bar. Start loads the bar image, three condition icons and ten digit images
 * using the first game component's device. Draw paints everything at Rule.STATE_TOP inside one
 * SpriteBatch: the floor count, time, hit points and fainted count go through PutNumber as
 * zero-padded digit strings, and MindPoints picks one condition icon. Other code sets the five
 * values through the properties. Update does nothing, and Start must run before Draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Components;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace DradeVik.Addict
{
    public class State : GameComponent
    {

        /// <summary>
        /// テクスチャ - ステータス
        /// </summary>
        private Texture2D StateTexture;

        /// <summary>
        /// テクスチャ - ゼロ～ナイン
        /// </summary>
        private Texture2D[] NumberTexture;

        /// <summary>
        /// テクスチャ - 混乱
        /// </summary>
        private Texture2D ConfusedTexture;

        /// <summary>
        /// テクスチャ - 恐怖
        /// </summary>
        private Texture2D TerrorTexture;

        /// <summary>
        /// テクスチャ - 錯乱
        /// </summary>
        private Texture2D InsaneTexture;

        /// <summary>
        /// 階数
        /// </summary>
        private int _FloorCount = 0;

        /// <summary>
        /// 時間
        /// </summary>
        private int _Time = 0;

        /// <summary>
        /// HP
        /// </summary>
        private int _HitPoints = 0;

        /// <summary>
        /// MP
        /// </summary>
        private int _MindPoints = 99;

        /// <summary>
        /// 気絶
        /// </summary>
        private int _FaintedCount = 0;

        /// <summary>
        /// 初期化
        /// </summary>
        public State()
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

            // テクスチャロード
            this.StateTexture = Texture2D.FromFile(device, @"image\state.bmp");
            this.ConfusedTexture = Texture2D.FromFile(device, @"image\confused.bmp");
            this.TerrorTexture = Texture2D.FromFile(device, @"image\terror.bmp");
            this.InsaneTexture = Texture2D.FromFile(device, @"image\insane.bmp");
            // Slot i holds the picture for digit i, which lets PutNumber index the array with the
            // parsed digit.
            this.NumberTexture = new Texture2D[10];
            for (int i = 0; i < 10; i++)
            {
                this.NumberTexture[i] = Texture2D.FromFile(device, @"image\" + i.ToString()+ ".bmp");
            }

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
            // デバイス
            GraphicsDevice device = ((GraphicsComponent)this.Game.GameComponents[0]).GraphicsDevice;

            // 描画
            using (SpriteBatch sb = new SpriteBatch(device))
            {
                sb.Begin(SpriteBlendMode.AlphaBlend);

                // ステータス
                sb.Draw(this.StateTexture, new Vector2(0, Rule.STATE_TOP), null, Color.White, 0f, new Vector2(0, 0), 1, SpriteEffects.None, 0);

                // 階数(二文字想定)
                this.PutNumber(sb, 24, this.FloorCount.ToString("00").ToCharArray());

                // 時刻
                this.PutNumber(sb, 108, this.Time.ToString("00000").ToCharArray());

                // HP
                this.PutNumber(sb, 240, this.HitPoints.ToString("000").ToCharArray());

                // 状態
                if( this.MindPoints > 65 )
                {
                    // MindPoints above 65 shows the confused icon, which is where the starting
                    // value of 99 falls.
                    sb.Draw(this.ConfusedTexture, new Vector2(326, Rule.STATE_TOP), null, Color.White, 0f, new Vector2(0, 0), 1, SpriteEffects.None, 0);
                }
                else if (this.MindPoints > 15)
                {
                    // Reached for 16 to 65; for example, 40 shows terror.
                    sb.Draw(this.TerrorTexture, new Vector2(326, Rule.STATE_TOP), null, Color.White, 0f, new Vector2(0, 0), 1, SpriteEffects.None, 0);
                }
                else
                {
                    // Reached for 15 or less; only this icon is tinted red.
                    sb.Draw(this.InsaneTexture, new Vector2(326, Rule.STATE_TOP), null, Color.Red, 0f, new Vector2(0, 0), 1, SpriteEffects.None, 0);
                }

                // 気絶
                this.PutNumber(sb, 488, this.FaintedCount.ToString("000").ToCharArray());

                sb.End();
            }

        }

        #region "Getter&Setter"

        /// <summary>
        /// 階数
        /// </summary>
        public int FloorCount
        {
            get { return _FloorCount; }
            set { _FloorCount = value; }
        }
        
        /// <summary>
        /// 時間
        /// </summary>
        public int Time
        {
            // Drawn with five digits starting at x 108, so 42 shows as 00042.
            get { return _Time; }
            set { _Time = value; }
        }
        
        /// <summary>
        /// HP
        /// </summary>
        public int HitPoints
        {
            get { return _HitPoints; }
            set { _HitPoints = value; }
        }
        
        /// <summary>
        /// MP
        /// </summary>
        public int MindPoints
        {
            // Starts at 99. Draw uses it only to choose the condition icon and never prints it as
            // digits.
            get { return _MindPoints; }
            set { _MindPoints = value; }
        }
        
        /// <summary>
        /// 気絶
        /// </summary>
        public int FaintedCount
        {
            get { return _FaintedCount; }
            set { _FaintedCount = value; }
        }

        #endregion

        #region "private"

        /// <summary>
        /// 数値描画
        /// </summary>
        private void PutNumber(SpriteBatch SB, int left, char[] number)
        {
            // Draws one image per character and moves 16 pixels right each time, so "042" at left
            // 240 puts its digits at 240, 256 and 272. The padding formats set only a minimum
            // width: a floor count of 123 prints three digits and runs further right. Every
            // character must be 0 to 9, so values must not be negative, because int.Parse fails on
            // a '-'.
            int moji;
            foreach (char t in number)
            {
                moji = int.Parse(t.ToString());
                SB.Draw(this.NumberTexture[moji], new Vector2(left, Rule.STATE_TOP), null, Color.White, 0f, new Vector2(0, 0), 1, SpriteEffects.None, 0);
                left += 16;
            }

        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void InitializeComponent() {}

        #endregion

    }
}
