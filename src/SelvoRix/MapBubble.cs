using System;


namespace SelvoRix
{
    /// <summary>
    /// This enum is used to mark a favorite MarkerOverlay for 'displaying' in the 
    /// map.  For example, all mobiles on the server with the "Bubble" option are displayed, this is the 
    /// same options except there multiple titles show instead of one
    /// </summary>
    [Serializable]
    public enum MapBubble
    {
        /// <summary>
        /// None means no bubble is drawn. The other values choose its colour.
        /// </summary>
        None,
        RED, 
        GREEN, 
        BLUE, 
        PURPLE, 
        YELLOW,
        /// <summary>
        /// A marker only available to the map: the GPS control's placemarker list leaves it out.
        /// </summary>
        MapOnly
    }
}
