/*
 * Builds the main window from its XAML, then binds it to the view model's static Instance member.
 */
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls.Dialogs;
using OpenCvSharp.Extensions;
using OpenCvSharp;

namespace ROBOTOOLS
{
    public partial class MainWindow
    {  
        public MainWindow()
        {
            InitializeComponent();
            DataContext = MainWindowViewModel.Instance;
        }
    }
}
