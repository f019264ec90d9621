using JetBrains.Annotations;

namespace SELLATIX.ClientAPI.Documents.Validation
{
    /// <summary>
    /// Стандартные ошибки валидации
    /// </summary>
    public static class ValidationErrors
    {
        /// <summary>
        /// Параметр ссылается на сущность, которая уже указана в другом параметре.
        /// </summary>
        public const string E_DUPLICATE_ID = "E_DUPLICATE_ID";

        /// <summary>
        /// Значение параметра уже указано в другом месте.
        /// </summary>
        public const string E_DUPLICATE_VALUE = "E_DUPLICATE_VALUE";

        /// <summary>
        /// Параметр не допускается.
        /// </summary>
        public const string E_NOT_ALLOWED = "E_NOT_ALLOWED";

        /// <summary>
        /// Параметр обязателен к указанию. 
        /// </summary>
        [UsedImplicitly]
        public const string E_REQUIRED = "E_REQUIRED";


        /// <summary>
        /// Превышено допустимое число символов строки.
        /// </summary>
        [UsedImplicitly] public const string E_MAX_LENGTH = "E_MAX_LENGTH";

        /// <summary>
        /// Требует минимального числа символов строки
        /// </summary>
        [UsedImplicitly] public const string E_MIN_LENGTH = "E_MIN_LENGTH";

        /// <summary>
        /// Значение выходит за допустимый диапазон
        /// </summary>
        [UsedImplicitly] public const string E_RANGE = "E_RANGE";

        /// <summary>
        /// Значение не ссылается на существующую запись
        /// </summary>
        public const string E_INVALID_ID = "E_INVALID_ID";

        /// <summary>
        /// Недопустимое значение. 
        /// </summary>
        public const string E_INVALID_VALUE = "E_INVALID_VALUE";

        /// <summary>
        /// Текст содержит некорректный XML
        /// </summary>
        public const string E_MALFORMED_XML = "E_MALFORMED_XML";
    }
}
