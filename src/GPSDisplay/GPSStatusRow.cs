/*
 * A table row for one subscriber's GPS status: the constructor builds five empty text cells and
 * keeps a speed converter, and UpdateStatus receives status events.
 */
using XPTable.Models;
using GPSHandler;
using SelvoRix;

namespace GPSDisplay
{
    public class GPSStatusRow : Row
    {
        private Cell cellName, cellLastUpdated, cellLocation, cellSubscriberStatus, cellSpeed;

        private IDistanceConvert speedConvert;
        public GPSStatusRow(IDistanceConvert speedConvert)
        {
            this.speedConvert = speedConvert;
            cellName = new Cell("");
            cellLastUpdated = new Cell("");
            cellLocation = new Cell("");
            cellSubscriberStatus = new Cell("");
            cellSpeed = new Cell("");
            // The add order fixes the column order as name, last updated, location, subscriber
            // status and speed, so reordering these shifts which column each cell fills.
            Cells.Add(cellName);
            Cells.Add(cellLastUpdated);
            Cells.Add(cellLocation);
            Cells.Add(cellSubscriberStatus);
            Cells.Add(cellSpeed);
        }

        public SubscriberGPSStatus LastStatus { get; private set; }
        
        /// <summary>
        /// Reads status.User.name, so a null status or User throws.
        /// </summary>
        public void UpdateStatus(SubscriberGPSStatusEventArgs status)
        {
            if (string.IsNullOrEmpty(status.User.name))
            {
                
            }
        }
    }
}
