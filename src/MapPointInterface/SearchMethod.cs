/*
 * Names two lookup strategies; the members carry the implicit values 0 and 1.
 */
namespace MapPointInterface
{
    public enum SearchMethod
    {
        QuickAndSimple,
        NotSoQuickButMayBeBetterQuestionMark,
    }
}
