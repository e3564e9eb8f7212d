// Stand-in for the XNA Framework's Game: a Windows Forms window and a frame loop, with only the
// members that the game calls.
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Xna.Framework.Input;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Runs its components in a window, about 60 frames a second, until Exit is called or the
    /// window is closed.
    /// </summary>
    public class Game : IDisposable
    {
        private GameComponentCollection _GameComponents;

        private TimeSpan _ElapsedTime;

        /// <summary>
        /// Created by Run; the graphics component sizes it to the back buffer.
        /// </summary>
        private Form _Window;

        private bool _Exiting;

        /// <summary>
        /// Raised by Run once the components already added have started.
        /// </summary>
        public event EventHandler<GameEventArgs> Starting;

        public Game()
        {
            _GameComponents = new GameComponentCollection(this);
        }

        public GameComponentCollection GameComponents
        {
            get { return _GameComponents; }
        }

        /// <summary>
        /// Time since the previous frame.
        /// </summary>
        public TimeSpan ElapsedTime
        {
            get { return _ElapsedTime; }
        }

        internal Form Window
        {
            get { return _Window; }
        }

        /// <summary>
        /// True once Exit is called or the window is closed; the loop in Run then ends.
        /// </summary>
        internal bool Exiting
        {
            get { return _Exiting; }
        }

        /// <summary>
        /// Opens the window, starts the game and loops until it ends.
        /// </summary>
        public void Run()
        {
            BeginRun();
            Stopwatch clock = Stopwatch.StartNew();
            TimeSpan previous = TimeSpan.Zero;
            Application.DoEvents();
            while (!_Exiting)
            {
                TimeSpan now = clock.Elapsed;
                Tick(now - previous);
                previous = now;
                int wait = 16 - (int)(clock.Elapsed - now).TotalMilliseconds;
                if (wait > 0) Thread.Sleep(wait);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Creates the window, starts the components already added, shows the window and raises
        /// Starting.
        /// </summary>
        internal void BeginRun()
        {
            _Window = new Form();
            _Window.KeyDown += delegate(object sender, KeyEventArgs e) { Keyboard.SetKey((Input.Keys)e.KeyCode, true); };
            _Window.KeyUp += delegate(object sender, KeyEventArgs e) { Keyboard.SetKey((Input.Keys)e.KeyCode, false); };
            _Window.FormClosed += delegate(object sender, FormClosedEventArgs e) { _Exiting = true; };
            for (int i = 0; i < GameComponents.Count; i++) GameComponents[i].Start();
            _Window.Show();
            if (Starting != null) Starting(this, new GameEventArgs());
        }

        /// <summary>
        /// One frame: updates, then draws.
        /// </summary>
        internal void Tick(TimeSpan elapsedTime)
        {
            _ElapsedTime = elapsedTime;
            Update();
            Draw();
        }

        /// <summary>
        /// Ends the loop in Run after the current frame.
        /// </summary>
        public void Exit()
        {
            _Exiting = true;
        }

        protected virtual void Update()
        {
            UpdateComponents();
        }

        protected virtual void Draw()
        {
            DrawComponents();
        }

        /// <summary>
        /// Updates each component in list order.
        /// </summary>
        protected void UpdateComponents()
        {
            for (int i = 0; i < GameComponents.Count; i++) GameComponents[i].Update();
        }

        /// <summary>
        /// Draws each component in list order.
        /// </summary>
        protected void DrawComponents()
        {
            for (int i = 0; i < GameComponents.Count; i++) GameComponents[i].Draw();
        }

        /// <summary>
        /// Disposes the components and the window.
        /// </summary>
        public void Dispose()
        {
            for (int i = 0; i < GameComponents.Count; i++) GameComponents[i].Dispose();
            if (_Window != null) _Window.Dispose();
        }
    }

    /// <summary>
    /// Arguments of Game.Starting.
    /// </summary>
    public class GameEventArgs : EventArgs
    {
    }
}
