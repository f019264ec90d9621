using JetBrains.Annotations;

namespace SELLATIX.ClientAPI
{
    /// <summary>
    /// Disconnected is 0, so it is the default and initial state. Reconnecting follows a loss of
    /// connection.
    /// </summary>
    [PublicAPI]
    public enum SellatixConnectionState
    {
        /// <summary>
        /// Подключение отсутствует, первоначальное состояние.
        /// </summary>
        [PublicAPI]
        Disconnected = 0x00,

        /// <summary>
        /// Установка соединения с потоком данных.
        /// </summary>
        [PublicAPI]
        Connecting,

        /// <summary>
        /// Потеря соединения, переход в состояние переподключения.
        /// </summary>
        [PublicAPI]
        Reconnecting,

        /// <summary>
        /// Состояние подключено.
        /// </summary>
        [PublicAPI]
        Connected
    }
}
