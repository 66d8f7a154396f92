namespace Lss.UI.Visualization.RequestSourceAuthorization
{
    using System;
    using Lantevan.Lss.Common.DotNet4Emulation;
    using Lantevan.Lss.Logic.Authorization.ByPass;
    using Lss.UI.Common.Mvvm;

    /// <summary>
    /// Класс - модель представления для окна авторизации от имени источника криптографической операции.
    /// </summary>
    /// <remarks>
    /// Предоставляет пользователю возможность авторизовать вызов каждой отдельной операции от 
    /// имени некоторого источника (сайта).
    /// </remarks>
    public sealed class SourceAuthorizationWindowViewModel : ViewModelWithDesignData
    {
        /// <summary>
        /// Шаблон для текста авторизации.
        /// </summary>
        private const string AuthorizationTextTemplate =
            "{0} запрашивает разрешение на выполнение криптографической операции.";

        /// <summary>
        /// Оператор запрашиваемой операции.
        /// </summary>
        private readonly Lantevan.Lss.Logic.IOperationAccessor operationAccessor;
        
        /// <summary>
        /// Текст авторизации.
        /// </summary>
        private string authorizationText;

        /// <summary>
        /// Запомнить выбор пользователя для этого сайта.
        /// </summary>
        private bool saveChoice;

        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public SourceAuthorizationWindowViewModel()
        {
        }

        /// <summary>
        /// Конструктор для окна авторизации от имени источника криптографической операции.
        /// </summary>
        /// <param name="operationAccessor">Оператор запрашиваемой операции.</param>
        public SourceAuthorizationWindowViewModel(Lantevan.Lss.Logic.IOperationAccessor operationAccessor)
        {
            this.operationAccessor = operationAccessor;
            InitCommands();
        }

        /// <summary>
        /// Текст авторизации.
        /// </summary>
        public string AuthorizationText
        {
            get
            {
                return this.authorizationText;
            }

            set
            {
                if (value == this.authorizationText)
                {
                    return;
                }

                this.authorizationText = value;
                Notify(() => this.AuthorizationText);
            }
        }

        /// <summary>
        /// Отказать в авторизации.
        /// </summary>
        public Command DenyAccessCommand { get; private set; }

        /// <summary>
        /// Предоставить авторизацию.
        /// </summary>
        public Command GrantAccessCommand { get; private set; }

        /// <summary>
        /// Запомнить выбор пользователя для этого сайта.
        /// </summary>
        public bool SaveChoice 
        {
            get
            {
                return this.saveChoice;
            }

            set
            {
                if (value == this.saveChoice)
                {
                    return;
                }

                this.saveChoice = value;
                Notify(() => this.SaveChoice);
            }
        }

        /// <summary>
        /// Задать источник запроса.
        /// </summary>
        /// <param name="website">Информация о сайте - источнике запроса.</param>
        public void SetSource(Website website)
        {
            if (website == null || StringUtils.IsNullOrWhiteSpace(website.Host))
            {
                throw new ArgumentException("Не задан источник запроса.");
            }

            SetTextBySource(website.Host);
        }

        /// <summary>
        /// Заполняет заранее неизвестное значение данными для дизайнера.
        /// </summary>
        protected override void FillDesignTimeData()
        {
            this.AuthorizationText = string.Format(
                AuthorizationTextTemplate, UpperFirstLetter("portal.example"));
        }

        /// <summary>
        /// Инициализирует команды.
        /// </summary>
        private void InitCommands()
        {
            GrantAccessCommand = new Command(x => operationAccessor.GrantAccess());
            DenyAccessCommand = new Command(x => operationAccessor.DenyAccess());
        }

        /// <summary>
        /// Устанавливает текст авторизации.
        /// </summary>
        /// <param name="source">Источник.</param>
        private void SetTextBySource(string source)
        {
            AuthorizationText = string.Format(AuthorizationTextTemplate, UpperFirstLetter(source));
        }

        /// <summary>
        /// Сделать первую букву строки большой.
        /// </summary>
        /// <param name="source">Исходная строка.</param>
        /// <returns>Изменённая строка.</returns>
        private string UpperFirstLetter(string source)
        {
            var firstLetter = source[0];
            if (Char.IsUpper(firstLetter))
            {
                return source;
            }

            var restLetters = source.Remove(0, 1);
            var upperFirstLetter = firstLetter.ToString().ToUpper();
            return restLetters.Insert(0, upperFirstLetter);
        }
    }
}
