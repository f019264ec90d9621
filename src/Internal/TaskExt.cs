/*
 * Chains work onto tasks with continuations that run synchronously on the thread that finishes the
 * antecedent. Success passes the result on; a fault calls the error handler with the first inner
 * exception and then rethrows it; a cancellation is rethrown as TaskCanceledException. Failures
 * therefore keep flowing down the chain rather than being swallowed.
 */
using System;
using System.Threading.Tasks;

namespace SELLATIX.ClientAPI.Internal
{
	internal static class TaskExt
	{
		/// <summary>
		/// Builds one already-finished task for synchronous completions, such as ObjectContent's
		/// stream write.
		/// </summary>
		static TaskExt()
		{
			var tcs = new TaskCompletionSource<object>();
			tcs.SetResult(null);
			Completed = tcs.Task;
		}

		public static Task Completed { get; private set; }

		public static Task<TOut> Then<TIn, TOut>(this Task<TIn> task, Func<TIn, TOut> func)
		{
			return SetupContinuation(task, func, e => { });
		}

		public static Task Then<T>(this Task<T> task, Action<T> action)
		{
			return SetupContinuation(task, x =>
			{
				action(x);
				return x;
			}, e => { });
		}

		public static Task Then(this Task task, Action action)
		{
			return SetupContinuation<object>(task, () =>
			{
				action();
				return null;
			}, e => { });
		}

		public static Task<T> Then<T>(this Task task, Func<T> func)
		{
			return SetupContinuation(task, func, e => { });
		}

		/// <summary>
		/// Only observes errors: the returned task still faults with the same exception after
		/// onError runs.
		/// </summary>
		public static Task Catch(this Task task, Action<Exception> onError)
		{
			return SetupContinuation<object>(task, () => null, onError);
		}

		public static Task Catch<T>(this Task<T> task, Action<Exception> onError)
		{
			return SetupContinuation(task, result => result, onError);
		}

		public static Task ThenCatch<T>(this Task<T> task, Action<T> action, Action<Exception> onError)
		{
			return SetupContinuation(task, x =>
			{
				action(x);
				return x;
			}, onError);
		}

		private static Task<T> SetupContinuation<T>(Task task, Func<T> onSuccess, Action<Exception> onError)
		{
			return task.ContinueWith(t =>
			{
				if (t.IsCanceled)
					throw new TaskCanceledException(t);

				if (t.IsFaulted)
				{
					// InnerException is the first wrapped exception; when an AggregateException
					// holds several, only that one is reported and rethrown.
					onError(t.Exception.InnerException);
					throw t.Exception.InnerException;
				}

				return onSuccess();
			}, TaskContinuationOptions.ExecuteSynchronously);
		}

		private static Task<T2> SetupContinuation<T1, T2>(Task<T1> task, Func<T1, T2> onSuccess, Action<Exception> onError)
		{
			return task.ContinueWith(t =>
			{
				if (t.IsCanceled)
					throw new TaskCanceledException(t);

				if (t.IsFaulted)
				{
					onError(t.Exception.InnerException);
					throw t.Exception.InnerException;
				}

				return onSuccess(t.Result);
			}, TaskContinuationOptions.ExecuteSynchronously);
		}
	}
}
