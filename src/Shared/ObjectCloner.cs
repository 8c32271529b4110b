using Newtonsoft.Json;

namespace Shared
{
    /// <summary>
    /// Works on copies of settings objects by their serialized form.
    /// </summary>
    public static class ObjectCloner
    {
        /// <summary>
        /// True when the two objects serialize to the same JSON, i.e. one is an exact copy of the
        /// other (two nulls count as copies).
        /// </summary>
        public static bool CompareCopies(object a, object b)
        {
            return JsonConvert.SerializeObject(a) == JsonConvert.SerializeObject(b);
        }
    }
}
