/*
 * Turns stored history records (audio, text, call alert, emergency, GPS, stop, geofence condition
 * and user status events, plus notes) into ordered lists of sprites, icons and text, for display.
 * The abstract base holds shared helpers that pick a user icon and alt text from the user's flags,
 * pick an event icon from the record's runtime type, and build a user label. Most subclasses cast
 * the object they are given to one record type and add sprites in a fixed order. The two-party
 * models first reorder the users so a local user comes first, then choose an arrow for the
 * direction. The static constructor draws the stop icon once, before any member of the class is
 * used.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using TurboVUi;
using Shared;
using GPSDisplay;
using System.Drawing.Drawing2D;
using SelvoRix;

namespace DatabaseViewer
{
    /// <summary>
    /// Base for one display model per record type; a caller picks the subclass that matches the
    /// record and asks it for sprites.
    /// </summary>
    public abstract class PresentationModel
    {
        /// <summary>
        /// Padding passed to every direction-arrow sprite in the two-party models.
        /// </summary>
        public const int arrowPadding = 45;
        /// <summary>
        /// Padding passed to the user icon sprites and to the note icon sprite.
        /// </summary>
        public const int ICON_REP_PADDING = 10;
        /// <summary>
        /// Pixel size requested for event icons and used as the width and height of the prebuilt
        /// stop bitmap.
        /// </summary>
        public const int ICON_SIZE = 24;
        /// <summary>
        /// Shared by all instances; filled by the static constructor and returned by
        /// GetImageForEvent for stop records.
        /// </summary>
        private static Image StopEventIcon;

        /// <summary>
        /// Runs once per application domain before first use, so the stop sign is drawn a single
        /// time rather than per event.
        /// </summary>
        static PresentationModel()
        {
            GPSDisplay.MapGUI.StopSignRenderer stopSignRenderer = new GPSDisplay.MapGUI.StopSignRenderer(new Font(FontFamily.GenericSansSerif, 12, FontStyle.Regular));
            StopEventIcon = new Bitmap(ICON_SIZE, ICON_SIZE);
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(StopEventIcon);
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // A one-pixel margin on each side: the sign is drawn at (1,1) with size 22x22 inside
            // the 24x24 bitmap.
            int padding = 1;
            stopSignRenderer.Render(graphics, padding, padding, StopEventIcon.Width - (padding * 2), StopEventIcon.Height - (padding * 2));
        }

        private System.Drawing.Icon icon;

        /// <summary>
        /// Returns sprites in left-to-right display order; passing a record of a different type
        /// makes the subclass cast throw InvalidCastException.
        /// </summary>
        public abstract IEnumerable<ISprite> GetRenderInformation(object obj);


        /// <summary>
        /// Chains with a null icon, so every subclass shown, which all use this constructor,
        /// exposes a null Icon.
        /// </summary>
        public PresentationModel()
            : this(null)
        {
        }

        public PresentationModel(System.Drawing.Icon icon)
        {
            this.icon = icon;
        }

        public System.Drawing.Icon Icon
        {
            get
            {
                return icon;
            }
        }

        /// <summary>
        /// Gives the same alt text as GetImageFor without loading an image; the id-0 test runs
        /// before the flags, so a user with id 0 gets "[???]" even if flagged as a group, and a
        /// group flag wins over client or radio flags.
        /// </summary>
        public static string GetAltTextFor(User user)
        {
            string altText = "";
            if (user.id == 0)
            {
                altText = "[???]";
            }
            else
            {
                if (user.isGroup)
                {
                    altText = "[GROUP]";
                }
                else if (user.isClient || user.isBase)
                {
                    altText = "[CLIENT]";
                }
                else if (user.isMototrboRadio || user.isMDC)
                {
                    altText = "[RADIO]";
                }
                else
                {
                    altText = "[???]";
                }
            }
            return altText;
        }

        /// <summary>
        /// hasGPS only matters for client or base users, choosing the cell-phone icon when true and
        /// the phone-or-PC icon when false; the alt text does not depend on it.
        /// </summary>
        public static IconSprite GetImageFor(User user, bool hasGPS)
        {
            Image image = null;
            string altText = "";
            if (user.id == 0)
            {
                image = CommonImages.GetImage(CommonImageEnum.UnknownUser);
                altText = "[???]";
            }
            else
            {
                if (user.isGroup)
                {
                    image = CommonImages.GetImage(CommonImageEnum.GroupUser);
                    altText = "[GROUP]";
                }
                else if (user.isClient || user.isBase)
                {
                    if (hasGPS)
                    {
                        image = CommonImages.GetImage(CommonImageEnum.CellPhoneUser);
                        altText = "[CLIENT]";
                    }
                    else
                    {
                        image = CommonImages.GetImage(CommonImageEnum.CellPhoneOrPcUser);
                        altText = "[CLIENT]";
                    }
                }
                else if (user.isMototrboRadio || user.isMDC)
                {
                    image = CommonImages.GetImage(CommonImageEnum.MobileUser);
                    altText = "[RADIO]";
                }
                else
                {
                    image = CommonImages.GetImage(CommonImageEnum.UnknownUser);
                    altText = "[???]";
                }
            }
                // Same argument layout as the note sprite except the third argument, which is 0
                // here and 60 for notes.
                IconSprite icon = new IconSprite(image, altText, 0, 0, ICON_REP_PADDING, 0);
                return icon;
        }

        /// <summary>
        /// Type tests run in order and the first match wins; unknown types, such as user status
        /// records, return null, so callers must handle a missing image.
        /// </summary>
        public static Image GetImageForEvent(HistoryEventV2 evt)
        {
            if (evt is AudioHistoryEventV2)
            {
                return CommonImages.GetImage(CommonImageEnum.TransmitAudioCall, ICON_SIZE);
            }
            else if (evt is TextHistoryEventV2)
            {
                return CommonImages.GetImage(CommonImageEnum.SendTextMessage, ICON_SIZE);
            }
            else if (evt is StopHistoryEvent)
            {
                // Already ICON_SIZE square, so no size argument is needed as with the library
                // images.
                return StopEventIcon;
            }
            else if (evt is GPSHistoryEventV2)
            {
                return CommonImages.GetImage(CommonImageEnum.GPSLocate, ICON_SIZE);
            }
            else if (evt is EmergencyHistoryEventV2)
            {
                return CommonImages.GetImage(CommonImageEnum.TransmitEmergency, ICON_SIZE);
            }
            else if (evt is CallAlertHistoryEventV2)
            {
                return CommonImages.GetImage(CommonImageEnum.CallAlert, ICON_SIZE);
            }
            else if (evt is GeoFenceConditionHistoryEvent)
            {
                return CommonImages.GetImage(CommonImageEnum.GeoFenceCondition, ICON_SIZE);
            }
            return null;
        }

        /// <summary>
        /// Client users show only their name; every other user, base users included, gets the id
        /// appended, in hex for MDC users and decimal otherwise, e.g. id 255 gives "name (FF)" or
        /// "name (255)".
        /// </summary>
        public static string UserToString(TurboVUi.User user)
        {
            string userString = user.name;
            if (!user.isClient)
            {
                if (user.isMDC)
                {
                    userString += " (" + user.id.ToString("X") + ")";
                }
                else
                {
                    userString += " (" + user.id.ToString() + ")";
                }
            }
            return userString;
        }
    }

    public class DefaultPresentationModel : PresentationModel
    {
        public DefaultPresentationModel()
        {
        }

        /// <summary>
        /// A null object yields an empty list; anything else becomes a single text sprite from its
        /// ToString.
        /// </summary>
        public override IEnumerable<ISprite> GetRenderInformation(object obj)
        {
            List<ISprite> sprites = new List<ISprite>();
            if (obj != null)
            {
                sprites.Add(new TextSprite(obj.ToString()));
            }
            return sprites;
        }
    }

    public class GeoFenceConditionEventModel : PresentationModel
    {
        public GeoFenceConditionEventModel()
        {
        }

        /// <summary>
        /// Shows the user icon with hasGPS set, then the user names, the condition name and how
        /// long the condition held.
        /// </summary>
        public override IEnumerable<ISprite> GetRenderInformation(object obj)
        {
            List<ISprite> sprites = new List<ISprite>();
            GeoFenceConditionHistoryEvent condEvent = (GeoFenceConditionHistoryEvent)obj;
            
            IconSprite userImage = null;

            userImage = GetImageFor(condEvent.user,true);
            
            sprites.Add(userImage);
            sprites.Add(new TextSprite(condEvent.userNames));

            sprites.Add(new TextSprite(condEvent.Name));

            // Duration is turned into short text by the shared helper, as the stop model does.
            string conditionForString = TimeSpanFormat.ToShortString(condEvent.CondionMetFor);

            sprites.Add(new TextSprite(conditionForString));
                    
            return sprites;
        }
    }

    public class TextHistoryEventModel : PresentationModel
    {
        public TextHistoryEventModel(): base()
        {
        
        }

        /// <summary>
        /// Layout is local user, arrow, remote user, each user as icon then label.
        /// </summary>
        public override IEnumerable<ISprite> GetRenderInformation(object obj)
        {
            List<ISprite> sprites = new List<ISprite>();
            TextHistoryEventV2 audioEvent = (TextHistoryEventV2)obj;
            UserDirectionInfo userDir = SplitUsers(audioEvent);
            User localUser = userDir.localUser;
            User remoteUser = userDir.remoteUser;
            Image arrowImg;
            string arrowStr;

            // localUser differs from the sender only when SplitUsers swapped them, meaning a
            // remote sender wrote to a local user, so the arrow points left toward the local side.
            if (localUser != audioEvent.user)
            {
                arrowImg = DatabaseViewer.Properties.Resources.left_arrow;
                arrowStr = "<-";
            }
            else
            {
                arrowImg = DatabaseViewer.Properties.Resources.arrow;
                arrowStr = "->";
            }

            sprites.Add(GetImageFor(localUser,false));
            sprites.Add(new TextSprite(UserToString(localUser)));
            sprites.Add(new IconSprite(arrowImg, arrowStr, 0, 0, arrowPadding, 0)); 
            sprites.Add(GetImageFor(remoteUser, false));
            sprites.Add(new TextSprite(UserToString(remoteUser)));
            
            return sprites;
        }

        /// <summary>
        /// Swaps only when the sender is not local and the recipient is; if both or neither are
        /// local, the sender stays first. Both users must be non-null or reading IsLocal throws.
        /// The arrow fields are left null and empty, and the caller picks the arrow.
        /// </summary>
        public UserDirectionInfo SplitUsers(TextHistoryEventV2 event2)
        {
            User localUser = event2.user;
            User remoteUser = event2.toUser;
            if (!localUser.IsLocal && remoteUser.IsLocal)
            {
                User u = localUser;
                localUser = remoteUser;
                remoteUser = u;
            }
            return new UserDirectionInfo(localUser, remoteUser, null, "");
        }
    }

    public class EmergencyHistoryEventModel : PresentationModel
    {
        public EmergencyHistoryEventModel(): base()
        {}

        /// <summary>
        /// Emergencies show only the raising user, with no direction or second party.
        /// </summary>
        public override IEnumerable<ISprite> GetRenderInformation(object obj)
        {
            List<ISprite> sprites = new List<ISprite>();
            EmergencyHistoryEventV2 audioEvent = (EmergencyHistoryEventV2)obj;

            sprites.Add(GetImageFor(audioEvent.user,false));
            sprites.Add(new TextSprite(UserToString(audioEvent.user)));
            
            return sprites;
        }
    }

    public class AudioHistoryEventModel : PresentationModel
    {
        public AudioHistoryEventModel() : base()
        { }

        /// <summary>
        /// Unlike the text and call alert models, the arrow here comes from the recorded audio
        /// direction rather than from whether the users were swapped.
        /// </summary>
        public override IEnumerable<ISprite> GetRenderInformation(object obj)
        {
            List<ISprite> sprites = new List<ISprite>();
            AudioHistoryEventV2 audioEvent = (AudioHistoryEventV2)obj;
            UserDirectionInfo userDir = SplitUsers(audioEvent);
            User localUser = userDir.localUser;
            User remoteUser = userDir.remoteUser;
            Image arrowImg;
            string arrowStr;

            // Only the three receive values give a left arrow; every other direction value,
            // transmit included, gives a right arrow.
            bool receive = (audioEvent.audio_dir == AUDIOEVENT_DIR.RX_GROUP || audioEvent.audio_dir == AUDIOEVENT_DIR.RX_MONITOR || audioEvent.audio_dir == AUDIOEVENT_DIR.RX_PRIVATE);
            if (receive)
            {
                arrowImg = DatabaseViewer.Properties.Resources.left_arrow;
                arrowStr = "<-";
            }
            else
            {
                arrowImg = DatabaseViewer.Properties.Resources.arrow;
                arrowStr = "->";
            }
            sprites.Add(GetImageFor(localUser,false));
            sprites.Add(new TextSprite(UserToString(localUser)));
            sprites.Add(new IconSprite(arrowImg, arrowStr, 0, 0, arrowPadding, 0)); 
            sprites.Add(GetImageFor(remoteUser, false));
            sprites.Add(new TextSprite(UserToString(remoteUser)));
            // Elapsed time with one decimal, e.g. 12.345 seconds shows as "12.3s".
            sprites.Add(new TextSprite(string.Format("{0:0.0}s", audioEvent.event_elaps.TotalSeconds)));
            
            return sprites;
        }

        /// <summary>
        /// Same swap rule as the text model: the recipient moves first only when it is local and
        /// the sender is not.
        /// </summary>
        public UserDirectionInfo SplitUsers(AudioHistoryEventV2 event2)
        {
            User localUser = event2.user;
            User remoteUser = event2.toUser;
            if (!localUser.IsLocal && remoteUser.IsLocal)
            {
                User u = localUser;
                localUser = remoteUser;
                remoteUser = u;
            }
            return new UserDirectionInfo(localUser, remoteUser, null, "");
        }
    }

    /// <summary>
    /// Plain holder for the ordered pair; every SplitUsers shown fills the arrow fields with null
    /// and an empty string.
    /// </summary>
    public class UserDirectionInfo
    {
        public TurboVUi.User localUser;
        public string arrowString;
        public Image arrowImage;
        public TurboVUi.User remoteUser;

        public UserDirectionInfo(User localUser, User remoteUser, Image arrowImage, string arrowString)
        {
            this.localUser = localUser;
            this.remoteUser = remoteUser;
            this.arrowImage = arrowImage;
            this.arrowString = arrowString;
        }
    }

    public class CallAlertHistoryEventModel : PresentationModel
    {
        public CallAlertHistoryEventModel(): base()
        {}

        public override IEnumerable<ISprite> GetRenderInformation(object obj)
        {
            List<ISprite> sprites = new List<ISprite>();
            CallAlertHistoryEventV2 audioEvent = (CallAlertHistoryEventV2)obj;
            UserDirectionInfo userDir = SplitUsers(audioEvent);
            User localUser = userDir.localUser;
            User remoteUser = userDir.remoteUser;
            Image arrowImg;
            string arrowStr;

            // Same result as the text model's test written the other way round: the sender still
            // on the local side means an outgoing alert, so the arrow points right.
            if (audioEvent.user == userDir.localUser)
            {
                arrowImg = DatabaseViewer.Properties.Resources.arrow;
                arrowStr = "->";
            }
            else
            {
                arrowImg = DatabaseViewer.Properties.Resources.left_arrow;
                arrowStr = "<-";
            }

            sprites.Add(GetImageFor(localUser,false));
            sprites.Add(new TextSprite(UserToString(localUser)));
            sprites.Add(new IconSprite(arrowImg, arrowStr, 0, 0, arrowPadding, 0));
            sprites.Add(GetImageFor(remoteUser,false));
            sprites.Add(new TextSprite(UserToString(remoteUser)));
            return sprites;
        }

        public UserDirectionInfo SplitUsers(CallAlertHistoryEventV2 event2)
        {
            User localUser = event2.user;
            User remoteUser = event2.toUser;
            if (!localUser.IsLocal && remoteUser.IsLocal)
            {
                User u = localUser;
                localUser = remoteUser;
                remoteUser = u;
            }
            return new UserDirectionInfo(localUser, remoteUser, null, "");
        }
    }

    public class StopHistoryEventModel : PresentationModel
    {

        /// <summary>
        /// Shows the user icon with hasGPS set, the user label and the stop duration, then the
        /// address only when one is stored.
        /// </summary>
        public override IEnumerable<ISprite> GetRenderInformation(object obj)
        {
            StopHistoryEvent evt = (StopHistoryEvent)obj;
            List<ISprite> sprites = new List<ISprite>();
            sprites.Add(GetImageFor(evt.user,true));
            sprites.Add(new TextSprite(UserToString(evt.user)));
            // For example, a duration the helper formats as "5m" becomes "Stopped for 5m".
            sprites.Add(new TextSprite("Stopped for " + TimeSpanFormat.ToShortString(evt.stoppedFor)));
            if (!string.IsNullOrEmpty(evt.address))
            {
                sprites.Add(new TextSprite(evt.address));
            }
            return sprites;
        }

        public StopHistoryEventModel()
        {
        }
    }

    /// <summary>
    /// Also serves as an ISpeedDisplay, so the speed units can be changed through SpeedConverter.
    /// </summary>
    public class GPSHistoryEventModel : PresentationModel , ISpeedDisplay
    {
        public GPSHistoryEventModel() : base()
        {
            // Miles is the default until a caller assigns another converter.
            SpeedConverter = new MileUnitConverter();
        }

        public override IEnumerable<ISprite> GetRenderInformation(object obj)
        {
            List<ISprite> sprites = new List<ISprite>();
            GPSHistoryEventV2 audioEvent = (GPSHistoryEventV2)obj;
            sprites.Add(GetImageFor(audioEvent.user,true));
            sprites.Add(new TextSprite(UserToString(audioEvent.user)));
            // The stored speed goes to the converter with DistanceUnit.Mile; the int cast drops
            // any fraction (45.9 shows as "45") before the converter's per-hour abbreviation is
            // appended.
            string speedStr = ((int)SpeedConverter.Convert(audioEvent.speed, DistanceUnit.Mile)).ToString() + " " + SpeedConverter.PerHourAbbreviation;
            sprites.Add(new TextSprite(speedStr));
            if (!string.IsNullOrEmpty(audioEvent.address))
            {
                sprites.Add(new TextSprite(audioEvent.address));
            }
            return sprites;
         }

        /// <summary>
        /// Read on every render, so a new converter takes effect on the next call; if it is set to
        /// null, GetRenderInformation throws NullReferenceException.
        /// </summary>
        public SelvoRix.IDistanceConvert SpeedConverter
        {
            get;
            set;
        }
    }

    public class UserStatusHistoryEventModel : PresentationModel
    {
        public UserStatusHistoryEventModel() : base()
        {
        }

        public override IEnumerable<ISprite> GetRenderInformation(object obj)
        {
            List<ISprite> sprites = new List<ISprite>();
            UserStatusHistoryEventV2 statusEvent = (UserStatusHistoryEventV2)obj;
            // The null-conditional operator leaves the user part empty when no user is set, giving
            // e.g. "USERSTATUS: AVAILABLE:True"; the flag prints as True or False.
            sprites.Add(new TextSprite("USERSTATUS:" + statusEvent.user?.ToString() + " AVAILABLE:" + statusEvent.available.ToString())); 
            return sprites;
        }
    }

    public class DBNoteModel : PresentationModel
    {
        public DBNoteModel()
            : base()
        {
        }

        /// <summary>
        /// Notes are not history events; they get the note icon at the library's default size (no
        /// size argument) followed by the note text.
        /// </summary>
        public override IEnumerable<ISprite> GetRenderInformation(object obj)
        {
            List<ISprite> sprites = new List<ISprite>();
            DBManagerLib.Note dbNote = (DBManagerLib.Note)obj;
            Image noteIcon = CommonImages.GetImage(CommonImageEnum.HistoryEventNote);
            sprites.Add(new IconSprite(noteIcon, "[NOTE]", 60, 0, ICON_REP_PADDING, 0));
            sprites.Add(new TextSprite(dbNote.Value));
            return sprites;
        }
    }
}
