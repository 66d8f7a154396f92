/*
 * Signing-check window on the AuthorizationWindow base; its constructor loads the window's XAML
 * content.
 */
using Lss.UI.Common.Controls;

namespace Lss.UI.Visualization.Signing
{
    public sealed partial class SignCheckWindow : AuthorizationWindow
    {
        public SignCheckWindow()
        {
            InitializeComponent();
        }
    }
}
