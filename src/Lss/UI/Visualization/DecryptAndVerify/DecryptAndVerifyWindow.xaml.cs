/*
 * Code-behind for the decrypt-and-verify dialog; access decisions close it through
 * AuthorizationWindow.
 */
using Lss.UI.Common.Controls;

namespace Lss.UI.Visualization.DecryptAndVerify
{
  public partial class DecryptAndVerifyWindow : AuthorizationWindow
  {
    public DecryptAndVerifyWindow()
    {
      InitializeComponent();
    }
  }
}
