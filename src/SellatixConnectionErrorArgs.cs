/*
 * Event data carrying the exception behind a connection error. It is set once inside this assembly
 * and can only be read afterwards.
 */
namespace SELLATIX.ClientAPI {
	using System;
	using System.Diagnostics;
	using JetBrains.Annotations;

	[PublicAPI]
	public sealed class SellatixConnectionErrorArgs : EventArgs {
		readonly Exception exception;

		internal SellatixConnectionErrorArgs(Exception exception) {
			this.exception = exception;
		}

		[PublicAPI]
		public Exception Exception {
			[DebuggerStepThrough]
			get {
				return exception;
			}
		}
	}
}
