/*
 * Checks single rules of a step, such as walls, hit points and mind reaching zero, and the
 * floor-99 stairs, along with the mind image drawn on the status bar, all starting from a fresh
 * run built by Play.Run.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace DradeVik.Addict.Tests
{
    /// <summary>
    /// The rules of one step of play, and the status bar they feed.
    /// </summary>
    public class StepTests
    {
        [Fact]
        public void AWallBlocksAMoveAndCostsNoTime()
        {
            using (Play play = Play.Run())
            {
                // Fainting the guards first keeps them from acting during the step.
                play.FaintGuards();
                int left = play.Player.Left.Value, top = play.Player.Top.Value;
                play.Floor.Tiles[left, top - 1].TileState = Tile.TileStateList.HorizontalWall;
                play.Press(Keys.Up);
                Assert.Equal(left, play.Player.Left);
                Assert.Equal(top, play.Player.Top);
                // A blocked move leaves the player in place and does not advance Time.
                Assert.Equal(0, play.Game.Time);
            }
        }

        [Fact]
        public void HitPointsAtZeroShowTheGameClearScreen()
        {
            using (Play play = Play.Run())
            {
                Guard guard;
                // A guard with 100000 hit points cannot faint first, so the player's 1 hit point
                // runs out while the 1000 mind points last.
                Keys key = play.GuardBeside(100000, out guard);
                play.Player.HitPoints = 1;
                play.Player.MindPoints = 1000;
                Assert.Equal(Addict.GameModeList.GameClear, play.PressUntilEnd(key));
                Assert.Equal(0, play.State.HitPoints);
                Assert.Equal(0x106828, play.ColourAt(320, 240));
            }
        }

        [Fact]
        public void MindAtZeroShowsTheGameOverScreen()
        {
            using (Play play = Play.Run())
            {
                Guard guard;
                Keys key = play.GuardBeside(100000, out guard);
                play.Player.HitPoints = 100000;
                // Here the reverse holds: hit points outlast the single mind point.
                play.Player.MindPoints = 1;
                Assert.Equal(Addict.GameModeList.GameOver, play.PressUntilEnd(key));
                Assert.Equal(0, play.State.MindPoints);
                Assert.Equal(JobTests.GameOver, play.ColourAt(320, 240));
            }
        }

        [Fact]
        public void TheStairsOfFloor99EndTheRun()
        {
            using (Play play = Play.Run())
            {
                Keys key = play.StairsBeside();
                // Taking the stairs from floor 99 ends the run, and State keeps the floor count it
                // reached.
                play.Game.FloorCount = 99;
                play.Press(key);
                Assert.Equal(Addict.GameModeList.GameOver, play.Game.GameMode);
                Assert.Equal(99, play.State.FloorCount);
            }
        }

        [Theory]
        [InlineData(66, 0x00A0C8)]
        [InlineData(16, 0xD09000)]
        public void TheMindImageFollowsMindPoints(int mindPoints, int colour)
        {
            using (Play play = Play.Run())
            {
                play.Player.MindPoints = mindPoints;
                play.Step();
                // The pixel colour shows which mind image is drawn for each mind value.
                Assert.Equal(colour, play.ColourAt(326 + 159, 479));
            }
        }
    }
}
