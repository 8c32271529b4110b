/*
 * Functions a wizard control can run, starting with None, then calls, texts, emergency, telemetry,
 * P buttons and more.
 */
using System;

namespace SelvoRix
{
    [Serializable]
    public enum WizardControlFunction
    {
        None,
        AudioCall,
        TextMessage,
        SendEmergency,
        Telemetry,
        PButton,
        RadioCheck,
        GpsUpdate,
        ReportProblem,
    }
}
