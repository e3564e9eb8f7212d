// Stand-in for the XNA Framework's keyboard input: the game's window reports each key it sees go
// down or up. Only the members that the game calls.
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Input
{
    /// <summary>
    /// The keys held down in the game's window.
    /// </summary>
    public static class Keyboard
    {
        private static List<Keys> _KeysDown = new List<Keys>();

        /// <summary>
        /// The keys held down at this moment.
        /// </summary>
        public static KeyboardState GetState()
        {
            return new KeyboardState(_KeysDown.ToArray());
        }

        /// <summary>
        /// Called by the window when a key goes down or up.
        /// </summary>
        internal static void SetKey(Keys key, bool down)
        {
            _KeysDown.Remove(key);
            if (down) _KeysDown.Add(key);
        }
    }

    /// <summary>
    /// The keys that were held down when the state was taken.
    /// </summary>
    public struct KeyboardState
    {
        private Keys[] _KeysDown;

        internal KeyboardState(Keys[] keysDown)
        {
            _KeysDown = keysDown;
        }

        public bool IsKeyDown(Keys key)
        {
            return System.Array.IndexOf(_KeysDown, key) >= 0;
        }
    }

    /// <summary>
    /// The keys the game reads, with the key codes of Windows Forms.
    /// </summary>
    public enum Keys
    {
        Escape = 27,
        Space = 32,
        Left = 37,
        Up = 38,
        Right = 39,
        Down = 40
    }
}
