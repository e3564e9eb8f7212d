using System;
using System.Drawing;
using System.Linq;
using Microsoft.Xna.Framework.Components;
using Microsoft.Xna.Framework.Input;
using Xunit;

// The keyboard state is shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DradeVik.Addict.Tests
{
    /// <summary>
    /// A game started as Program starts it, on the stand-in host, and driven one frame at a time.
    /// </summary>
    internal sealed class Play : IDisposable
    {
        private Addict _Game;

        /// <summary>
        /// Opens the title screen, with image\ under the working folder as the game expects.
        /// </summary>
        public Play()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            _Game = new Addict();
            _Game.BeginRun();
        }

        /// <summary>
        /// Opens the title screen and starts a run with Space.
        /// </summary>
        public static Play Run()
        {
            Play play = new Play();
            play.Press(Keys.Space);
            return play;
        }

        public Addict Game
        {
            get { return _Game; }
        }

        public Floor Floor
        {
            get { return Component<Floor>(); }
        }

        public Player Player
        {
            get { return Component<Player>(); }
        }

        public Stairs Stairs
        {
            get { return Component<Stairs>(); }
        }

        public State State
        {
            get { return Component<State>(); }
        }

        /// <summary>
        /// The room the player stands in.
        /// </summary>
        public int PlayerRoom
        {
            get { return Floor.Tiles[Player.Left.Value, Player.Top.Value].Index.Value; }
        }

        /// <summary>
        /// The back buffer as the last frame left it.
        /// </summary>
        public Bitmap Screen
        {
            get { return ((GraphicsComponent)Game.GameComponents[0]).GraphicsDevice.BackBuffer; }
        }

        private T Component<T>()
        {
            return Game.GameComponents.OfType<T>().Single();
        }

        /// <summary>
        /// One frame long enough for one step of play.
        /// </summary>
        public void Step()
        {
            Game.Tick(TimeSpan.FromSeconds(0.1));
        }

        /// <summary>
        /// Holds the key down for one step, as the window reports it.
        /// </summary>
        public void Press(Keys key)
        {
            Keyboard.SetKey(key, true);
            try
            {
                Step();
            }
            finally
            {
                Keyboard.SetKey(key, false);
            }
        }

        /// <summary>
        /// Takes every guard out of play.
        /// </summary>
        public void FaintGuards()
        {
            foreach (Guard g in Game.Guards) g.HitPoints = 0;
        }

        /// <summary>
        /// Takes every guard and the stairs out of play and finds the arrow key toward a floor tile
        /// beside the player, and that tile. Rooms are at least four tiles wide inside, so one of
        /// the two sides is always floor. The stairs go to the grid's corner, where no one stands.
        /// </summary>
        public Keys FloorBeside(out int left, out int top)
        {
            FaintGuards();
            Stairs.Left = Stairs.Top = 0;
            top = Player.Top.Value;
            left = Player.Left.Value + 1;
            if (Floor.Tiles[left, top].TileState == Tile.TileStateList.Floor) return Keys.Right;
            left -= 2;
            Assert.Equal(Tile.TileStateList.Floor, Floor.Tiles[left, top].TileState);
            return Keys.Left;
        }

        /// <summary>
        /// Puts one living guard of the player's room on the floor beside the player and takes
        /// every other guard out of play; returns the key that bumps it.
        /// </summary>
        public Keys GuardBeside(int hitPoints, out Guard guard)
        {
            int left, top;
            Keys key = FloorBeside(out left, out top);
            guard = Game.Guards[0];
            guard.Left = left;
            guard.Top = top;
            guard.RoomIndex = PlayerRoom;
            guard.HitPoints = hitPoints;
            return key;
        }

        /// <summary>
        /// Puts the stairs on the floor beside the player; returns the key that steps onto them.
        /// </summary>
        public Keys StairsBeside()
        {
            int left, top;
            Keys key = FloorBeside(out left, out top);
            Stairs.Left = left;
            Stairs.Top = top;
            return key;
        }

        /// <summary>
        /// Presses the key until the game leaves play, at most 200 times; returns the new mode.
        /// </summary>
        public Addict.GameModeList PressUntilEnd(Keys key)
        {
            for (int i = 0; i < 200 && Game.GameMode == Addict.GameModeList.GameMain; i++) Press(key);
            return Game.GameMode;
        }

        /// <summary>
        /// The colour at a pixel of the last frame, without alpha.
        /// </summary>
        public int ColourAt(int x, int y)
        {
            return Screen.GetPixel(x, y).ToArgb() & 0xFFFFFF;
        }

        public void Dispose()
        {
            Game.Dispose();
        }
    }
}
