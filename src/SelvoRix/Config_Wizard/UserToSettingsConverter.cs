using TurboVUi;

namespace SelvoRix.Config_Wizard
{
    /// <summary>
    /// Converts between a subscriber (TurboVUi.User) and the way the settings file stores one
    /// (UserFileSettings: id and kind).
    /// </summary>
    public static class UserToSettingsConverter
    {
        /// <summary>
        /// The subscriber the settings name; null for type None (no subscriber chosen).
        /// </summary>
        public static User GetUserFromUserSettings(UserFileSettings settings)
        {
            if (settings == null || settings.Type == UserTypeFileSettings.None)
            {
                return null;
            }
            User user = new User(settings.Id, "");
            user.isMDC = settings.Type == UserTypeFileSettings.MDCPrivate || settings.Type == UserTypeFileSettings.MDCGroup;
            user.isMototrboRadio = settings.Type == UserTypeFileSettings.DigitalPrivate || settings.Type == UserTypeFileSettings.DigitalGroup;
            user.isGroup = settings.Type == UserTypeFileSettings.MDCGroup || settings.Type == UserTypeFileSettings.DigitalGroup;
            return user;
        }

        /// <summary>
        /// The settings for a subscriber: MDC or digital, private or group; a subscriber that is
        /// neither MDC nor digital is a QC2 (analog) unit. Null or an id of 0 gives id 0, type None.
        /// </summary>
        public static UserFileSettings GetUserSettingsFromUser(User user)
        {
            UserFileSettings settings = new UserFileSettings();
            if (user == null || user.Type == UserType.INVALID_NODE)
            {
                return settings;
            }
            settings.Id = (uint)user.id;
            if (user.isMDC)
            {
                settings.Type = user.isGroup ? UserTypeFileSettings.MDCGroup : UserTypeFileSettings.MDCPrivate;
            }
            else if (user.isMototrboRadio || user.isGroup)
            {
                settings.Type = user.isGroup ? UserTypeFileSettings.DigitalGroup : UserTypeFileSettings.DigitalPrivate;
            }
            else
            {
                settings.Type = UserTypeFileSettings.QC2;
            }
            return settings;
        }
    }
}
