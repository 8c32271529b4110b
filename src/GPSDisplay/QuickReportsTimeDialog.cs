namespace GPSDisplay
{
    /// <summary>
    /// Asks how many hours of history a quick report looks back over.
    /// </summary>
    public class QuickReportsTimeDialog : NumberDialog
    {
        public QuickReportsTimeDialog()
            : base("Hours of history:", 1, 24 * 31, 24)
        {
        }

        public int HoursHistoryToExamine
        {
            get { return Number; }
        }
    }
}
