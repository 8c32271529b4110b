using System;

namespace SelvoRix
{
    /// <summary>
    /// This enum is used to contorl how the toolbar buttons change depending on the UI mode.
    /// </summary>
    [Serializable]
    public enum ToolbarButtonVisibility
    {
        /// <summary>
        /// Controls whether a toolbar button is shown in each UI mode.
        /// </summary>
        Always,
        Never,
        /// <summary>
        /// The description attribute gives the text to show for this value.
        /// </summary>
        [Shared.EnumDescriptionAttribute("Edit mode only")]
        EditModeOnly
    }

    /// <summary>
    /// This enum is used to figure out which toolbar dock based on position
    /// </summary>
    [Serializable]
    public enum ToolbarDockMode
    { 
        /// <summary>
        /// None means the toolbar is docked neither at the top nor at the bottom.
        /// </summary>
        Top,
        Bottom,
        None
    }

    /// <summary>
    /// This enum is used to position the toolbar in the dock.
    /// </summary>
    [Serializable]
    public enum ToolbarOrientation
    { 
        Left,
        Center,
        Right
    }
}
