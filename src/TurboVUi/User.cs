using System;

namespace TurboVUi
{
    /// <summary>
    /// The kinds of node a radio network reports for an id.
    /// </summary>
    public enum UserType
    {
        INVALID_NODE,
        RADIO,
        MDC_RADIO,
        GROUP,
        GATEWAY,
        BASE,
        CLIENT
    }

    /// <summary>
    /// A radio subscriber, talk group, gateway or console user, known by its numeric id and its
    /// kind. Its data are plain public fields so that the history archive can store it.
    /// </summary>
    public class User
    {
        /// <summary>
        /// The id that addresses every radio of a system.
        /// </summary>
        public const ulong ALL_CALL_ID = 0xFFFFFF;

        public ulong id;
        public string name;
        public bool isMototrboRadio;
        public bool isMDC;
        public bool isGroup;
        public bool isGateway;
        public bool isBase;
        public bool isClient;
        public bool isAdmin;

        public User()
        {
        }

        public User(ulong id, string name)
        {
            this.id = id;
            this.name = name;
        }

        /// <summary>
        /// True for users on the console's side of a call (clients and base stations).
        /// </summary>
        public bool IsLocal
        {
            get { return isClient || isBase; }
        }

        public UserType Type
        {
            get
            {
                if (id == 0) return UserType.INVALID_NODE;
                if (isGroup) return UserType.GROUP;
                if (isGateway) return UserType.GATEWAY;
                if (isBase) return UserType.BASE;
                if (isClient) return UserType.CLIENT;
                return isMDC ? UserType.MDC_RADIO : UserType.RADIO;
            }
        }

        public static User CreateUnknownId()
        {
            return new User(0, "Unknown");
        }

        public static User CreateAllCall()
        {
            return new User(ALL_CALL_ID, "All Call") { isGroup = true, isMototrboRadio = true };
        }

        /// <summary>
        /// A digital radio known by its radio id; the address type tells how the radio system
        /// addresses it.
        /// </summary>
        public static User CreateRadioId(CommonGround.XCMP_CALLCTRL_REMOTE_ADDR_TYPE addressType, int radioId, string name)
        {
            return new User((ulong)radioId, name) { isMototrboRadio = true };
        }

        public static bool IsAllCall(ulong userId)
        {
            return userId == ALL_CALL_ID;
        }

        public bool IsAllCall()
        {
            return isGroup && IsAllCall(id);
        }

        /// <summary>
        /// Same id and same kind; the name does not count.
        /// </summary>
        public bool IsEqualTo(User other)
        {
            return other != null && other.id == id && other.Type == Type;
        }

        public static bool IsEqualTo(User a, User b)
        {
            return a == null ? b == null : a.IsEqualTo(b);
        }

        public User Clone()
        {
            return (User)MemberwiseClone();
        }

        public override bool Equals(object obj)
        {
            return IsEqualTo(obj as User);
        }

        public override int GetHashCode()
        {
            return id.GetHashCode() ^ (int)Type;
        }

        /// <summary>
        /// The id as radio systems show it: hexadecimal for MDC radios, decimal otherwise.
        /// </summary>
        public string GetIdString()
        {
            return isMDC ? id.ToString("X") : id.ToString();
        }

        /// <summary>
        /// The name with the id, e.g. "Truck 12 (1012)".
        /// </summary>
        public string ToDisplayString()
        {
            return String.IsNullOrEmpty(name) ? GetIdString() : name + " (" + GetIdString() + ")";
        }

        public override string ToString()
        {
            return String.IsNullOrEmpty(name) ? GetIdString() : name;
        }
    }
}
