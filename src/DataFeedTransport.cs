using JetBrains.Annotations;
using System;

namespace SELLATIX.ClientAPI
{
    /// <summary>
    /// <para>Определяет тип транспорта библиотеки для соединения обмена данными в режиме реального времени.</para>
    /// <para>Значение All включает все транспорты.</para>
    /// </summary>
    [Flags, PublicAPI]
    public enum DataFeedTransport
    {
        [PublicAPI]
        None = 0,

        [PublicAPI]
        LongPolling = 1,

        [PublicAPI]
        ServerSentEvents = 2,

        [PublicAPI]
        WebSockets = 4,

        /// <summary>
        /// All sets the low 28 bits, so it covers every defined transport. For example, All &amp;
        /// WebSockets == 4.
        /// </summary>
        [PublicAPI]
        All = 0x0fffffff
    }
}
