/*
 * Shows the single message dialog over the main window and hands the caller the pressed button as
 * a task. Open first ends any dialog still open with None. It then works out the two button values
 * from the dialog type, sets the bound texts, visibilities and font sizes, shows the one reused
 * control and, if given, starts a background action. The two commands and any outside caller end
 * the dialog through Close, which takes the pending TaskCompletionSource, clears it and completes
 * it with a button. The shared state is user_answer, which is non-null only while a dialog is
 * waiting for its answer.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using GalaSoft.MvvmLight.CommandWpf;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Server;
using static Server.GlobalVariables;

namespace ROBOTOOLS
{
    /// <summary>
    /// Texts and buttons of the one message dialog, CustomDialogUserControl, which ViewModelBase
    /// opens over the main window. Opening a dialog while another is open closes the first with
    /// None.
    /// </summary>
    public class CustomDialogViewModel : ViewModelBase
    {
        private static volatile CustomDialogViewModel instance;
        private static readonly object lockObj = new object();

        private CustomDialogUserControl dialog;
        private TaskCompletionSource<DialogsUserButton> user_answer;
        /// <summary>
        /// These are the values that the first and second button commands answer with; Open sets
        /// them, and None means that button is hidden.
        /// </summary>
        private DialogsUserButton first_button;
        private DialogsUserButton second_button;

        private string title;
        private string message;
        private string first_button_text;
        private string second_button_text;
        private Visibility first_button_visibility;
        private Visibility second_button_visibility;
        private int title_font_size;
        private int message_font_size;

        public static CustomDialogViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        if (instance == null)
                        {
                            instance = new CustomDialogViewModel();
                        }
                    }
                }
                return instance;
            }
        }

        public RelayCommand First_button_command { get; set; }
        public RelayCommand Second_button_command { get; set; }

        public string Title
        {
            get { return title; }
            set { title = value; On_property_changed("Title"); }
        }

        public string Message
        {
            get { return message; }
            set { message = value; On_property_changed("Message"); }
        }

        public string First_button_text
        {
            get { return first_button_text; }
            set { first_button_text = value; On_property_changed("First_button_text"); }
        }

        public string Second_button_text
        {
            get { return second_button_text; }
            set { second_button_text = value; On_property_changed("Second_button_text"); }
        }

        public Visibility First_button_visibility
        {
            get { return first_button_visibility; }
            set { first_button_visibility = value; On_property_changed("First_button_visibility"); }
        }

        public Visibility Second_button_visibility
        {
            get { return second_button_visibility; }
            set { second_button_visibility = value; On_property_changed("Second_button_visibility"); }
        }

        public int Title_font_size
        {
            get { return title_font_size; }
            set { title_font_size = value; On_property_changed("Title_font_size"); }
        }

        public int Message_font_size
        {
            get { return message_font_size; }
            set { message_font_size = value; On_property_changed("Message_font_size"); }
        }

        private CustomDialogViewModel()
        {
            // The lambdas read the fields at the moment of the press, so each press reports the
            // buttons set by the latest Open.
            First_button_command = new RelayCommand(() => Close(first_button, "First_button_command"));
            Second_button_command = new RelayCommand(() => Close(second_button, "Second_button_command"));
        }

        /// <summary>
        /// Runs on the UI thread. Ok_cancel offers Ok and Cancel, Custom the two buttons given
        /// (None hides a button), Process no button.
        /// </summary>
        public Task<DialogsUserButton> Open(GuiVariables.DialogType dialog_type, string title, string message, string first_button_text, string second_button_text, DialogsUserButton first_button, DialogsUserButton second_button, int title_font_size, int message_font_size, Action process)
        {
            // Ending the previous dialog first completes its caller's task with None, instead of
            // leaving that task pending.
            Close(DialogsUserButton.None, "Open");
            // For example, Ok_cancel gives Ok and Cancel whatever was passed, Process gives None
            // for both, and Custom keeps the arguments.
            this.first_button = dialog_type == GuiVariables.DialogType.Ok_cancel ? DialogsUserButton.Ok : dialog_type == GuiVariables.DialogType.Process ? DialogsUserButton.None : first_button;
            this.second_button = dialog_type == GuiVariables.DialogType.Ok_cancel ? DialogsUserButton.Cancel : dialog_type == GuiVariables.DialogType.Process ? DialogsUserButton.None : second_button;
            Title = Manager.Get_app_translation(title);
            Message = Manager.Get_app_translation(message);
            // A null text falls back to the translated enum name, so a null text for the Ok button
            // shows the translation of "Ok".
            First_button_text = first_button_text ?? Manager.Get_app_translation(this.first_button.ToString());
            Second_button_text = second_button_text ?? Manager.Get_app_translation(this.second_button.ToString());
            First_button_visibility = this.first_button == DialogsUserButton.None ? Visibility.Collapsed : Visibility.Visible;
            Second_button_visibility = this.second_button == DialogsUserButton.None ? Visibility.Collapsed : Visibility.Visible;
            Title_font_size = title_font_size;
            Message_font_size = message_font_size;

            user_answer = new TaskCompletionSource<DialogsUserButton>();
            // The task is taken before the dialog shows and the action starts, because a Close
            // called from that action clears user_answer.
            Task<DialogsUserButton> answer = user_answer.Task;
            // One control is built on the first Open and reused by every later one.
            if (dialog == null) dialog = new CustomDialogUserControl();
            ((MetroWindow)Application.Current.MainWindow).ShowMetroDialogAsync(dialog);
            // The action runs on the thread pool and is not awaited; the dialog stays open until
            // something calls Close.
            if (process != null) Task.Run(process);
            return answer;
        }

        /// <summary>
        /// Runs on the UI thread: hides the open dialog, if any, and completes it with button.
        /// </summary>
        public Task Close(DialogsUserButton button, string caller)
        {
            // With no dialog open there is nothing to hide or complete, so a repeated Close does
            // nothing.
            if (user_answer == null) return Task.CompletedTask;
            TaskCompletionSource<DialogsUserButton> answer = user_answer;
            // The field is cleared before hiding, so a Close that comes again, from a second press
            // or from Open, returns at the check above.
            user_answer = null;
            try
            {
                ((MetroWindow)Application.Current.MainWindow).HideMetroDialogAsync(dialog);
            }
            catch (Exception ex)
            {
                // A failed hide is only logged; the caller's task is still completed below.
                Manager.Catch_exception(ex, caller);
            }
            answer.TrySetResult(button);
            return Task.CompletedTask;
        }
    }
}
