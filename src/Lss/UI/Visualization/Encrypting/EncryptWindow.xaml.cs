namespace Lss.UI.Visualization.Encrypting
{
    using Lss.UI.Common.Controls;

    /// <summary>
    /// Логика взаимодействия для EncryptWindow.xaml
    /// </summary>
    /// <remarks>
    /// Окно для просмотра сведений об операции зашифрования.
    /// </remarks>
    public sealed partial class EncryptWindow : AuthorizationWindow
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        public EncryptWindow()
        {
            this.InitializeComponent();
        }
    }
}
