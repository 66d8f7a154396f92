namespace Lss.UI.Visualization.RequestSourceAuthorization
{
    using Lss.UI.Common.Controls;

    /// <summary>
    /// Логика взаимодействия для SourceAuthorizationWindow.xaml
    /// </summary>
    /// <remarks>
    /// Окно авторизации от имени источника криптографической операции.
    /// </remarks>
    public sealed partial class SourceAuthorizationWindow : AuthorizationWindow
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        public SourceAuthorizationWindow()
        {
            this.InitializeComponent();
        }
    }
}
