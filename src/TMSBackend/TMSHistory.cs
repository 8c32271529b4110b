using System.Collections.Generic;

namespace TMSBackend
{
    /// <summary>
    /// The texts of the console's conversations in the order they were added, each with its
    /// latest status.
    /// </summary>
    public class TMSHistory
    {
        private readonly List<TextMessageWithStatus> messages = new List<TextMessageWithStatus>();

        /// <summary>
        /// Adds the texts; one already held (the same message object) takes the new status.
        /// </summary>
        public void AddOrUpdate(TextMessageWithStatus[] items)
        {
            lock (messages)
            {
                foreach (TextMessageWithStatus item in items)
                {
                    int index = messages.FindIndex(m => m.Message == item.Message);
                    if (index >= 0)
                    {
                        messages[index] = item;
                    }
                    else
                    {
                        messages.Add(item);
                    }
                }
            }
        }

        public TextMessageWithStatus[] GetMessages()
        {
            lock (messages)
            {
                return messages.ToArray();
            }
        }
    }
}
