/*
 * Contracts for live data. A listener receives Add, Update and Remove calls keyed by ticker and
 * row id, plus EndOfStream and Reset for a whole ticker. A subscription exposes its ticker and is
 * ended by Dispose.
 */
using JetBrains.Annotations;
using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace SELLATIX.ClientAPI.DataFeed
{
    [PublicAPI]
    public interface ISubscriptionListener<in T>
    {
        [PublicAPI]
        void Add(string ticker, string id, T row);

        [PublicAPI]
        void Update(string ticker, string id, T row);

        [PublicAPI]
        void Remove(string ticker, string id);

        [PublicAPI]
        void EndOfStream(string ticker);

        [PublicAPI]
        void Reset(string ticker);
    }


    [PublicAPI]
    public interface ISubscription<out T> : IDisposable
        where T : class
    {
        [PublicAPI, NotNull]
        string Ticker { [DebuggerStepThrough] get; }
    }


    /// <summary>
    /// The filter may be null. UpdateAsync takes a replacement filter, which may also be null.
    /// </summary>
    [PublicAPI]
    public interface ISubscription<out T, TFilter> : ISubscription<T>, IDisposable
        where T : class
        where TFilter : class
    {
        [PublicAPI, CanBeNull]
        TFilter Filter { [DebuggerStepThrough] get; }

        [PublicAPI]
        bool SupportsUpdate { [DebuggerStepThrough] get; }

        [PublicAPI]
        Task UpdateAsync([CanBeNull] TFilter filter);
    }
}
