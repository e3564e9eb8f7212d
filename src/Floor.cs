/*
 * Generates and draws one dungeon floor: a grid of rooms placed in tile space and joined by
 * passages, all written into a tile grid that is drawn only where tiles are marked visited.
 * MakeFloor drives the build. It resets every tile and has each Room place itself inside bounds
 * taken from its already-placed upper and left neighbours. It then walks door connections with
 * AddPassage to pick the biggest group of joined rooms, resets the other rooms with InitRoom, and
 * writes rooms and passages into Tiles through SetRooms and SetPassages. Start must run before
 * Draw so the textures are loaded, and Draw shows nothing until MakeFloor has set Exists.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Components;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace DradeVik.Addict {
    public class Floor : GameComponent {
        private Texture2D VerticalWallTexture;
        private Texture2D HorizontalWallTexture;
        private Texture2D DoorTexture;
        private Texture2D FloorTexture;
        private Texture2D PassageTexture;

        /// <summary>
        /// Stays false until MakeFloor finishes. Draw checks it because the Tile objects in _Tiles
        /// are only created by MakeFloor.
        /// </summary>
        private bool _Exists;
        /// <summary>
        /// Indexed [col, row]. Elsewhere a room is also numbered as row * PLACEMENT_ROOM_COLS +
        /// col, and turned back with % and / by the same constant.
        /// </summary>
        private Room[,] _Rooms = new Room[Rule.PLACEMENT_ROOM_COLS, Rule.PLACEMENT_ROOM_ROWS];
        /// <summary>
        /// Indexed [column, row] in tile units. Draw turns each tile into a 16-pixel cell.
        /// </summary>
        private Tile[,] _Tiles = new Tile[Rule.MAX_FLOOR_COLS, Rule.MAX_FLOOR_ROWS];
        private List<Passage> _Passages = new List<Passage>();

        public Floor() {
            InitializeComponent();
            _Exists = false;
        }

        public override void Start() {
            // The device comes from the first game component, so a GraphicsComponent must sit at
            // index 0. The relative image paths resolve against the working directory.
            GraphicsDevice device = ((GraphicsComponent)Game.GameComponents[0]).GraphicsDevice;
            VerticalWallTexture = Texture2D.FromFile(device, @"image\verticalwall.bmp");
            HorizontalWallTexture = Texture2D.FromFile(device, @"image\horizontalwall.bmp");
            DoorTexture = Texture2D.FromFile(device, @"image\door.bmp");
            FloorTexture = Texture2D.FromFile(device, @"image\floor.bmp");
            PassageTexture = Texture2D.FromFile(device, @"image\passage.bmp");
        }

        public override void Update() {
        }

        public override void Draw() {
            if (!Exists) return;
            GraphicsDevice device = ((GraphicsComponent)Game.GameComponents[0]).GraphicsDevice;
            // A new SpriteBatch is created each frame and disposed by the using block.
            using (SpriteBatch sprite = new SpriteBatch(device)) {
                sprite.Begin(SpriteBlendMode.Additive);
                for (int i = 0; i < Rule.MAX_FLOOR_ROWS; i++) {
                    for(int j = 0; j < Rule.MAX_FLOOR_COLS; j++) {
                        // Only visited tiles are drawn. SetRooms clears the flag for room tiles
                        // and VisitedRoom sets it again.
                        if (!Tiles[j, i].Visited) {
                            continue;
                        }
                        // Tile states not listed here are not drawn. For example, the tile at
                        // column 3, row 2 lands at pixel (48, 32 + FLOOR_TOP).
                        switch (Tiles[j, i].TileState) {
                            case Tile.TileStateList.VerticalWall:
                                sprite.Draw(VerticalWallTexture, new Vector2(j * 16, i * 16 + Rule.FLOOR_TOP), null, Color.White, 0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, 0f);
                                break;
                            case Tile.TileStateList.HorizontalWall:
                                sprite.Draw(HorizontalWallTexture, new Vector2(j * 16, i * 16 + Rule.FLOOR_TOP), null, Color.White, 0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, 0f);
                                break;
                            case Tile.TileStateList.Door:
                                sprite.Draw(DoorTexture, new Vector2(j * 16, i * 16 + Rule.FLOOR_TOP), null, Color.White, 0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, 0f);
                                break;
                            case Tile.TileStateList.Floor:
                                sprite.Draw(FloorTexture, new Vector2(j * 16, i * 16 + Rule.FLOOR_TOP), null, Color.White, 0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, 0f);
                                break;
                            case Tile.TileStateList.Passage:
                                sprite.Draw(PassageTexture, new Vector2(j * 16, i * 16 + Rule.FLOOR_TOP), null, Color.White, 0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, 0f);
                                break;
                        }
                    }
                }
                sprite.End();
            }
        }

        /// <summary>
        /// These setters replace the arrays wholesale. MakeFloor fills whatever arrays are set, and
        /// Draw and SetRooms index them up to the Rule sizes.
        /// </summary>
        public Room[,] Rooms {
            get { return _Rooms; }
            set { _Rooms = value; }
        }

        public Tile[,] Tiles {
            get { return _Tiles; }
            set { _Tiles = value; }
        }

        public List<Passage> Passages {
            get { return _Passages; }
            set { _Passages = value; }
        }

        public bool Exists {
            get { return _Exists; }
        }

        /// <summary>
        /// Can be called again to build a new floor: Room objects are reused and only created when
        /// missing, while tiles are recreated and passages cleared each time.
        /// </summary>
        public void MakeFloor() {
            // Cleared first so Exists reports false until the new floor is complete.
            _Exists = false;

            for (int i = 0; i < Rule.MAX_FLOOR_ROWS; i++) {
                for(int j = 0; j < Rule.MAX_FLOOR_COLS; j++) {
                    Tiles[j, i] = new Tile();
                    Tiles[j, i].InitTile();
                }
            }
            Passages.Clear();

            int? RoomLeft = null;
            int? RoomTop = null;
            int? RoomRight = null;
            int? RoomBottom = null;
            // Rooms are placed in row-major order because each room's bounds depend on the Bottom
            // of the room above and the Right of the room to the left, so those rooms must already
            // be made.
            for (int row = 0; row < Rule.PLACEMENT_ROOM_ROWS; row++) {
                for(int col = 0; col < Rule.PLACEMENT_ROOM_COLS; col++) {
                    if (Rooms[col, row] == null) Rooms[col, row] = new Room();
                    // Row 0 starts at the top edge, row 2 runs to the floor's last row, and the
                    // middle row starts MIN_PASSAGE_ROWS below the room above.
                    if (row == 0) {
                        RoomTop = 0;
                        RoomBottom = Rule.MAX_ROOM_ROWS;
                    } else if (row == 2) {
                        // Bottom is nullable. When the room above has none, MAX_ROOM_ROWS * 3 is
                        // used as its bottom instead.
                        RoomTop = Rule.MIN_PASSAGE_ROWS + (Rooms[col, row - 1].Bottom ?? Rule.MAX_ROOM_ROWS * (row + 1));
                        RoomBottom = Rule.MAX_FLOOR_ROWS;
                    } else {
                        RoomTop = Rooms[col, row - 1].Bottom + Rule.MIN_PASSAGE_ROWS;
                        // The bottom bound is the larger of the cell's nominal end MAX_ROOM_ROWS *
                        // (row + 1) and top plus MAX_ROOM_ROWS. For example, with MAX_ROOM_ROWS =
                        // 8, MIN_PASSAGE_ROWS = 2 and the room above ending at row 5, top is 7 and
                        // bottom is max(16, 15) = 16.
                        RoomBottom = Rule.MAX_ROOM_ROWS * (row + 1) > RoomTop + Rule.MAX_ROOM_ROWS ? Rule.MAX_ROOM_ROWS * (row + 1) : RoomTop + Rule.MAX_ROOM_ROWS;
                    }
                    // Columns follow the same three cases as rows, using Right, MIN_PASSAGE_COLS
                    // and MAX_ROOM_COLS.
                    if (col == 0) {
                        RoomLeft = 0;
                        RoomRight = Rule.MAX_ROOM_COLS;
                    } else if (col == 2) {
                        RoomLeft = Rule.MIN_PASSAGE_COLS + (Rooms[col - 1, row].Right ?? Rule.MAX_ROOM_COLS * (col + 1));
                        RoomRight = Rule.MAX_FLOOR_COLS;
                    } else {
                        RoomLeft = Rooms[col - 1, row].Right + Rule.MIN_PASSAGE_COLS;
                        RoomRight = Rule.MAX_ROOM_COLS * (col + 1) > RoomLeft + Rule.MAX_ROOM_COLS ? Rule.MAX_ROOM_COLS * (col + 1) : RoomLeft + Rule.MAX_ROOM_COLS;
                    }
                    // Arguments are given in the order top, left, bottom, right.
                    Rooms[col, row].MakeRoom(RoomTop.Value, RoomLeft.Value, RoomBottom.Value, RoomRight.Value);
                }
            }

            List<int> connectedRooms = new List<int>();
            connectedRooms.Clear();
            List<int> visitPlan = new List<int>();
            visitPlan.Clear();
            List<int> passedRooms = new List<int>();
            passedRooms.Clear();
            List<int> unusedRooms = new List<int>();
            unusedRooms.Clear();
            List<Passage> connectedPassages = new List<Passage>();
            connectedPassages.Clear();

            // The first walk starts at room 0, the top-left cell, and its rooms and passages
            // become the first best group.
            int c = 0, r = 0;
            AddPassage(c, r, ref connectedRooms, ref visitPlan, ref connectedPassages);
            foreach (int pr in connectedRooms) passedRooms.Add(pr);

            // Each room not yet reached seeds a new walk. A group replaces the current best only
            // when it is strictly larger, so on a tie the earlier group is kept, and the losing
            // group's rooms collect in unusedRooms.
            while (passedRooms.Count < 9) {
                for (int i = 0; i < 9; i++) {
                    if (!passedRooms.Contains(i)) {
                        List<int> tempPassedRooms = new List<int>();
                        tempPassedRooms.Clear();
                        // visitPlan is shared, so it is cleared so that rooms queued by an earlier
                        // walk do not steer this one.
                        visitPlan.Clear();
                        List<Passage> tempPassages = new List<Passage>();
                        tempPassages.Clear();
                        // Turns a room number back into a grid cell. For example, with
                        // PLACEMENT_ROOM_COLS = 3, room 5 is col 2, row 1.
                        c = i % Rule.PLACEMENT_ROOM_COLS;
                        r = i / Rule.PLACEMENT_ROOM_COLS;
                        AddPassage(c, r, ref tempPassedRooms, ref visitPlan, ref tempPassages);
                        foreach(int pr in tempPassedRooms) passedRooms.Add(pr);
                        if (tempPassedRooms.Count > connectedRooms.Count) {
                            foreach (int cr in connectedRooms) unusedRooms.Add(cr);
                            connectedRooms.Clear();
                            foreach (int tp in tempPassedRooms) connectedRooms.Add(tp);
                            connectedPassages.Clear();
                            foreach (Passage p in tempPassages) connectedPassages.Add(p);
                        } else {
                            foreach (int tp in tempPassedRooms) unusedRooms.Add(tp);
                        }
                    }
                }
            }

            // Only the winning group's passages are kept, and every room from a losing group is
            // reset with InitRoom before the tiles are written.
            foreach (Passage p in connectedPassages) Passages.Add(p);
            foreach (int ur in unusedRooms) Rooms[ur % Rule.PLACEMENT_ROOM_COLS, ur / Rule.PLACEMENT_ROOM_COLS].InitRoom();
            // Rooms are written into Tiles, then passages, and Exists becomes true only after
            // both.
            SetRooms();
            SetPassages();
            _Exists = true;
        }

        /// <summary>
        /// Reveals a room by marking every tile in its inclusive bounds, walls included, as
        /// visited. Rooms that don't exist or are already visited are ignored, and passage tiles
        /// are not touched here.
        /// </summary>
        public void VisitedRoom(int col, int row) {
            if (!Rooms[col, row].Exists) return;
            if (Rooms[col, row].Visited) return;
            Rooms[col, row].Visited = true;
            for (int i = Rooms[col, row].Top.Value; i <= Rooms[col, row].Bottom.Value; i++) {
                for (int j = Rooms[col, row].Left.Value; j <= Rooms[col, row].Right.Value; j++) {
                    Tiles[j, i].Visited = true;
                }
            }
        }

        /// <summary>
        /// Depth-first walk from one room. It records the room in visitedRooms and builds passages
        /// through its right and bottom doors, moving into those neighbours when both facing doors
        /// exist. It queues upper and left neighbours with matching doors in visitPlan, then
        /// continues with the first queued room. CheckedDoors flags live on the Room objects, so
        /// they carry over between walks.
        /// </summary>
        private void AddPassage(int col, int row, ref List<int> visitedRooms, ref List<int> visitPlan, ref List<Passage> passages) {
            int currentRoom = row * Rule.PLACEMENT_ROOM_COLS + col;
            
            // Each room is handled once per walk, and returning on a revisit is what ends loops.
            if (visitedRooms.Contains(currentRoom)) return;
            visitedRooms.Add(currentRoom);
            if (visitPlan.Contains(currentRoom)) visitPlan.Remove(currentRoom);
            
            // Sides on the grid edge (row or column 0 or 2) lose their door and are marked
            // checked.
            if (row == 0) {
                Rooms[col, row].Top_Door = null;
                Rooms[col, row].CheckedDoors |= Room.CheckedDoorState.Top;
            }
            
            if (row == 2) {
                Rooms[col, row].Bottom_Door = null;
                Rooms[col, row].CheckedDoors |= Room.CheckedDoorState.Bottom;
            }
            
            if (col == 0) {
                Rooms[col, row].Left_Door = null;
                Rooms[col, row].CheckedDoors |= Room.CheckedDoorState.Left;
            }
            
            if (col == 2) {
                Rooms[col, row].Right_Door = null;
                Rooms[col, row].CheckedDoors |= Room.CheckedDoorState.Right;
            }

            // With both facing doors, the passage runs from the column right of this room at its
            // door row to the column left of the neighbour at the neighbour's door row, and the
            // walk moves into the neighbour. With only this room's door, the passage ends beside
            // the neighbour's wall at a random row between this room's Top and Bottom, and the
            // neighbour is not entered.
            if (col < 2) {
                Rooms[col, row].CheckedDoors |= Room.CheckedDoorState.Right;
                if (Rooms[col, row].Right_Door != null && Rooms[col + 1, row].Left_Door != null) {
                    Rooms[col + 1, row].CheckedDoors |= Room.CheckedDoorState.Left;
                    Passage passage = new Passage();
                    // Arguments are in the order start row, start column, end row, end column.
                    passage.MakeHorizontalPassage(Rooms[col, row].Right_Door.Value, Rooms[col, row].Right.Value + 1, Rooms[col + 1, row].Left_Door.Value, Rooms[col + 1, row].Left.Value - 1);
                    passages.Add(passage);
                    AddPassage(col + 1, row, ref visitedRooms, ref visitPlan, ref passages);
                } else if (Rooms[col, row].Right_Door != null) {
                    Rooms[col + 1, row].CheckedDoors |= Room.CheckedDoorState.Left;
                    Passage passage = new Passage();
                    int randomTop = Randomize.Number(Rooms[col, row].Top.Value, Rooms[col, row].Bottom.Value);
                    passage.MakeHorizontalPassage(Rooms[col, row].Right_Door.Value, Rooms[col, row].Right.Value + 1, randomTop, Rooms[col + 1, row].Left.Value - 1);
                    passages.Add(passage);
                }
            }

            // Works like the right side, using the bottom door, the room below, and columns in
            // place of rows.
            if (row < 2) {
                Rooms[col, row].CheckedDoors |= Room.CheckedDoorState.Bottom;
                if (Rooms[col, row].Bottom_Door != null && Rooms[col,row + 1].Top_Door != null) {
                    Rooms[col, row + 1].CheckedDoors |= Room.CheckedDoorState.Top;
                    Passage passage = new Passage();
                    passage.MakeVerticalPassage(Rooms[col, row].Bottom.Value + 1, Rooms[col, row].Bottom_Door.Value, Rooms[col, row + 1].Top.Value - 1, Rooms[col, row + 1].Top_Door.Value);
                    passages.Add(passage);
                    AddPassage(col, row + 1, ref visitedRooms, ref visitPlan, ref passages);
                } else if (Rooms[col, row].Bottom_Door != null) {
                    Rooms[col, row + 1].CheckedDoors |= Room.CheckedDoorState.Top;
                    Passage passage = new Passage();
                    int randomLeft = Randomize.Number(Rooms[col, row].Left.Value, Rooms[col, row].Right.Value);
                    passage.MakeVerticalPassage(Rooms[col, row].Bottom.Value + 1, Rooms[col, row].Bottom_Door.Value, Rooms[col, row + 1].Top.Value - 1, randomLeft);
                    passages.Add(passage);
                }
            }

            // Reached only for rows above 0 whose top side no earlier step marked checked. A
            // matching door pair only queues the room above, and that room's own bottom step
            // builds the passage. A lone top door gets a passage that starts just below the room
            // above, at a random column between this room's Left and Right, and ends at the door.
            if ((Rooms[col, row].CheckedDoors & Room.CheckedDoorState.Top) != Room.CheckedDoorState.Top) {
                if (Rooms[col, row].Top_Door != null && Rooms[col, row - 1].Bottom_Door != null) {
                    int nextRoom = (row - 1) * Rule.PLACEMENT_ROOM_COLS + col;
                    if (!visitedRooms.Contains(nextRoom) && !visitPlan.Contains(nextRoom)) visitPlan.Add(nextRoom);
                } else if (Rooms[col, row].Top_Door != null) {
                    Rooms[col, row].CheckedDoors |= Room.CheckedDoorState.Top;
                    Passage passage = new Passage();
                    int randomLeft = Randomize.Number(Rooms[col, row].Left.Value, Rooms[col, row].Right.Value);
                    passage.MakeVerticalPassage(Rooms[col, row - 1].Bottom.Value + 1, randomLeft, Rooms[col, row].Top.Value - 1, Rooms[col, row].Top_Door.Value);
                    passages.Add(passage);
                } else {
                    Rooms[col, row].CheckedDoors |= Room.CheckedDoorState.Top;
                }
            }

            // Works like the top side, using the left neighbour's Right and a random row between
            // this room's Top and Bottom.
            if ((Rooms[col, row].CheckedDoors & Room.CheckedDoorState.Left) != Room.CheckedDoorState.Left) {
                if (Rooms[col, row].Left_Door != null && Rooms[col - 1, row].Right_Door != null) {
                    int nextRoom = row * Rule.PLACEMENT_ROOM_COLS + (col - 1);
                    if (!visitedRooms.Contains(nextRoom) && !visitPlan.Contains(nextRoom)) visitPlan.Add(nextRoom);
                } else if (Rooms[col, row].Left_Door != null) {
                    Rooms[col, row].CheckedDoors |= Room.CheckedDoorState.Left;
                    Passage passage = new Passage();
                    int randomTop = Randomize.Number(Rooms[col, row].Top.Value, Rooms[col, row].Bottom.Value);
                    passage.MakeHorizontalPassage(randomTop, Rooms[col - 1, row].Right.Value + 1, Rooms[col, row].Left_Door.Value, Rooms[col, row].Left.Value - 1);
                    passages.Add(passage);
                } else {
                    Rooms[col, row].CheckedDoors |= Room.CheckedDoorState.Left;
                }
            }

            // Continues with the oldest queued room. Each visit removes itself from visitPlan and
            // only unvisited, unqueued rooms are added, so the chain stops once the plan is empty.
            if (visitPlan.Count > 0) {
                int nextRoom = visitPlan[0];
                AddPassage(nextRoom % Rule.PLACEMENT_ROOM_COLS, nextRoom / Rule.PLACEMENT_ROOM_COLS, ref visitedRooms, ref visitPlan, ref passages);
            }
        }

        /// <summary>
        /// Writes each existing room into Tiles. Every tile in its inclusive bounds gets the room
        /// number and a cleared Visited flag. The top and bottom rows, corners included, become
        /// horizontal walls, the side columns vertical walls, and the rest floor.
        /// </summary>
        private void SetRooms() {
            for (int row = 0; row < Rule.PLACEMENT_ROOM_ROWS; row++) {
                for (int col = 0; col < Rule.PLACEMENT_ROOM_COLS; col++) {
                    if (!Rooms[col, row].Exists) continue;
                    for (int i = Rooms[col, row].Top.Value; i <= Rooms[col, row].Bottom.Value; i++) {
                        for (int j = Rooms[col, row].Left.Value; j <= Rooms[col, row].Right.Value; j++) {
                            Tiles[j, i].Index = row * Rule.PLACEMENT_ROOM_COLS + col;
                            Tiles[j, i].Visited = false;
                            if (i == Rooms[col, row].Top.Value) Tiles[j, i].TileState = Tile.TileStateList.HorizontalWall;
                            else if (i == Rooms[col, row].Bottom.Value) Tiles[j, i].TileState = Tile.TileStateList.HorizontalWall;
                            else if (j == Rooms[col, row].Left.Value) Tiles[j, i].TileState = Tile.TileStateList.VerticalWall;
                            else if (j == Rooms[col, row].Right.Value) Tiles[j, i].TileState = Tile.TileStateList.VerticalWall;
                            else Tiles[j, i].TileState = Tile.TileStateList.Floor;
                        }
                    }
                    // Top and bottom door values are columns on the Top or Bottom row, and left
                    // and right door values are rows on the Left or Right column. Doors overwrite
                    // the wall tile already written there.
                    if (Rooms[col, row].Top_Door != null) Tiles[Rooms[col, row].Top_Door.Value, Rooms[col, row].Top.Value].TileState = Tile.TileStateList.Door;
                    if (Rooms[col, row].Bottom_Door != null) Tiles[Rooms[col, row].Bottom_Door.Value, Rooms[col, row].Bottom.Value].TileState = Tile.TileStateList.Door;
                    if (Rooms[col, row].Left_Door != null) Tiles[Rooms[col, row].Left.Value, Rooms[col, row].Left_Door.Value].TileState = Tile.TileStateList.Door;
                    if (Rooms[col, row].Right_Door != null) Tiles[Rooms[col, row].Right.Value, Rooms[col, row].Right_Door.Value].TileState = Tile.TileStateList.Door;
                }
            }
        }

        /// <summary>
        /// Corner is a row for vertical kinds and a column for horizontal kinds. Each loop runs
        /// from low to high, so VerticalLeft expects EndLeft left of StartLeft and HorizontalUp
        /// expects EndTop above StartTop. For example, a Vertical passage at column 4 from row 10
        /// to 12 marks (4,10), (4,11) and (4,12).
        /// </summary>
        private void SetPassages() {
            foreach (Passage p in Passages) {
                switch (p.PassageState) {
                    case Passage.PassageStateList.Vertical:
                        for (int i = p.StartTop.Value; i <= p.EndTop.Value; i++) Tiles[p.StartLeft.Value, i].SetPassage();
                        break;
                    case Passage.PassageStateList.VerticalLeft:
                        for (int i = p.StartTop.Value; i <= p.Corner.Value; i++) Tiles[p.StartLeft.Value, i].SetPassage();
                        for (int i = p.EndLeft.Value; i <= p.StartLeft.Value; i++) Tiles[i, p.Corner.Value].SetPassage();
                        for (int i = p.Corner.Value; i <= p.EndTop; i++) Tiles[p.EndLeft.Value, i].SetPassage();
                        break;
                    case Passage.PassageStateList.VerticalRight:
                        for (int i = p.StartTop.Value; i <= p.Corner.Value; i++) Tiles[p.StartLeft.Value, i].SetPassage();
                        for (int i = p.StartLeft.Value; i <= p.EndLeft.Value; i++) Tiles[i, p.Corner.Value].SetPassage();
                        for (int i = p.Corner.Value; i <= p.EndTop.Value; i++) Tiles[p.EndLeft.Value, i].SetPassage();
                        break;
                    case Passage.PassageStateList.Horizontal:
                        for(int j = p.StartLeft.Value; j <= p.EndLeft.Value; j++) Tiles[j, p.StartTop.Value].SetPassage();
                        break;
                    case Passage.PassageStateList.HorizontalUp:
                        for (int j = p.StartLeft.Value; j <= p.Corner.Value; j++) Tiles[j, p.StartTop.Value].SetPassage();
                        for (int j = p.EndTop.Value; j <= p.StartTop.Value; j++) Tiles[p.Corner.Value, j].SetPassage();
                        for (int j = p.Corner.Value; j <= p.EndLeft.Value; j++) Tiles[j, p.EndTop.Value].SetPassage();
                        break;
                    case Passage.PassageStateList.HorizontalDown:
                        for (int j = p.StartLeft.Value; j <= p.Corner.Value; j++) Tiles[j, p.StartTop.Value].SetPassage();
                        for (int j = p.StartTop.Value; j <= p.EndTop.Value; j++) Tiles[p.Corner.Value, j].SetPassage();
                        for (int j = p.Corner.Value; j <= p.EndLeft.Value; j++) Tiles[j, p.EndTop.Value].SetPassage();
                        break;
                }
            }
        }

        private void InitializeComponent() {}
    }
}
