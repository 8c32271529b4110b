namespace GPSDisplay
{
    /// <summary>
    /// Asks how many of the nearest subscribers to find.
    /// </summary>
    public class FindNearestDialog : NumberDialog
    {
        public FindNearestDialog()
            : base("Subscribers to find:", 1, 100, 5)
        {
            Text = "Find Nearest";
        }

        public int UsersToFind
        {
            get { return Number; }
        }
    }
}
