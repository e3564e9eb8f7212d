using System;
using Microsoft.Xna.Framework;

namespace DradeVik.Addict
{
    public class Passage
    {
        #region Nested Types

        /// <summary>
        /// Enum de diférentes orientations de passage
        /// </summary>
        public enum PassageStateList
        {
            /// <summary>
            /// Each state is a separate bit, vertical ones in the low nibble, but the methods only
            /// ever assign one value at a time.
            /// </summary>
            Vertical = 0x01,
            VerticalLeft = 0x02,
            VerticalRight = 0x04,

            Horizontal = 0x10,
            HorizontalUp = 0x20,
            HorizontalDown = 0x40
        }
        #endregion Nested Types
        #region Private Fields

        /// <summary>
        /// The nullable fields stay null until one of the Make methods runs.
        /// </summary>
        private PassageStateList _PassageState;
        private int? _StartTop = null;
        private int? _StartLeft = null;
        private int? _EndTop = null;
        private int? _EndLeft = null;
        //Coin du passage (si passage coudé)
        private int? _Corner = null;

        #endregion Private Fields
        #region Public Properties


        public PassageStateList PassageState
        {
            get { return _PassageState; }
            set { _PassageState = value; }
        }

        public int? StartTop
        {
            get { return _StartTop; }
            set { _StartTop = value; }
        }

        public int? StartLeft
        {
            get { return _StartLeft; }
            set { _StartLeft = value; }
        }

        public int? EndTop
        {
            get { return _EndTop; }
            set { _EndTop = value; }
        }

        public int? EndLeft
        {
            get { return _EndLeft; }
            set { _EndLeft = value; }
        }

        public int? Corner
        {
            get { return _Corner; }
            set { _Corner = value; }
        }

        
        #endregion Public Properties
        #region Public Methods

        /// <summary>
        /// Creer un passage entre deux salles verticalement
        /// </summary>
        /// <param name="starttop">index ligne salle1</param>
        /// <param name="startleft">index colonne salle1</param>
        /// <param name="endTop">index ligne salle2</param>
        /// <param name="endLeft">index colonne salle2</param>
        public void MakeVerticalPassage(int starttop, int startleft, int endTop, int endLeft)
        {
            StartTop = starttop;
            StartLeft = startleft;
            EndTop = endTop;
            EndLeft = endLeft;

            PassageState = PassageStateList.Vertical;

            //Si different = plusieurs colonnes -> coudes
            int valleft = startleft - endLeft;
            // A positive difference means the start column lies right of the end column, so the
            // corridor turns left. For example, 5 - 2 = 3 gives VerticalLeft.
            if (valleft > 0)
            {
                PassageState = PassageStateList.VerticalLeft;
            }
            else if (valleft < 0)
            {
                PassageState = PassageStateList.VerticalRight;
            }

            // Cleared first so a reused Passage keeps no bend from an earlier call when the new
            // pair is aligned.
            Corner = null;

            if (valleft != 0)
            {
                // Corner is a row strictly between the two rooms' rows. For example, starttop 2
                // and endTop 8 pass bounds 3 and 7. Ends fewer than two rows apart keep it on
                // their own rows: starttop 5 and endTop 5 give 5.
                Corner = Randomize.Number(Math.Min(starttop + 1, endTop), Math.Max(starttop, endTop - 1));
            }
        }

        /// <summary>
        /// Creer un passage entre deux salles Horizontalement
        /// </summary>
        /// <param name="starttop">index ligne salle1</param>
        /// <param name="startleft">index colonne salle1</param>
        /// <param name="endTop">index ligne salle2</param>
        /// <param name="endLeft">index colonne salle2</param>
        public void MakeHorizontalPassage(int starttop, int startleft, int endTop, int endLeft)
        {
            StartTop = starttop;
            StartLeft = startleft;
            EndTop = endTop;
            EndLeft = endLeft;

            PassageState = PassageStateList.Horizontal;

            //Si different = plusieurs ligne -> coudes
            int valTop = starttop - endTop;
            // A positive difference means the end row has a smaller index, so the corridor turns
            // up.
            if (valTop > 0)
            {
                PassageState = PassageStateList.HorizontalUp;
            }
            if (valTop < 0)
            {
                PassageState = PassageStateList.HorizontalDown;
            }

            Corner = null;

            if (valTop != 0)
            {
                // Corner is a column strictly between the two rooms' columns, so the bend never
                // falls inside either room's column. Ends fewer than two columns apart keep it on
                // their own columns.
                Corner = Randomize.Number(Math.Min(startleft + 1, endLeft), Math.Max(startleft, endLeft - 1));
            }
        }
        #endregion Public Methods
    }
}
