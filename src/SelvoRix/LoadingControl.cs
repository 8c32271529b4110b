/*
 * Declares shared flags, delegate signatures and mode enums for loading and device-list controls;
 * none of them carries behavior of its own.
 */
#region Using directives

using System;
using System.Windows.Forms;

#endregion
namespace SelvoRix
{
  /// <summary>
  /// Flags values combine, so AddNewItems | RemoveOldItems gives 3.
  /// </summary>
  [Flags]
  public enum DeviceListUpdateMode
  {
    Nothing = 0,
    AddNewItems = 1,
    RemoveOldItems = 2
  }
  public delegate void OnDeviceListSelectionChangedDel();
  public delegate void EventHandler2(object sender, EventArgs e);
  public delegate void LoadStart(LoadArgs loadArgs);
  public delegate void FinishedLoading(LoadingControl sender);

  public enum ProgressType
  {
    Determinite,
    Indeterminite
  }

  public enum DeviceListSelectionMode
  {
    SelectSingleLine,
    SelectCheckboxes
  }

}
