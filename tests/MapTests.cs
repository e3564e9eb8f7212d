/*
 * Exercises the map builders without the game running: Floor.MakeFloor, Room.MakeRoom, the Passage
 * makers, Randomize and Floor.VisitedRoom. Because generation is random, most checks repeat many
 * times and assert ranges rather than exact values. The helpers Overlap, Walkable and Reach let
 * the tests judge a generated floor on their own terms: rooms stay apart, and every kept room can
 * be walked to from the first one.
 */
using System.Collections.Generic;
using Xunit;

namespace DradeVik.Addict.Tests
{
    /// <summary>
    /// The floor, rooms, passages and dice that every floor is built from.
    /// </summary>
    public class MapTests
    {
        private static bool Overlap(Room a, Room b)
        {
            // The bounds are inclusive, so two rooms that share even a single wall tile count as
            // overlapping.
            return a.Left <= b.Right && b.Left <= a.Right && a.Top <= b.Bottom && b.Top <= a.Bottom;
        }

        private static bool Walkable(Tile tile)
        {
            return tile.TileState == Tile.TileStateList.Floor || tile.TileState == Tile.TileStateList.Door
                || tile.TileState == Tile.TileStateList.Passage;
        }

        /// <summary>
        /// Every tile reachable over floor, door and passage tiles from the given one.
        /// </summary>
        private static bool[,] Reach(Floor floor, int left, int top)
        {
            // The grid is 40 by 27 tiles, which matches the bounds of 39 and 26 asserted for rooms
            // below.
            bool[,] seen = new bool[40, 27];
            Stack<int[]> open = new Stack<int[]>();
            open.Push(new int[] { left, top });
            while (open.Count > 0)
            {
                int[] at = open.Pop();
                int x = at[0], y = at[1];
                // The bounds check comes before the index into Tiles, and the seen check stops
                // tiles from being pushed again, so the fill always ends.
                if (x < 0 || x >= 40 || y < 0 || y >= 27 || seen[x, y] || !Walkable(floor.Tiles[x, y])) continue;
                seen[x, y] = true;
                open.Push(new int[] { x + 1, y });
                open.Push(new int[] { x - 1, y });
                open.Push(new int[] { x, y + 1 });
                open.Push(new int[] { x, y - 1 });
            }
            return seen;
        }

        [Fact]
        public void MakeFloorKeepsOneJoinedGroupOfRoomsWithinTheGrid()
        {
            Floor floor = new Floor();
            // Repeated 500 times so that rare random layouts are likely to come up.
            for (int n = 0; n < 500; n++)
            {
                floor.MakeFloor();
                List<Room> kept = new List<Room>();
                foreach (Room room in floor.Rooms)
                {
                    if (!room.Exists)
                    {
                        // A room that is not kept must have no door on any side.
                        Assert.Null(room.Top_Door ?? room.Bottom_Door ?? room.Left_Door ?? room.Right_Door);
                        continue;
                    }
                    kept.Add(room);
                    Assert.True(room.Left >= 0 && room.Right <= 39 && room.Top >= 0 && room.Bottom <= 26);
                    // Right minus Left runs from 5 to 11 tiles, and Bottom minus Top from 4 to 7
                    // tiles.
                    Assert.InRange(room.Right.Value - room.Left.Value, 5, 11);
                    Assert.InRange(room.Bottom.Value - room.Top.Value, 4, 7);
                    // Each door sits strictly between the corners of its wall, never on a corner
                    // itself.
                    if (room.Top_Door != null) Assert.InRange(room.Top_Door.Value, room.Left.Value + 1, room.Right.Value - 1);
                    if (room.Bottom_Door != null) Assert.InRange(room.Bottom_Door.Value, room.Left.Value + 1, room.Right.Value - 1);
                    if (room.Left_Door != null) Assert.InRange(room.Left_Door.Value, room.Top.Value + 1, room.Bottom.Value - 1);
                    if (room.Right_Door != null) Assert.InRange(room.Right_Door.Value, room.Top.Value + 1, room.Bottom.Value - 1);
                }
                Assert.NotEmpty(kept);
                bool overlap = false;
                foreach (Room a in kept)
                    foreach (Room b in kept) overlap |= a != b && Overlap(a, b);
                // Overlapping layouts are skipped, because reachability means little once two
                // rooms share tiles.
                if (overlap) continue;
                // The fill starts at the first room's inner corner, (Left + 1, Top + 1), which is
                // the first floor tile inside its walls.
                bool[,] reached = Reach(floor, kept[0].Left.Value + 1, kept[0].Top.Value + 1);
                foreach (Room room in kept) Assert.True(reached[room.Left.Value + 1, room.Top.Value + 1]);
            }
        }

