/*
 * Names property IDs as fixed negative integers from -8501 to -8564. The 64 members use each
 * number in that block exactly once, so no two names share a value. Every value is written out, so
 * moving a member in the list changes no number, but editing a value changes what a stored or sent
 * integer maps to.
 */
namespace Welrevio.BO.Property
{
    public enum AppEventSummaryID
    {
        /// <summary>
        /// ClassN is -(8500 + N), so Class1 is -8501 and Class16 is -8516. The class IDs are
        /// consecutive and stop just before PopupBuzz at -8517.
        /// </summary>
        Class1 = -8501, Class2 = -8502, Class3 = -8503, Class4 = -8504, Class5 = -8505, Class6 = -8506, Class7 = -8507, Class8 = -8508, Class9 = -8509,
        Class10 = -8510, Class11 = -8511, Class12 = -8512, Class13 = -8513, Class14 = -8514, Class15 = -8515, Class16 = -8516,

        PopupBuzz = -8517,          // <POPUPBUZZ>
        Popup = -8518,              // <POPUP>
        EventsSummary = -8519,
        DefaultPrinter = -8520,     // Default printer name
        AlarmFilters = -8521,
        /// <summary>
        /// IsOnlineOrOffline takes -8559, out of sequence with the members around it. Because -8559
        /// is already used, the next free number after AcknowledgeTimeEnabled (-8564) is -8565.
        /// </summary>
        IsOnlineOrOffline = -8559,
        StartTime = -8522,          // Start time
        EndTime = -8523,            // End time
        AcknowledgeTime = -8524,    // Acknowledge time  
        SeverityRange = -8525,      // Severity range
        ZoneRange = -8526,          // Zone range
        FamilyRange = -8527,        // Family range
        AlarmUserStatus0 = -8528,   // UserStatus0
        AlarmUserStatus1 = -8529,   // UserStatus1
        AlarmUserField0 = -8530,    // UserField0
        AlarmUserField1 = -8531,    // UserField1 
        AlarmUserField2 = -8532,    // UserField2 
        AlarmUserField3 = -8533,    // UserField3 
        AlarmUserField4 = -8534,    // UserField4 
        StartedEvents = -8535,      // Started events
        AcknowledgedEvents = -8536, // Acknowledged
        EndedEvents = -8537,        // End
        HistorizedEvents = -8538,   // Historized
        UserStatus0 = -8539,        // Status 0
        UserStatus1 = -8540,        // Status 1

        ThresholdValue = -8541,
        Color = -8542,

        NumberOfAlarmsInEventSummary = -8543,
        MaxNumberOfAlarmsForAckAllOperation = -8544,

        ScrollAlarmListToTopAutomaticallyWhenNewAlarmArrives = -8545,
        NewAlarmBlinking = -8546,

        ActionOnDoubleClick = -8547,

        AllowAcknowledgeAlarm = -8548,
        AllowAcknowledgeAllAlarms = -8549,
        AllowForceEndAlarms = -8550,
        AllowToModifyString = -8551,
        AllowMultiSorting = -8552,
        AllowToChangeFilterDirection = -8553,
        AllowFieldSizing = -8554,
        AllowColumnSelection = -8555,
        AllowAlarmAssistance = -8556,
        Field = -8557,
        HandlerNameRequiredBeforeAcknowledge = -8558,
        AllowAlarmEndManagement = -8560,
        AllowUserDefinedStatus = -8561,
        StartTimeEnabled = -8562,
        EndTimeEnabled = -8563,
        AcknowledgeTimeEnabled = -8564

    }
}
