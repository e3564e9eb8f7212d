/*
 * Holds one room as four nullable wall positions, an optional door on each side, a door-check
 * record and a visited flag. MakeRoom clears the room and returns early, leaving every wall null,
 * when a minimum-size room would not fit under the floor limits or the caller's limits. Otherwise
 * it calls AddWall, which draws a random size and position inside the allowed area and retries
 * until the bounds hold. AddDoor then puts each door between the corners of its wall. Exists tells
 * callers whether walls were placed.
 */
namespace DradeVik.Addict
{
    /// <summary>
    /// 部屋クラス
    /// </summary>
    public class Room
    {

        /// <summary>
        /// 変数
        /// </summary>
        #region "Variable"

        /// <summary>
        /// 壁 - 上
        /// </summary>
        private int? _Top = null;

        /// <summary>
        /// 壁 - 下
        /// </summary>
        private int? _Bottom = null;

        /// <summary>
        /// 壁 - 左
        /// </summary>
        private int? _Left = null;

        /// <summary>
        /// 壁 - 右
        /// </summary>
        private int? _Right = null;

        /// <summary>
        /// ドア - 上
        /// </summary>
        private int? _Top_Door = null;

        /// <summary>
        /// ドア - 下
        /// </summary>
        private int? _Bottom_Door = null;

        /// <summary>
        /// ドア - 左
        /// </summary>
        private int? _Left_Door = null;

        /// <summary>
        /// ドア - 右
        /// </summary>
        private int? _Right_Door = null;

        /// <summary>
        /// CheckedDoorState
        /// </summary>
        private CheckedDoorState _CheckedDoors;

        /// <summary>
        /// 訪問済み
        /// </summary>
        private bool _Visited;

        #endregion

        /// <summary>
        /// プロパティ
        /// </summary>
        #region "Property"

        /// <summary>
        /// 壁 - 上
        /// </summary>
        public int? Top
        {
            // Bottom minus Top is the height and Right minus Left the width chosen in AddWall, so
            // Top 3 with Bottom 9 is a room six rows tall.
            get { return _Top; }
            set { _Top = value; }
        }
        
        /// <summary>
        /// 壁 - 下
        /// </summary>
        public int? Bottom
        {
            get { return _Bottom; }
            set { _Bottom = value; }
        }
        
        /// <summary>
        /// 壁 - 左
        /// </summary>
        public int? Left
        {
            get { return _Left; }
            set { _Left = value; }
        }
        
        /// <summary>
        /// 壁 - 右
        /// </summary>
        public int? Right
        {
            get { return _Right; }
            set { _Right = value; }
        }
        
        /// <summary>
        /// ドア - 上
        /// </summary>
        public int? Top_Door
        {
            // A door value is a position along its wall: a column between Left and Right for the
            // top and bottom doors, or a row between Top and Bottom for the left and right ones.
            // Null means that side has no door.
            get { return _Top_Door; }
            set { _Top_Door = value; }
        }
        
        /// <summary>
        /// ドア - 下
        /// </summary>
        public int? Bottom_Door
        {
            get { return _Bottom_Door; }
            set { _Bottom_Door = value; }
        }
        
        /// <summary>
        /// ドア - 左
        /// </summary>
        public int? Left_Door
        {
            get { return _Left_Door; }
            set { _Left_Door = value; }
        }
        
        /// <summary>
        /// ドア - 右
        /// </summary>
        public int? Right_Door
        {
            get { return _Right_Door; }
            set { _Right_Door = value; }
        }
        
        /// <summary>
        /// CheckedDoorState
        /// </summary>
        public CheckedDoorState CheckedDoors
        {
            // Reset to Nothing both by InitRoom and by AddDoor.
            get { return _CheckedDoors; }
            set { _CheckedDoors = value; }
        }

