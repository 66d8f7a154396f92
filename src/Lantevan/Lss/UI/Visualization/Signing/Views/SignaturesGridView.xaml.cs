/*
 * Code-behind for the signatures grid user control; it only loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace Lantevan.Lss.UI.Visualization.Signing.Views
{
    public sealed partial class SignaturesGridView : UserControl
    {
        public SignaturesGridView()
        {
            InitializeComponent();
        }
    }
}
