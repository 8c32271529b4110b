/*
 * Text message modes: none, static text or free-form text.
 */
using System;

namespace SelvoRix
{
    [Serializable]
    public enum WizardTextFunctionEnum
    {
        None,
        StaticText,
        FreeFormText,
    }
}
