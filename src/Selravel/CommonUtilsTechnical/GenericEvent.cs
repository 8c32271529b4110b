namespace Selravel.CommonUtilsTechnical
{
    /// <summary>
    /// An event that hands its handlers one value of type T along with the sender.
    /// </summary>
    public delegate void GenericEvent<T>(object sender, T arg);
}
