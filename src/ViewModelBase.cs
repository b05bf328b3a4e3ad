using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using Server;
using static Server.GlobalVariables;

namespace ROBOTOOLS
{
    /// <summary>
    /// Base of every view model: change notification, the state of the robot link, and the message
    /// dialog shown over the main window.
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged
    {
        public static string Button_icons_path { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public void On_property_changed(string property_name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property_name));
        }

        public bool Robot_connected
        {
            get { return Manager.Robot_connected; }
        }

        public RobotType Connected_robot_type
        {
            get { return Manager.Robot_api.Robot_type; }
        }

        public Task<DialogsUserButton> Open_message_dialog(GuiVariables.DialogType dialog_type, string title, string message)
        {
            return Open_message_dialog(dialog_type, title, message, null, null, DialogsUserButton.Ok, DialogsUserButton.Cancel, 15, 15, null);
        }

        public Task<DialogsUserButton> Open_message_dialog(GuiVariables.DialogType dialog_type, string title, string message, string first_button_text, string second_button_text, DialogsUserButton first_button, DialogsUserButton second_button, int title_font_size, int message_font_size)
        {
            return Open_message_dialog(dialog_type, title, message, first_button_text, second_button_text, first_button, second_button, title_font_size, message_font_size, null);
        }

        /// <summary>
        /// Shows the dialog and completes with the button that the user pressed, or with None when
        /// Close_message_dialog closes it. A null button text shows the button's own name;
        /// process, if given, runs on a background thread while the dialog is open.
        /// </summary>
        public Task<DialogsUserButton> Open_message_dialog(GuiVariables.DialogType dialog_type, string title, string message, string first_button_text, string second_button_text, DialogsUserButton first_button, DialogsUserButton second_button, int title_font_size, int message_font_size, Action process)
        {
            return Application.Current.Dispatcher.Invoke(() => CustomDialogViewModel.Instance.Open(dialog_type, title, message, first_button_text, second_button_text, first_button, second_button, title_font_size, message_font_size, process));
        }

        public Task Close_message_dialog(string caller)
        {
            return Application.Current.Dispatcher.Invoke(() => CustomDialogViewModel.Instance.Close(DialogsUserButton.None, caller));
        }
    }
}
