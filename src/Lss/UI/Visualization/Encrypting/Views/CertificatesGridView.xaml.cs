namespace Lss.UI.Visualization.Encrypting.Views
{
    using Lss.UI.Common.Controls;
    using System.Windows.Controls;

    /// <summary>
    /// Логика взаимодействия для CertificatesGridView.xaml
    /// </summary>
    /// <remarks>
    /// Представление с информацией о зашифровании.
    /// </remarks>
    public partial class CertificatesGridView : UserControl
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        public CertificatesGridView()
        {
            InitializeComponent();
        }
    }
}
