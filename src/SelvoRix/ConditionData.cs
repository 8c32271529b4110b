/*
 * Declares an empty class with no fields and a constructor that does nothing.
 */
namespace SelvoRix
{
    public class ConditionData
    {
        public ConditionData()
        {

        }
    }
}
