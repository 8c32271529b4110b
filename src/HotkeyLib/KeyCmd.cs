/*
 * Holds one key combination as a key plus three modifier flags, with value comparison, copying and
 * a text form. The fields are public and can change after construction, so Clone gives a copy that
 * later edits of the original leave alone.
 */
using System.Windows.Forms;

namespace HotkeyLib
{
    /// <summary>
    /// A key with its Ctrl, Alt and Shift modifiers.
    /// </summary>
    public class KeyCmd
    {
        public Keys Key;
        public bool Ctrl;
        public bool Alt;
        public bool Shift;

        public KeyCmd()
            : this(Keys.None, false, false, false)
        {
        }

        public KeyCmd(Keys key, bool ctrl, bool alt, bool shift)
        {
            Key = key;
            Ctrl = ctrl;
            Alt = alt;
            Shift = shift;
        }

        public bool IsEqual(KeyCmd other)
        {
            // Compares field by field rather than by reference, and a null argument is never
            // equal.
            return other != null && other.Key == Key && other.Ctrl == Ctrl && other.Alt == Alt && other.Shift == Shift;
        }

        public KeyCmd Clone()
        {
            return new KeyCmd(Key, Ctrl, Alt, Shift);
        }

        /// <summary>
        /// The combination as text, e.g. "Ctrl+Shift+F13".
        /// </summary>
        public string GetName()
        {
            return (Ctrl ? "Ctrl+" : "") + (Alt ? "Alt+" : "") + (Shift ? "Shift+" : "") + Key;
        }
    }
}
