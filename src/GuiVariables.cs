namespace ROBOTOOLS
{
    public static class GuiVariables
    {
        /// <summary>
        /// Custom shows the two buttons given, Ok_cancel shows Ok and Cancel, and Process shows its
        /// text while its action runs, until Close_message_dialog.
        /// </summary>
        public enum DialogType
        {
            Custom,
            Ok_cancel,
            Process
        }

        public enum ComponentState
        {
            Disable,
            Enable,
            Work
        }
    }
}
