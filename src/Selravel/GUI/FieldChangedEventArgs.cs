using System;

namespace Selravel.GUI
{
    /// <summary>
    /// Carries a field index and its text. Both are set freely with no checks, so Text may be null.
    /// </summary>
    public class FieldChangedEventArgs : EventArgs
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
