namespace Lss.UI.Visualization.SigningAndEncrypting
{
    using Lss.UI.Common.Controls;

    /// <summary>
    /// Логика взаимодействия для SignAndEncrypWindow.xaml
    /// </summary>
    /// <remarks>
    /// Окно для просмотра сведений об операции подписывания и зашифрования файла на несколько адресатов.
    /// </remarks>
    public partial class SignAndEncrypWindow : AuthorizationWindow
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        public SignAndEncrypWindow ()
        {
            this.InitializeComponent();
        }
    }
}
