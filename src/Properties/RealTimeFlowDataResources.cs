/*
 * Each string property returns a fixed English literal, so these texts come from no resource file
 * and do not change with the user's culture.
 */
namespace SuperMap.Desktop.Properties
{
    /// <summary>
    /// The plug-in's strings. String_ErrorConnectDataService, String_ErrorParameters and
    /// String_NoDataService take the feed's name as {0}.
    /// </summary>
    internal static class RealTimeFlowDataResources
    {
        public static string String_Append => "Append";
        public static string String_DataFlowService => "Data Service";
        public static string String_DateTimeTip => "The field that holds each record's receive time.";
        /// <summary>
        /// Fill the placeholder with string.Format; shown as it is, the text keeps a literal {0}.
        /// </summary>
        public static string String_ErrorConnectDataService => "{0}: cannot connect to the data service.";
        public static string String_ErrorParameters => "{0}: the settings are incomplete.";
        public static string String_FieldSetting => "Field Settings";
        public static string String_Message400 => "Unrecognized message.";
        public static string String_Name => "Name:";
        public static string String_NewCreate => "Create New";
        public static string String_NoDataService => "{0}: the data service sent no data.";
        /// <summary>
        /// Also serves as the dialog's title; FormCreateRealTimeFlowData sets it after
        /// InitializeComponent.
        /// </summary>
        public static string String_RealTimeFlowData => "RealTimeFlowData";
        /// <summary>
        /// It holds only letters, so, like String_RealTimeFlowData, it meets the Data stub's name
        /// rule of a leading letter followed by letters, digits or underscores.
        /// </summary>
        public static string String_RealTimeFlow_TemplateData => "RealTimeFlowTemplateData";
        public static string String_RefreshInterval => "Refresh (ms):";
        public static string String_ResultField => "Target Field";
        public static string String_SaveData => "Save Data";
        public static string String_SaveMode => "Save Mode:";
        public static string String_Start => "Start";
        public static string String_Stop => "Stop";
        public static string String_SucceedConnectDataService => "Connected to the data service.";
        public static string String_TemplateDatasource => "Temporary Data";
        public static string String_TestConnect => "Test";
        public static string String_TimeField => "Time Field:";
        public static string String_Value => "Value";
    }
}
