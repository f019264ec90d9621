using JetBrains.Annotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace SELLATIX.ClientAPI.Documents
{
    /// <summary>
    /// <para>Операция над документом.</para>
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    [PublicAPI]
    public enum DocumentOperation
    {
        /// <summary>
        /// Создать
        /// </summary>
        [EnumMember(Value = "create")]
        Create,
        /// <summary>
        /// Доступные операции
        /// </summary>
        [EnumMember(Value = "get_allowed_operation")]
        GetAllowedOperations,
        /// <summary>
        /// Получить
        /// </summary>
        [EnumMember(Value = "get")]
        Get,
        /// <summary>
        /// Заблокировать
        /// </summary>
        [EnumMember(Value = "lock")]
        Lock,
        /// <summary>
        /// Разблокировать
        /// </summary>
        [EnumMember(Value = "unlock")]
        Unlock,
        /// <summary>
        /// Обновить
        /// </summary>
        [EnumMember(Value = "update")]
        Update,
        /// <summary>
        /// Удалить
        /// </summary>
        [EnumMember(Value = "delete")]
        Delete,
        /// <summary>
        /// Уничтожить
        /// </summary>
        [EnumMember(Value = "destroy")]
        Destroy,
        /// <summary>
        /// Восстановить
        /// </summary>
        [EnumMember(Value = "restore")]
        Restore,
        /// <summary>
        /// Послать
        /// </summary>
        [EnumMember(Value = "send")]
        Send,
        /// <summary>
        /// Подписать
        /// </summary>
        [EnumMember(Value = "sign")]
        Sign,
        /// <summary>
        /// Визировать
        /// </summary>
        [EnumMember(Value = "vise")]
        Vise,
        /// <summary>
        /// Отменить
        /// </summary>
        [EnumMember(Value = "cancel")]
        Cancel,
        /// <summary>
        /// Принять
        /// </summary>
        [EnumMember(Value = "accept")]
        Accept,
        /// <summary>
        /// Сматчить
        /// </summary>
        [EnumMember(Value = "match")]
        Match,
        /// <summary>
        /// Завершить
        /// </summary>
        [EnumMember(Value = "terminate")]
        Terminate,
        /// <summary>
        /// Применить шаблон
        /// </summary>
        [EnumMember(Value = "apply_template")]
        ApplyTemplate,
        /// <summary>
        /// Ответить
        /// </summary>
        [EnumMember(Value = "reply")]
        Reply,
        /// <summary>
        /// Архивировать
        /// </summary>
        [EnumMember(Value = "archive")]
        Archive,
        /// <summary>
        /// Восстановить из архива
        /// </summary>
        [EnumMember(Value = "restore_from_archive")]
        RestoreFromArchive,
        /// <summary>
        /// Контрагент
        /// </summary>
        [EnumMember(Value = "get_contractor")]
        GetContractor,
        /// <summary>
        /// Скопировать
        /// </summary>
        [EnumMember(Value = "copy")]
        Copy,
        /// <summary>
        /// Создать на базе
        /// </summary>
        [EnumMember(Value = "create_on_base")]
        CreateOnBase,
        /// <summary>
        /// Проверить
        /// </summary>
        [EnumMember(Value = "validate")]
        Validate,
        /// <summary>
        /// Начать корректировку
        /// </summary>
        [EnumMember(Value = "start_amend")]
        StartAmend,
        /// <summary>
        /// Начать корректировку заново
        /// </summary>
        [EnumMember(Value = "restart_amend")]
        RestartAmend,
        /// <summary>
        /// Завершить корректировку
        /// </summary>
        [EnumMember(Value = "complete_amend")]
        CompleteAmend,
        /// <summary>
        /// Отменить корректировку
        /// </summary>
        [EnumMember(Value = "cancel_amend")]
        CancelAmend,
        /// <summary>
        /// Предложить досрочное завершение
        /// </summary>
        [EnumMember(Value = "start_termination")]
        StartTermination,
        /// <summary>
        /// Завершить досрочно
        /// </summary>
        [EnumMember(Value = "complete_termination")]
        CompleteTermination,
        /// <summary>
        /// Отменить запрос на завершение
        /// </summary>
        [EnumMember(Value = "cancel_termination")]
        CancelTermination,
        /// <summary>
        /// Начать отчет об исполнении
        /// </summary>
        [EnumMember(Value = "start_execution_report")]
        StartExecutionReport,
        /// <summary>
        /// Завершить отчет об исполнении
        /// </summary>
        [EnumMember(Value = "complete_execution_report")]
        CompleteExecutionReport,
        /// <summary>
        /// Отменить отчет об исполнении
        /// </summary>
        [EnumMember(Value = "cancel_execution_report")]
        CancelExecutionReport,
        /// <summary>
        /// История
        /// </summary>
        [EnumMember(Value = "history_get")]
        GetHistory,
        /// <summary>
        /// Сравнить ревизии
        /// </summary>
        [EnumMember(Value = "compare_revisions")]
        CompareRevisions
    }
}