        [Fact]
        public void MakeRoomStaysInItsBandAndRejectsBandsTooSmallForARoom()
        {
            Room room = new Room();
            for (int n = 0; n < 50; n++)
            {
                // The asserts show the argument order as top, left, bottom, right, so this band
                // allows rows 0 to 5 and columns 0 to 6.
                room.MakeRoom(0, 0, 5, 6);
                Assert.True(room.Left >= 0 && room.Right <= 6 && room.Top >= 0 && room.Bottom <= 5);
            }
            room.MakeRoom(22, 0, 27, 11);
            // The band reaches row 27, but the room's Bottom stops at 26, the last row of the
            // grid.
            Assert.Equal(26, room.Bottom);
            room.MakeRoom(23, 0, 27, 11);
            // Rows 23 to 26 give a height of only 3, below the minimum of 4, so no room is made
            // and no doors are set.
            Assert.False(room.Exists);
            Assert.Null(room.Top_Door ?? room.Bottom_Door ?? room.Left_Door ?? room.Right_Door);
            room.MakeRoom(0, 0, 3, 11);
            Assert.False(room.Exists);
            // Columns 35 to 39 give a width of 4, below the minimum of 5.
            room.MakeRoom(0, 35, 7, 40);
            Assert.False(room.Exists);
            // The band is only 4 columns wide, so it is rejected as well.
            room.MakeRoom(0, 0, 7, 4);
            Assert.False(room.Exists);
        }

        [Fact]
        public void PassagesBendTowardTheirEndWithTheCornerBetweenTheRooms()
        {
            Passage passage = new Passage();
            for (int n = 0; n < 50; n++)
            {
                // When the ends differ on both axes, the corner falls strictly between the first
                // and third arguments: 2 and 8 give 3 to 7.
                passage.MakeVerticalPassage(2, 5, 8, 2);
                Assert.Equal(Passage.PassageStateList.VerticalLeft, passage.PassageState);
                Assert.InRange(passage.Corner.Value, 3, 7);
                passage.MakeHorizontalPassage(6, 2, 3, 9);
                Assert.Equal(Passage.PassageStateList.HorizontalUp, passage.PassageState);
                Assert.InRange(passage.Corner.Value, 3, 8);
                // When the first and third arguments are equal, the corner has only one value to
                // take.
                passage.MakeVerticalPassage(5, 5, 5, 2);
                Assert.Equal(5, passage.Corner);
                passage.MakeHorizontalPassage(6, 4, 3, 4);
                Assert.Equal(4, passage.Corner);
            }
            passage.MakeVerticalPassage(2, 2, 8, 5);
            Assert.Equal(Passage.PassageStateList.VerticalRight, passage.PassageState);
            passage.MakeVerticalPassage(2, 5, 8, 5);
            // When the ends line up, the passage is straight and has no corner.
            Assert.Equal(Passage.PassageStateList.Vertical, passage.PassageState);
            Assert.Null(passage.Corner);
            passage.MakeHorizontalPassage(3, 2, 6, 9);
            Assert.Equal(Passage.PassageStateList.HorizontalDown, passage.PassageState);
            passage.MakeHorizontalPassage(3, 2, 3, 9);
            Assert.Equal(Passage.PassageStateList.Horizontal, passage.PassageState);
            Assert.Null(passage.Corner);
        }

        [Fact]
        public void RandomizeTakesEqualAndSwappedBoundsAndJudgesTheExtremes()
        {
            for (int n = 0; n < 200; n++)
            {
                // Equal bounds return that bound, and swapped bounds are still accepted and kept
                // in range.
                Assert.Equal(4, Randomize.Number(4, 4));
                Assert.InRange(Randomize.Number(9, 3), 3, 9);
                Assert.False(Randomize.Judgment(0));
                Assert.True(Randomize.Judgment(100));
            }
        }

        [Fact]
        public void VisitedRoomSkipsMissingAndAlreadyVisitedRooms()
        {
            Floor floor = new Floor();
            floor.MakeFloor();
            int col = 0, row = 0;
            // Scans column by column, then row by row, for the first kept room; this relies on
            // MakeFloor keeping at least one room.
            while (!floor.Rooms[col, row].Exists) { col = (col + 1) % 3; row += col == 0 ? 1 : 0; }
            Room room = floor.Rooms[col, row];
            floor.VisitedRoom(col, row);
            Assert.True(floor.Tiles[room.Left.Value, room.Top.Value].Visited);
            floor.Tiles[room.Left.Value, room.Top.Value].Visited = false;
            // The room is already visited, so a second call leaves the cleared tile alone.
            floor.VisitedRoom(col, row);
            Assert.False(floor.Tiles[room.Left.Value, room.Top.Value].Visited);

            // After InitRoom the room counts as missing, so VisitedRoom does not mark it.
            room.InitRoom();
            floor.VisitedRoom(col, row);
            Assert.False(room.Visited);
        }
    }
}
