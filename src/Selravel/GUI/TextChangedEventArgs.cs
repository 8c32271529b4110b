using System;

namespace Selravel.GUI
{
    /// <summary>
    /// Internal twin of FieldChangedEventArgs: a field index and text, set freely, with Text
    /// allowed to be null.
    /// </summary>
    internal class TextChangedEventArgs : EventArgs
    {

        #region private members

        private int _fieldIndex;
        private string _text;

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
        /// Gets and sets the text.
        /// </summary>
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        #endregion
    }
}
