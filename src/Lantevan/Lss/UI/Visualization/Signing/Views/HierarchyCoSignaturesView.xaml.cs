/*
 * Code-behind for a user control; the constructor only calls InitializeComponent to build the
 * content declared in its XAML.
 */
using System.Windows.Controls;

namespace Lantevan.Lss.UI.Visualization.Signing.Views
{
    /// <summary>
    /// Логика взаимодействия для HierarchyCoSignaturesView.xaml
    /// </summary>
    public sealed partial class HierarchyCoSignaturesView : UserControl
    {
        public HierarchyCoSignaturesView()
        {
            InitializeComponent();
        }
    }
}
