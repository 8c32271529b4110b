namespace SettingsEditor
{
    /// <summary>
    /// A settings panel: shows one settings object and writes the edits back into it. The tree
    /// node that owns the panel calls SettingsToForm when it is selected and FormToSettings when it
    /// is left, so edits reach the settings only then.
    /// </summary>
    public interface ISettingsControl<in T>
    {
        void SettingsToForm(T settingsObject);

        void FormToSettings(T settingsObject);
    }

    /// <summary>
    /// Raised by a panel whose edits change the name its tree node shows.
    /// </summary>
    public delegate void Rename(string name);
}
