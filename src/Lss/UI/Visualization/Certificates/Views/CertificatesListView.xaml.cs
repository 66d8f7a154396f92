/*
 * Code-behind for the user control that shows the certificate list; its data comes from the bound
 * view model.
 */
using System.Windows.Controls;

namespace Lss.UI.Visualization.Certificates.Views
{
  public sealed partial class CertificatesListView : UserControl
  {
    public CertificatesListView()
    {
      InitializeComponent();
    }
  }
}
