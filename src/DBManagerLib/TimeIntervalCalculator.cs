namespace DBManagerLib
{
  /// <summary>
  /// A time interval specifies for a given time, a range of time intervals around
  /// that time. Which intervals depends on the implementation.
  /// </summary>
  public interface TimeIntervalCalculator
  {
    /// <summary>
    /// This returns the interval for the given time. Implementations may also record that time for
    /// labeling.
    /// </summary>
    TimeInterval GetTimeInterval(System.DateTime referenceTime);
  }
}