        /// <summary>
        /// ルームは存在しますか?
        /// </summary>
        public bool Exists
        {
            get
            {
                // All four walls must be set. A room that failed MakeRoom's checks keeps the nulls
                // from InitRoom and reports false. Doors play no part in this test.
                if (this.Top == null)
                {
                    return false;
                }
                if (this.Bottom == null)
                {
                    return false;
                }
                if (this.Left == null)
                {
                    return false;
                }
                if (this.Right == null)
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

        #endregion

        /// <summary>
        /// ドアを調べた向き
        /// </summary>
        public enum CheckedDoorState
        {
            /// <summary>
            /// Each value is a separate bit, so a combination of sides stays unambiguous; for
            /// example, Top | Right is 9.
            /// </summary>
            Nothing = 0,
            Top = 1,
            Bottom = 2,
            Left = 4,
            Right = 8
        }


        /// <summary>
        /// 初期化
        /// </summary>
        public void InitRoom()
        {
            // Empties every field, so Exists stays false until AddWall stores new walls.
            this.Top = null;
            this.Bottom = null;
            this.Left = null;
            this.Right = null;
            this.Top_Door = null;
            this.Bottom_Door = null;
            this.Left_Door = null;
            this.Right_Door = null;
            this.CheckedDoors = CheckedDoorState.Nothing;
            this.Visited = false;
        }

        /// <summary>
        /// ルームを生成します
        /// </summary>
        /// <param name="offset_top">+4以上が空いているか</param>
        /// <param name="offset_left">+5以上空いているか</param>
        /// <param name="limit_bottom">これより同じか小さいこと</param>
        /// <param name="limit_right">これより同じか小さいこと</param>
        public void MakeRoom(int offset_top, int offset_left, int limit_bottom, int limit_right)
        {
            // 初期化
            this.InitRoom();

            // 生成チェック
            if (offset_top + Rule.MIN_ROOM_ROWS >= Rule.MAX_FLOOR_ROWS )
            {
                // Rows must fit two ways: the top plus the minimum height must stay strictly under
                // the floor's row limit, and must be at most limit_bottom (equal is allowed).
                return;
            }
            if (offset_top + Rule.MIN_ROOM_ROWS > limit_bottom)
            {
                return;
            }
            if (offset_left + Rule.MIN_ROOM_COLS >= Rule.MAX_FLOOR_COLS)
            {
                // The same two tests for columns, using the minimum width.
                return;
            }
            if (offset_left + Rule.MIN_ROOM_COLS > limit_right)
            {
                return;
            }

            // 壁作成
            this.AddWall(offset_top, offset_left, limit_bottom, limit_right);
            // Must follow AddWall, because AddDoor reads the new walls.
            this.AddDoor();

        }

        /// <summary>
        /// 壁を追加する
        /// </summary>
        /// <param name="offset_top">+4以上が空いているか</param>
        /// <param name="offset_left">+5以上空いているか</param>
        /// <param name="limit_bottom">これより同じか小さいこと</param>
        /// <param name="limit_right">これより同じか小さいこと</param>
        private void AddWall(int offset_top, int offset_left, int limit_bottom, int limit_right)
        {
            // 横幅を決める
            int width = Rule.MIN_ROOM_COLS;
            // Number includes both ends, so width is 5 to 11. The retry can end because MakeRoom
            // has already checked that width 5 fits under column 40 and limit_right.
            do
            {
                // With offset_left 30 and limit_right 38, a draw of 9 is redrawn because 39 is
                // over 38.
                width = Randomize.Number(Rule.MIN_ROOM_COLS, Rule.MAX_ROOM_COLS);
            } while (offset_left + width >= Rule.MAX_FLOOR_COLS || offset_left + width > limit_right);

            // 横の開始位置を決める
            int left = offset_left;
            do
            {
                // The upper bound limit_right - width keeps left + width within limit_right, and
                // the width loop keeps it at least offset_left. With offset_left 10, limit_right
                // 30 and width 8, left is 10 to 22 and right is 18 to 30.
                left = Randomize.Number(offset_left, limit_right - width);
            } while (left + width >= Rule.MAX_FLOOR_COLS || left + width > limit_right);

            // 縦幅を決める
            int height = Rule.MIN_ROOM_ROWS;
            // Height is 4 to 7. Height 4 always fits, because MakeRoom checked offset_top + 4
            // against 27 and limit_bottom.
            do
            {
                // Same retry as the width, checked against the floor's row limit and limit_bottom.
                height = Randomize.Number(Rule.MIN_ROOM_ROWS, Rule.MAX_ROOM_ROWS);
            } while (offset_top + height >= Rule.MAX_FLOOR_ROWS || offset_top + height > limit_bottom);

            // 縦の開始位置を決める
            int top = offset_top;
            do
            {
                // For example, offset_top 3, limit_bottom 20 and height 6 give a top of 3 to 14
                // and a bottom of 9 to 20.
                top = Randomize.Number(offset_top, limit_bottom - height);
            } while (top + height >= Rule.MAX_FLOOR_ROWS || top + height > limit_bottom);

            // 値の保存
            this.Top = top;
            // Bottom and Right are measured from Top and Left, so they never pass limit_bottom or
            // limit_right.
            this.Bottom = top + height;
            this.Left = left;
            this.Right = left + width;

        }

        /// <summary>
        /// ドアを追加する
        /// </summary>
        private void AddDoor()
        {

            // 各ドアに初期値と通路化
            int? top_door = null;
            // A side that fails its position test or its roll keeps null.
            int? bottom_door = null;
            int? left_door = null;
            int? right_door = null;

            // Always true when reached from MakeRoom; if the walls are unset, every door stays
            // null.
            if (this.Exists)
            {

                // 壁存在
                if (this.Top > 4)
                {
                    // Each side rolls on its own with the same probability, so a room gets zero to
                    // four doors.
                    if (Randomize.Judgment(Rule.PROBABILITY_ROOM_DOOR))
                    {
                        // The range leaves out the corner columns. With Left 10 and Right 18, the
                        // door column is 11 to 17.
                        top_door = Randomize.Number(this.Left.Value + 1, this.Right.Value - 1);
                    }
                }
                if (this.Bottom < 23)
                {
                    if (Randomize.Judgment(Rule.PROBABILITY_ROOM_DOOR))
                    {
                        bottom_door = Randomize.Number(this.Left.Value + 1, this.Right.Value - 1);
                    }
                }
                if (this.Left > 4)
                {
                    if (Randomize.Judgment(Rule.PROBABILITY_ROOM_DOOR))
                    {
                        // Side doors likewise use only the rows strictly between Top and Bottom.
                        left_door = Randomize.Number(this.Top.Value + 1, this.Bottom.Value - 1);
                    }
                }
                if (this.Right < 36)
                {
                    if (Randomize.Judgment(Rule.PROBABILITY_ROOM_DOOR))
                    {
                        right_door = Randomize.Number(this.Top.Value + 1, this.Bottom.Value - 1);
                    }
                }

            }

            // 初期化
            this.Top_Door = top_door;
            // Replaces any earlier doors. Because the doors are new, CheckedDoors returns to
            // Nothing.
            this.Bottom_Door = bottom_door;
            this.Left_Door = left_door;
            this.Right_Door = right_door;
            this.CheckedDoors = CheckedDoorState.Nothing;


        }



    }
}
