namespace DradeVik.Addict
{
    public static class Rule
    {
        // ゲーム定数
        public const int MAX_FLOOR_COLS = 40; //フロアの 横方向 の最大数(タイル単位)
        /// <summary>
        /// At 16 pixels per tile the floor is 640 by 432 pixels; from FLOOR_TOP 24 it ends at 456,
        /// above STATE_TOP 464.
        /// </summary>
        public const int MAX_FLOOR_ROWS = 27; //フロアの 上下方向 の最大数(タイル単位)
        public const int MAX_ROOM_COLS  = 11; //部屋の    横方向 の最大数(タイル単位)
        public const int MAX_ROOM_ROWS  = 7; //部屋の    縦方向 の最大数(タイル単位)

        public const int MIN_ROOM_COLS  = 5; //部屋の    横方向 の最小数(タイル単位)
        public const int MIN_ROOM_ROWS  = 4; //部屋の    縦方向 の最小数(タイル単位)

        public const int PLACEMENT_ROOM_COLS = 3; // 部屋配置候補の  横方向 の数(タイル単位)
        public const int PLACEMENT_ROOM_ROWS = 3; // 部屋配置候補の  上下方向 の数(タイル単位)

        public const int MIN_PASSAGE_COLS = 4; //通路の    横方向 の最小数(タイル単位)
        public const int MIN_PASSAGE_ROWS = 4; //通路の    縦方向 の最小数(タイル単位)

        /// <summary>
        /// Percent, so 0 to 100.
        /// </summary>
        public const int PROBABILITY_ROOM_DOOR = 80; //部屋に出口を作る確率[%］

        public const int MESSAGE_TOP =   0; //メッセージウィンドウの     上からの距離(ピクセル単位)
        public const int FLOOR_TOP   =  24; //フロアウィンドウの         上からの距離(ピクセル単位)
        public const int STATE_TOP   = 464; //プレイヤーステータスの     上からの距離(ピクセル単位)
    }
}
