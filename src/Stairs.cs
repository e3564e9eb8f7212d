/*
 * Holds a staircase as a cell position plus the index of the room that holds it, and draws it only
 * when it exists and has been visited. Start loads image\stairs.bmp with the device of the first
 * game component, which must be a GraphicsComponent, so Start has to run before Draw. Draw turns
 * the cell into pixels at 16 per cell, moves it down by Rule.FLOOR_TOP and paints it with a new
 * SpriteBatch.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Components;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace DradeVik.Addict
{
    public class Stairs : GameComponent
    {

        /// <summary>
        /// テクスチャ
        /// </summary>
        private Texture2D StairsTexture;

        /// <summary>
        /// 変数
        /// </summary>
        #region "Variable"

        /// <summary>
        /// 階段 - 上
        /// </summary>
        private int? _Top = null;

        /// <summary>
        /// 階段 - 左
        /// </summary>
        private int? _Left = null;

        /// <summary>
        /// Starts false, so the stairs stay hidden until a caller sets Visited.
        /// </summary>
        private bool _Visited;

        /// <summary>
        /// 部屋番号
        /// </summary>
        private int? _RoomIndex = null;

        #endregion

        /// <summary>
        /// プロパティ
        /// </summary>
        #region "Property"

        /// <summary>
        /// 階段 - 上
        /// </summary>
        public int? Top
        {
            get { return _Top; }
            set { _Top = value; }
        }
        
        /// <summary>
        /// 階段 - 左
        /// </summary>
        public int? Left
        {
            get { return _Left; }
            set { _Left = value; }
        }

        /// <summary>
        /// 階段は存在しますか?
        /// </summary>
        public bool Exists
        {
            get
            {
                if (this.Top == null)
                {
                    return false;
                }
                if (this.Left == null)
                {
                    return false;
                }
                // A position without a room index counts as absent and is never drawn.
                if (this.RoomIndex == null)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// 訪問済みですか?
        /// </summary>
        public bool Visited
        {
            get { return _Visited; }
            set { _Visited = value; }
        }

        /// <summary>
        /// 部屋番号
        /// </summary>
        public int? RoomIndex
        {
            get { return _RoomIndex; }
            set { _RoomIndex = value; }
        }

        #endregion

        /// <summary>
        /// 初期化
        /// </summary>
        private void InitializeComponent() { }

        /// <summary>
        /// 初期化
        /// </summary>
        public Stairs()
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
            this.StairsTexture = Texture2D.FromFile(device, @"image\stairs.bmp");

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

            // 存在しなければ出ない
            if (this.Exists == false)
            {
                // Both checks come before the device lookup, so hidden stairs create no
                // SpriteBatch.
                return;
            }

            // 訪問済みの場合にのみ表示
            if (this.Visited == false)
            {
                return;
            }

            // デバイス
            GraphicsDevice device = ((GraphicsComponent)this.Game.GameComponents[0]).GraphicsDevice;

            // 描画
            using (SpriteBatch sb = new SpriteBatch(device))
            {
                sb.Begin(SpriteBlendMode.AlphaBlend);
                // Left 3 and Top 2 give x = 48 and y = 32 + Rule.FLOOR_TOP. The null rectangle
                // draws the whole texture at scale 1.
                sb.Draw(this.StairsTexture, new Vector2(this.Left.Value * 16, this.Top.Value * 16 + Rule.FLOOR_TOP), null, Color.White, 0f, new Vector2(0, 0), 1, SpriteEffects.None, 0);
                sb.End();
            }

        }

    }
}
