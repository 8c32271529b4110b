using System;

namespace Selravel.GUI
{
    /// <summary>
    /// Data for handing focus from one field to another: a field index plus Action, Direction and
    /// Selection values, stored as given without checks. Being internal, it can be created only
    /// within this assembly.
    /// </summary>
    internal class CedeFocusEventArgs : EventArgs
    {

        #region private members

        private int _fieldIndex;
        private Action _action;
        private Direction _direction;
        private Selection _selection;

        #endregion

        #region properties

        /// <summary>
        /// Gets and sets the field index.
        /// </summary>
        public int FieldIndex
        {
            get { return _fieldIndex; }
            set { _fieldIndex = value; }
        }

        /// <summary>
        /// Gets and sets the action.
        /// </summary>
        public Action Action
        {
            get { return _action; }
            set { _action = value; }
        }

        /// <summary>
        /// Gets and sets the direction.
        /// </summary>
        public Direction Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }

        /// <summary>
        /// Gets and sets the selection.
        /// </summary>
        public Selection Selection
        {
            get { return _selection; }
            set { _selection = value; }
        }

        #endregion
    }
}
