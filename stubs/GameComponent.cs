// Stand-in for the XNA Framework's GameComponent and its collection, with only the members that
// the game calls.
using System;
using System.Collections.ObjectModel;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// A part of the game that the game starts, updates and draws.
    /// </summary>
    public class GameComponent : IDisposable
    {
        private Game _Game;

        /// <summary>
        /// Set when the component is added to a game's GameComponents.
        /// </summary>
        public Game Game
        {
            get { return _Game; }
            internal set { _Game = value; }
        }

        public virtual void Start()
        {
        }

        public virtual void Update()
        {
        }

        public virtual void Draw()
        {
        }

        public virtual void Dispose()
        {
        }
    }

    /// <summary>
    /// A game's components, in the order they are updated and drawn.
    /// </summary>
    public class GameComponentCollection : Collection<GameComponent>
    {
        private Game _Game;

        internal GameComponentCollection(Game game)
        {
            _Game = game;
        }

        protected override void InsertItem(int index, GameComponent item)
        {
            item.Game = _Game;
            base.InsertItem(index, item);
        }
    }
}
