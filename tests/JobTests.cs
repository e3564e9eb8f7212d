/*
 * Drives the whole game through the Play helper and checks each player-facing job: the title
 * screen, starting a run, moving, exploring, fighting, taking the stairs, the status bar and the
 * time limit. Screens are recognised by the colour of single pixels, so each image in image\ must
 * have a known flat colour, listed as the constants and Digit below. Most tests begin from
 * Play.Run, which starts a run on floor 1, and then press keys or call Step, reading the game's
 * state afterwards.
 */
using System.Drawing;
using System.Linq;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace DradeVik.Addict.Tests
{
    /// <summary>
    /// One test for each job the game offers a player, through the game as Program starts it.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Colours of the placeholder images in image\.
        /// </summary>
        internal const int Title = 0x203070, GameOver = 0x701010, Nine = 0xF0F0F0;

        /// <summary>
        /// The colour of the digit image for d.
        /// </summary>
        internal static int Digit(int d)
        {
            // Multiplying by 0x010101 copies one byte into red, green and blue, so each digit gets
            // its own grey: d = 1 gives 80 = 0x50, so 0x505050, and d = 9 gives 240, so 0xF0F0F0,
            // which equals Nine.
            return (60 + d * 20) * 0x010101;
        }

        internal static Room RoomOf(Floor floor, int index)
        {
            // Rooms is indexed [column, row] over three columns, so index 4 maps to Rooms[1, 1]
            // and index 5 maps to Rooms[2, 1].
            return floor.Rooms[index % 3, index / 3];
        }

        /// <summary>
        /// Whether the tile lies inside the room, at least margin tiles in from each wall.
        /// </summary>
        internal static bool Inside(Room room, int left, int top, int margin)
        {
            // A margin of 1 excludes the wall tiles themselves, and a margin of 2 also excludes
            // the ring of floor just inside the walls; a room that does not exist is never inside.
            return room.Exists && left >= room.Left + margin && left <= room.Right - margin
                && top >= room.Top + margin && top <= room.Bottom - margin;
        }

        [Fact]
        public void StartOpensTheTitleScreenAndEscapeEndsIt()
        {
            // Makes relative paths resolve against the test output folder rather than wherever the
            // test runner was started.
            System.Environment.CurrentDirectory = System.AppDomain.CurrentDomain.BaseDirectory;
            using (Addict game = new Addict())
            {
                // Escape is held before Run so that the game's loop ends on its own instead of
                // running forever.
                Keyboard.SetKey(Keys.Escape, true);
                try
                {
                    game.Run();
                }
                finally
                {
                    // Released in finally because Keyboard is static, and a key left down would
                    // leak into later tests even if Run throws.
                    Keyboard.SetKey(Keys.Escape, false);
                }
                Assert.Equal(new Size(640, 480), game.Window.ClientSize);
                Assert.Equal(Addict.GameModeList.Title, game.GameMode);
                Assert.IsType<Title>(game.GameComponents[1]);
            }
        }

        [Fact]
        public void SpaceOnTheTitleStartsARun()
        {
            using (Play play = new Play())
            {
                play.Step();
                Assert.Equal(Title, play.ColourAt(320, 240));
                play.Press(Keys.Space);
                Assert.Equal(Addict.GameModeList.GameMain, play.Game.GameMode);
                Assert.True(play.Floor.Exists);
                // Once the run starts, the centre pixel stops showing the title image.
                Assert.NotEqual(Title, play.ColourAt(320, 240));
            }
        }

        [Fact]
        public void ANewFloorPlacesPlayerStairsAndGuardsInKeptRooms()
        {
            using (Play play = Play.Run())
            {
                Floor floor = play.Floor;
                Assert.Equal(1, play.Game.FloorCount);
                Room start = RoomOf(floor, play.PlayerRoom);
                Assert.True(Inside(start, play.Player.Left.Value, play.Player.Top.Value, 1));
                Assert.True(start.Visited);
                Assert.True(floor.Tiles[start.Left.Value, start.Top.Value].Visited);
                Assert.True(Inside(RoomOf(floor, play.Stairs.RoomIndex.Value), play.Stairs.Left.Value, play.Stairs.Top.Value, 2));
                Assert.Equal(10, play.Game.Guards.Count);
                foreach (Guard g in play.Game.Guards)
                {
                    Assert.True(Inside(RoomOf(floor, g.RoomIndex.Value), g.Left.Value, g.Top.Value, 1));
                    // The bounds are written as 9 to 15 plus the floor number, which is 1 here;
                    // the stairs test below uses 9 + 2 on floor 2.
                    Assert.InRange(g.HitPoints, 9 + 1, 15 + 1);
                }
            }
        }

        [Fact]
        public void ArrowKeysMoveThePlayerAndEscapeEndsTheProgram()
        {
            using (Play play = Play.Run())
            {
                int left, top;
                // Returns the arrow key that leads to an open floor tile beside the player, along
                // with that tile's coordinates.
                Keys key = play.FloorBeside(out left, out top);
                play.Press(key);
                Assert.Equal(left, play.Player.Left);
                Assert.Equal(top, play.Player.Top);
                // One successful move advances Time from 0 to 1.
                Assert.Equal(1, play.Game.Time);
                play.Press(Keys.Escape);
                Assert.True(play.Game.Exiting);
            }
        }

        [Fact]
        public void RoomsPassagesAndStairsShowWhenReached()
        {
            using (Play play = Play.Run())
            {
                Floor floor = play.Floor;
                Stairs stairs = play.Stairs;
                Room room = RoomOf(floor, stairs.RoomIndex.Value);
                // Clears every visit flag of the stairs room, so the step below has to set them
                // all again.
                room.Visited = false;
                for (int i = room.Top.Value; i <= room.Bottom.Value; i++)
                    for (int j = room.Left.Value; j <= room.Right.Value; j++) floor.Tiles[j, i].Visited = false;
                stairs.Visited = false;
                // Standing just left of the stairs puts the player inside the stairs room, next to
                // them.
                play.Player.Left = stairs.Left - 1;
                play.Player.Top = stairs.Top;
                play.Step();
                Assert.True(room.Visited);
                Assert.True(floor.Tiles[room.Right.Value, room.Bottom.Value].Visited);
                Assert.True(stairs.Visited);

                // This tile is directly above the player, so marking it as a passage tests that
                // nearby passages get revealed too.
                Tile beside = floor.Tiles[stairs.Left.Value - 1, stairs.Top.Value - 1];
                beside.SetPassage();
                play.Step();
                Assert.True(beside.Visited);
            }
        }

        [Fact]
        public void BumpingAGuardAttacksItUntilItFaints()
        {
            using (Play play = Play.Run())
            {
                Guard guard;
                Keys key = play.GuardBeside(1, out guard);
                int left = play.Player.Left.Value;
                // The 200-press cap keeps the loop finite if attacks fail to land; the guard was
                // chosen with 1 hit point.
                for (int i = 0; i < 200 && guard.HitPoints > 0; i++)
                {
                    play.Press(key);
                    if (guard.HitPoints > 0) Assert.Equal(left, play.Player.Left);
                }
                Assert.True(guard.HitPoints <= 0);
                Assert.Equal(1, play.Game.FaintedCount);
            }
        }

        [Fact]
        public void TheStairsLeadToTheNextFloor()
        {
            using (Play play = Play.Run())
            {
                Keys key = play.StairsBeside();
                play.Press(key);
                Assert.Equal(2, play.Game.FloorCount);
                // Time reads 11 after a single press that takes the stairs.
                Assert.Equal(1 + 10, play.Game.Time);
                Assert.True(RoomOf(play.Floor, play.PlayerRoom).Visited);
                Assert.True(play.Game.Guards.All(g => g.HitPoints >= 9 + 2));
            }
        }

        [Fact]
        public void TheStatusBarShowsTheCounters()
        {
            using (Play play = Play.Run())
            {
                play.Player.MindPoints = 15;
                play.Step();
                // The digit images all differ in grey, so a pixel's colour identifies which digit
                // is drawn at that spot on the status bar.
                Assert.Equal(Digit(0), play.ColourAt(24, 464));
                Assert.Equal(Digit(1), play.ColourAt(40, 464));
                Assert.Equal(Nine, play.ColourAt(240 + 32, 479));
                Assert.Equal(0xE00000, play.ColourAt(326, 464));
                Assert.Equal(Digit(0), play.ColourAt(488 + 32, 464));
            }
        }

        [Fact]
        public void TimePastTheLimitEndsOnTheGameOverScreen()
        {
            using (Play play = Play.Run())
            {
                int left, top;
                Keys key = play.FloorBeside(out left, out top);
                // Setting Time this high makes the next move exceed the limit.
                play.Game.Time = 99999;
                play.Press(key);
                Assert.Equal(Addict.GameModeList.GameOver, play.Game.GameMode);
                Assert.Equal(GameOver, play.ColourAt(320, 240));
                Assert.Equal(Nine, play.ColourAt(108 + 64, 464));
                play.Press(Keys.Escape);
                Assert.True(play.Game.Exiting);
            }
        }
    }
}
