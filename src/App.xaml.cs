/*
 * Runs the WPF application's lifetime hooks. At startup it lets only one copy run, chooses the
 * user type and button icon folder from the entry assembly's name, and loads the default
 * translations. At exit it closes the robot-side resources through Manager and waits for a reset
 * event. Any unhandled exception on the UI thread is marked handled, shown to the user in a dialog
 * and then logged.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows;
using Server;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Diagnostics.Eventing.Reader;
using System.Diagnostics.Tracing;
using System.Windows.Ink;
using Server.Events;
using System.Windows.Controls;

namespace ROBOTOOLS
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// The mutex is created already owned, and that call sets createdNew. createdNew has no
        /// initializer of its own, so that value is kept and is ready before its first read in
        /// Application_Startup.
        /// </summary>
        private static Mutex singleInstanceMutex = new Mutex(true, Unique, out createdNew);
        private const string Unique = "Robotools App";
        private static bool createdNew;

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int cmdShow);
        private const int SW_SHOWNORMAL = 1;
        private const int SW_MAXIMIZE = 3;

        private void Application_Exit(object sender, ExitEventArgs e)
        {
            Manager.Kill_ble_java_script_process();
            Manager.Close_com_port(true);
            Manager.Robot_debug_enable(true, "Application_Exit");
            Manager.Release_excel_file();
            // The shutdown calls above run in this order. Exit then blocks for at most 15000 ms
            // (15 s) until the event is signaled, and goes on either way.
            Manager.Close_app_auto_reset_event.WaitOne(15000);
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Another process already created the named mutex. The first process with this
            // process's name and a main window is shown, and this instance shuts down. If no such
            // process has a window, startup goes on as normal.
            if (!createdNew)
            {
                Process current = Process.GetCurrentProcess();
                foreach (Process process in Process.GetProcessesByName(current.ProcessName).Where(p => p.MainWindowHandle != IntPtr.Zero))
                {
                    {
                        ShowWindow(process.MainWindowHandle, 5);
                        Current.Shutdown();
                        return;
                    }
                }
            }

            // AssemblyName.ToString gives "Name, Version=…", so the text before the first comma is
            // the simple name, uppercased. For example, "MyApp.Beta" becomes "MYAPP.BETA" and
            // selects Beta. DEV is tested first, so a name containing both DEV and BETA gives
            // Development.
            string version_type = System.Reflection.Assembly.GetEntryAssembly().GetName().ToString().Split(',')[0].ToUpper();
            if (version_type.Contains("DEV"))
            {
                ViewModelBase.Button_icons_path = "C:\\RenbeLio\\Robotools\\Project\\Files\\Buttons Icon\\Beta\\";
                Manager.User_type = GlobalVariables.UserType.Development;
            }
            else if (version_type.Contains("BETA"))
            {
                ViewModelBase.Button_icons_path = "C:\\RenbeLio\\Robotools\\Project\\Files\\Buttons Icon\\Beta\\";
                Manager.User_type = GlobalVariables.UserType.Beta;
            }
            else
            {
                ViewModelBase.Button_icons_path = "C:\\RenbeLio\\Robotools\\Project\\Files\\Buttons Icon\\";
                Manager.User_type = GlobalVariables.UserType.Regular;
            }
            Manager.Load_default_app_translations();
        }

        private async void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // Handled keeps the dispatcher from ending the application. The exception is logged
            // only after the awaited dialog returns.
            e.Handled = true;
            await RobotDiagnosticTestViewModel.Instance.Open_message_dialog(GuiVariables.DialogType.Custom, "", "The process has failed. Please close and reopen the application", null, null, GlobalVariables.DialogsUserButton.Ok, GlobalVariables.DialogsUserButton.Cancel, 15, 15);
            Manager.Catch_exception(e.Exception, "App_DispatcherUnhandledException", 69, "DispatcherUnhandledException");
        }
    }
}
