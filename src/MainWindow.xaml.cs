using System.Windows;

namespace StreamChaosDesktop;

/// <summary>The app's main window.</summary>
public partial class MainWindow : Window
{
    public MainWindow()
    {
        InitializeComponent();
    }
}
