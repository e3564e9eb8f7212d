/*
 * Holds one tile's state on the floor grid, together with a visited flag and a nullable index.
 * InitTile and SetPassage each reset the tile, to Nothing or to Passage, and both clear Visited
 * and Index.
 */
using System;

namespace DradeVik.Addict
{
    public class Tile
    {
        /// <summary>
        /// Each non-zero value is a distinct single bit, and Nothing is zero.
        /// </summary>
        public enum TileStateList
        {
            Nothing        = 0x000000, // ない
            VerticalWall   = 0x000001, // 壁(縦)
            HorizontalWall = 0x000004, // 壁(横)
            Door           = 0x000100, // ドア
            Floor           = 0x001000, // 床
            Passage         = 0x010000, // 通路
        }

        // reset
        public void InitTile()
        {
            TileState = TileStateList.Nothing;

            this.Visited  = false;
            this.Index = null;
        }

        // reset
        public void SetPassage()
        {
            TileState = TileStateList.Passage;

            // Clearing these here matches InitTile, so a tile turned into a passage starts
            // unvisited and without an index.
            this.Visited = false;
            this.Index = null;
        }

        private Tile.TileStateList _TileState;
        private bool _Visited;

        public Tile.TileStateList TileState
        {
            get { return _TileState; }
            set { _TileState = value; }
        }

        public bool Visited
        {
            get { return _Visited; }
            set { _Visited = value; }
        }

        /// <summary>
        /// Null until it is assigned; both reset methods return it to null.
        /// </summary>
        private int? _Index = null;

        public int? Index
        {
            get { return _Index; }
            set { _Index = value; }
        }
    }
}
