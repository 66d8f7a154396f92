/*
 * Code-behind for the signing window, an AuthorizationWindow that only loads its XAML-defined
 * content.
 */
using Lss.UI.Common.Controls;

namespace Lss.UI.Visualization.Signing
{
    public sealed partial class SignWindow : AuthorizationWindow
    {
        public SignWindow()
        {
            InitializeComponent();
        }
    }
}
