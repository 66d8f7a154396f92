/*
 * Code-behind for a user control whose constructor only builds the content declared in its XAML
 * through InitializeComponent.
 */
using System.Windows.Controls;

namespace Lantevan.Lss.UI.Visualization.Signing.Views
{
    /// <summary>
    /// Логика взаимодействия для CertificateStatusControl.xaml
    /// </summary>
    public sealed partial class CertificateStatusControl : UserControl
    {
        public CertificateStatusControl()
        {
            InitializeComponent();
        }
    }
}
