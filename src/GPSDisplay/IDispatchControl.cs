/*
 * Declares the dispatch host that map code talks to, along with delegates and small enums used by
 * the map display. Through IDispatchControl, map components raise push-to-talk, text, alert and
 * immediate GPS-locate requests for a User, read and change the selected user, and reach the
 * license, database root, GPS controller, dispatch controller and subscriber list. Results of an
 * immediate locate come back through the OnGPSLocationRequest event rather than from
 * AsyncImmediateGPSLocate itself.
 */
using System;
using System.Windows.Forms;
using GPSHandler;
using TurboVUi;
using SelvoRix;
using DispatchCore.UserManager;
using DispatchCore;
using GPSDisplay.MapGUI;

namespace GPSDisplay
{
    public delegate void PresetSelected(ViewItem preset);
    public delegate void MapTypeSelected(MapType mapType);
    public delegate void PlacemarkerAdded(PlacemarkerData data);
    public delegate void PlacemarkerRemoved(PlacemarkerData data);
    public delegate void AllPlacemarkerCleared();
    public delegate void GPSLocationRequestResult(GPSHistoryEventV2 response);

    public interface IDispatchControl
    {
        event OnSelectedUserChangedDel OnSelectedUserChanged;
        event GPSLocationRequestResult OnGPSLocationRequest;
        DispatchLicenseSettings GetLicense();
        void BeginPTT(PTTSource pttSource, User user);
        void EndPTT();        
        void SendText(User user, string text);
        void AsyncImmediateGPSLocate(User user);
        void CallAlert(User user);
        String DatabaseRoot { get; }

        bool IsUserAlive(User user);
        User SelectedUser { get; set; }
        IGPSControl GPSController { get; set; }
        DispatchController DispatchController { get; }
        DispatchSubscriberList DispatchSubscriberList { get; }
    }

    public enum TextHorizontalAlign
    {
        Left,
        Center,
        Right
    }

    public enum TextVerticalAlign
    {
        Above,
        Center,
        Below
    }

    /// <summary>
    /// The members have explicit numbers, so any code that stores or passes these as integers
    /// depends on 11 and 12 staying as they are.
    /// </summary>
    public enum StreetViewType
    {
        HalfMapHalfStreet = 11,
        MostlyStreetView = 12
    }

    public enum QuickReport
    {
        Location,Stop
    }

    /// <summary>
    /// Pairs an animation with the UserMarker it moves; Update is given the elapsed time, and
    /// AnimationForceComplete lets the caller end the animation early.
    /// </summary>
    public interface UserAnimation
    {
        UserMarker UserMarker { get; }
        bool AnimationComplete { get; }
        void AnimationForceComplete();
        void Update(TimeSpan elapsedTime);
    }    
}
