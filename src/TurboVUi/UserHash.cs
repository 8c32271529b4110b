using System.Collections.Generic;
using System.Linq;

namespace TurboVUi
{
    /// <summary>
    /// A table keyed by user (by id and kind). Reading a user that is not in it gives the default
    /// value instead of throwing.
    /// </summary>
    public class UserHash<T>
    {
        private readonly Dictionary<User, T> table = new Dictionary<User, T>();

        public T this[User user]
        {
            get
            {
                T value;
                table.TryGetValue(user, out value);
                return value;
            }
            set { table[user] = value; }
        }

        public bool ContainsKey(User user)
        {
            return table.ContainsKey(user);
        }

        public bool Remove(User user)
        {
            return table.Remove(user);
        }

        public T[] GetValues()
        {
            return table.Values.ToArray();
        }

        public IEnumerable<User> GetAllUsers()
        {
            return table.Keys.ToArray();
        }

        public void Clear()
        {
            table.Clear();
        }
    }
}
