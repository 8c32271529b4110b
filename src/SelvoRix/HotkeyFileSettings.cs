/*
 * Keeps a serializable list of hotkey definitions, each a key code with Ctrl, Alt and Shift flags,
 * a display name and an action id. Adding and removing lock the list, and removal matches entries
 * by their key combination rather than by reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HotkeyLib;
using Key = System.Windows.Forms.Keys;


namespace SelvoRix
{
    [Serializable]
    public class HotkeyFileSettings
    { 
        public List<HotkeyConfig> HotKeys;

        public HotkeyFileSettings()
        {
            HotKeys = new List<HotkeyConfig>();
        }

        
        public void AddHotkey(HotkeyConfig hotkey)
        {
            lock (HotKeys)
            {
                HotKeys.Add(hotkey);
            }
            
        }

        public void RemoveHotkey(HotkeyConfig hotkey)
        {
            lock (HotKeys)
            {
                // Null entries are skipped, and only the first entry whose combination IsEqual
                // reports as matching is removed, so duplicates need one call each.
                var key = HotKeys.Where(k => k != null && k.keyCmd.IsEqual(hotkey.keyCmd)).FirstOrDefault();
                if (key != null)
                {
                    HotKeys.Remove(key);
                }
            }
        }
    }

    [Serializable]
    public class HotkeyConfig
    {
        public int Key;
        public bool Ctrl;
        public bool Alt;
        public bool Shift;
        public string FriendlyName = "<New Keycode>";
        public uint ActionId = 0;
        public HotkeyConfig() : this(System.Windows.Forms.Keys.F13, false, false, false, 0){}
        public HotkeyConfig(Key KeysKey, bool Ctrl, bool Alt, bool Shift, uint ActionId) : this((int)KeysKey, Ctrl, Alt, Shift, ActionId) { }

        public HotkeyConfig(int Key, bool Ctrl, bool Alt, bool Shift, uint ActionId){
            this.Key = Key;
            this.Ctrl = Ctrl;
            this.Alt = Alt;
            this.Shift = Shift;
            // Must follow the key and modifier assignments, because keyCmd is built from them; it
            // replaces the "<New Keycode>" initializer.
            this.FriendlyName = keyCmd.GetName();
            this.ActionId = ActionId;
        }

        public KeyCmd keyCmd
        {
            // A new KeyCmd is built on every read, so later field changes show up at once.
            get { return new KeyCmd((System.Windows.Forms.Keys)Key, Ctrl, Alt, Shift); }
        }
    }
}
