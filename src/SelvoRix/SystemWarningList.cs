/*
 * Keeps a lock-guarded set of active system warnings, each identified by its type together with
 * its text, and raises OnListChanged after any call that actually adds or removes an entry. Events
 * are raised outside the lock. GetWarnings returns an array copy, so callers can enumerate it
 * while the set keeps changing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelvoRix
{
    public class SystemWarningList
    {
        public event Action OnListChanged;

        public SystemWarningList()
        {

        }

        /// <summary>
        /// Hash codes use only the warning type while equality also compares the text, so several
        /// messages of one type coexist and Clear(type) removes them all.
        /// </summary>
        HashSet<SystemWarningMessage> warnings = new HashSet<SystemWarningMessage>();

        public void Clear()
        {
            bool changed = false;
            // The count is checked before taking the lock, so clearing an empty list neither logs
            // nor notifies.
            if (warnings.Count > 0)
            {
                FileLogLib.FileLog.Warning("Cleared All Warnings");
                lock (this)
                {
                    warnings.Clear();
                    changed = true;
                }
            }

            if (changed)
            {
                if (OnListChanged != null) OnListChanged();
            }

        }

        public void Clear(SystemWarningType warning)
        {
            bool changed = false;
            lock (this)
            {
                int count = warnings.RemoveWhere(s => s.Warning == warning);

                if (count > 0)
                {
                    FileLogLib.FileLog.Warning("ClearWarnings: " + warning.ToString());
                    changed = true;
                }
            }
            if (changed)
            {
                if (OnListChanged != null) OnListChanged();
            }
        }

        public void SetWarning(SystemWarningType warning, string message)
        {
            bool changed = false;
            lock (this)
            {
                SystemWarningMessage warningMessage = new SystemWarningMessage(warning, message);

                // This is logged on every call, including repeats that leave the set unchanged.
                FileLogLib.FileLog.Warning("SetWarning: " + warningMessage.ToString());

                // A repeat with the same type and text is ignored and raises no event.
                if (!warnings.Contains(warningMessage))
                {
                    warnings.Add(warningMessage);
                    changed = true;
                }
            }

            if (changed)
            {
                if (OnListChanged != null) OnListChanged();
            }
        }

        public IEnumerable<SystemWarningMessage> GetWarnings()
        {
            lock (this)
            {
                return warnings.ToArray();
            }
        }
    }

    public class SystemWarningMessage
    {
        public SystemWarningType Warning { get; private set; }
        public string Message { get; private set; }

        public SystemWarningMessage(SystemWarningType warning, string message)
        {
            Warning = warning;
            // A null message is rejected; Message is what Equals compares and what ToString
            // returns.
            if ((Object)message == null) throw new ArgumentNullException("message");
            Message = message;
        }

        public override bool Equals(object obj)
        {
            SystemWarningMessage other = obj as SystemWarningMessage;
            if (other != null)
            {
                return other.Warning == this.Warning && other.Message == this.Message;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return Warning.GetHashCode();
        }

        public override string ToString()
        {
            return Message;
        }

    }

    
}
