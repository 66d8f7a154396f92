namespace Lss.UI.Visualization.Encrypting
{
    using Lss.UI.Common.Controls;

    /// <summary>
    /// Логика взаимодействия для DecryptWindow.xaml
    /// </summary>
    /// <remarks>
    /// Окно для просмотра сведений об операции расшифрования.
    /// </remarks>
    public sealed partial class DecryptWindow : AuthorizationWindow
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        public DecryptWindow()
        {
            this.InitializeComponent();
        }
    }
}
