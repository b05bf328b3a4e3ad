// Stand-in for MahApps.Metro's dialogs, which are not served here: a dialog shows in a borderless
// window that the MetroWindow owns, centred over it, until it is hidden.
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace MahApps.Metro.Controls.Dialogs
{
    public class BaseMetroDialog : ContentControl
    {
        internal Window Host;
    }

    public static class DialogManager
    {
        public static Task ShowMetroDialogAsync(this MetroWindow window, BaseMetroDialog dialog)
        {
            if (dialog.Host == null)
            {
                dialog.Host = new Window
                {
                    Owner = window,
                    Content = dialog,
                    WindowStyle = WindowStyle.None,
                    ResizeMode = ResizeMode.NoResize,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner,
                    ShowInTaskbar = false
                };
                dialog.Host.Show();
            }
            return Task.CompletedTask;
        }

        public static Task HideMetroDialogAsync(this MetroWindow window, BaseMetroDialog dialog)
        {
            if (dialog.Host != null)
            {
                dialog.Host.Content = null;
                dialog.Host.Close();
                dialog.Host = null;
            }
            return Task.CompletedTask;
        }
    }
}
