// Stand-in for MahApps.Metro, which is not served here: a MetroWindow is a plain Window.
using System.Windows;

namespace MahApps.Metro.Controls
{
    public class MetroWindow : Window
    {
    }
}
