namespace Selravel.GUI
{
    /// <summary>
    /// Which way focus moves between the fields of an address control.
    /// </summary>
    internal enum Direction
    {
        Forward,
        Reverse
    }

    /// <summary>
    /// How much of the field receiving focus is selected.
    /// </summary>
    internal enum Selection
    {
        None,
        All
    }

    /// <summary>
    /// What the field receiving focus does with its text.
    /// </summary>
    internal enum Action
    {
        None,
        Trim,
        Home,
        End
    }
}
