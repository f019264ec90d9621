using JetBrains.Annotations;

namespace SELLATIX.ClientAPI
{
    /// <summary>
    /// Коды ошибок
    /// </summary>
    [PublicAPI]
    public static class ErrorCodes
    {
        /// <summary>
        /// Внутренняя ошибка.
        /// </summary>
        [PublicAPI]
        public const string E_INTERNAL_ERROR = "E_INTERNAL_ERROR";

        /// <summary>
        /// Не авторизован.
        /// </summary>
        [PublicAPI]
        public const string E_NOT_AUTHORIZED = "E_NOT_AUTHORIZED";

        /// <summary>
        /// Не найден объект / документ
        /// </summary>
        [PublicAPI]
        public const string E_NOT_FOUND = "E_NOT_FOUND";

        /// <summary>
        /// Операция не поддерживается.
        /// </summary>
        [PublicAPI]
        public const string E_NOT_SUPPORTED = "E_NOT_SUPPORTED";

        /// <summary>
        /// Недостаточно прав на доступ к операции.
        /// </summary>
        [PublicAPI]
        public const string E_FORBIDDEN = "E_FORBIDDEN";

        /// <summary>
        /// Ошибка в запросе. 
        /// </summary>
        [PublicAPI]
        public const string E_INVALID_REQUEST = "E_INVALID_REQUEST";

        /// <summary>
        /// Объект занят
        /// </summary>
        [PublicAPI]
        public const string E_OBJECT_IS_IN_USE = "E_OBJECT_IS_IN_USE";

        /// <summary>
        /// Осуществляется попытка операции над документом, но вероятно этот документ уже был изменен. 
        /// </summary>
        [PublicAPI]
        public const string E_OUTDATED_REVISION = "E_OUTDATED_REVISION";

        /// <summary>
        /// Данное действие не разрешено. 
        /// </summary>
        [PublicAPI]
        public const string E_ACTION_UNAVAILABLE = "E_ACTION_UNAVAILABLE";

        /// <summary>
        /// Попытка разблокировать документ, который не блокирован
        /// </summary>
        [PublicAPI]
        public const string E_NOT_LOCKED = "E_NOT_LOCKED";

        /// <summary>
        /// Неверный аргумент. 
        /// </summary>
        [PublicAPI]
        public const string E_INVALID_ARGUMENT = "E_INVALID_ARGUMENT";

        /// <summary>
        /// Неверная операция. 
        /// </summary>
        [PublicAPI]
        public const string E_INVALID_OPERATION = "E_INVALID_OPERATION";

        /// <summary>
        /// Документ заблокирован. 
        /// </summary>
        [PublicAPI]
        public const string E_LOCKED = "E_LOCKED";

        /// <summary>
        /// Нарушение лимита. 
        /// </summary>
        [PublicAPI]
        public const string E_BREAKS_LIMIT = "E_BREAKS_LIMIT";

        /// <summary>
        /// Операция не может быть выполнена.
        /// </summary>
        [PublicAPI]
        public const string E_OPERATION_FAILED = "E_OPERATION_FAILED";

        /// <summary>
        /// Неверная подпись. 
        /// </summary>
        [PublicAPI]
        public const string E_MALFORMED_SIGNATURE = "E_INVALID_SIGNATURE";

        /// <summary>
        /// Ошибка при создании сертификата
        /// </summary>
        [PublicAPI]
        public const string E_INVALID_CERTIFICATE = "E_INVALID_CERTIFICATE";

        /// <summary>
        /// Ошибка при удалении сертификата, возможно, на него есть ссылки
        /// </summary>
        [PublicAPI]
        public const string E_CERTIFICATE_COULDNT_BE_DELETED = "E_CERTIFICATE_COULDNT_BE_DELETED";

        /// <summary>
        /// Биржа не активна
        /// </summary>
        [PublicAPI]
        public const string E_SYSTEM_OFFLINE = "E_SYSTEM_OFFLINE";

        /// <summary>
        /// Недействительная валюта или курс для неё не был установлен
        /// </summary>
        [PublicAPI]
        public const string E_INVALID_CURRENCY = "E_INVALID_CURRENCY";

        /// <summary>
        /// Номинал вне допустимого диапазона
        /// </summary>
        [PublicAPI]
        public const string E_NOMINAL_OUT_OF_RANGE = "E_NOMINAL_OUT_OF_RANGE";

        /// <summary>
        /// Превышен лимит числа учетных записей бэк-офиса
        /// </summary>
        [PublicAPI]
        public const string E_BACK_OFFICER_LIMIT_REACHED = "E_BACK_OFFICER_LIMIT_REACHED";

        /// <summary>
        /// На сервере обнаружена взаимоблокировка
        /// </summary>
        [PublicAPI]
        public const string E_DEADLOCK = "E_DEADLOCK";

        /// <summary>
        /// Подписка уже сделана
        /// </summary>
        [PublicAPI]
        public const string E_ALREADY_SUBSCRIBED = "E_ALREADY_SUBSCRIBED";

        /// <summary>
        /// Подписки нет
        /// </summary>
        [PublicAPI]
        public const string E_NOT_SUBSCRIBED = "E_NOT_SUBSCRIBED";

        /// <summary>
        /// Недопустимое рабочее время.
        /// </summary>
        [PublicAPI]
        public const string E_BAD_WORK_TIME = "E_BAD_WORK_TIME";

        /// <summary>
        /// Неизвестный тип инструмента.
        /// </summary>
        [PublicAPI]
        public const string E_UNKNOWN_TYPE_OF_INSTRUMENT = "E_UNKNOWN_TYPE_OF_INSTRUMENT";

        /// <summary>
        /// Срок займа не может быть удален.
        /// </summary>
        [PublicAPI]
        public const string E_LOAN_TERM_COULDNT_BE_DELETED = "E_LOAN_TERM_COULDNT_BE_DELETED";

        /// <summary>
        /// Истек refresh token.
        /// </summary>
        [PublicAPI]
        public const string E_INVALID_REFRESH_TOKEN = "E_INVALID_REFRESH_TOKEN";
    }
}
