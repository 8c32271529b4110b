/*
 * Report-problem modes: none, static text or free-form text.
 */
using System;

namespace SelvoRix
{
    [Serializable]
    public enum WizardReportProblemFunctionEnum
    {
        None,
        StaticText,
        FreeFormText,
    }
}
