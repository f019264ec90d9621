/*
 * Event data for an authentication state change, holding the previous and the new AuthState. Both
 * are fixed at construction and exposed read-only.
 */
namespace SELLATIX.ClientAPI {
	using System;
	using System.Diagnostics;
	using JetBrains.Annotations;

	[PublicAPI]
	public sealed class AuthStateChangeArgs : EventArgs {
		readonly AuthState oldState;
		readonly AuthState newState;

		/// <summary>
		/// Internal, so only code in this assembly can create these arguments.
		/// </summary>
		internal AuthStateChangeArgs(AuthState oldState, AuthState newState) {
			this.oldState = oldState;
			this.newState = newState;
		}

		[PublicAPI]
		public AuthState OldState {
			[DebuggerStepThrough]
			get {
				return oldState;
			}
		}

		[PublicAPI]
		public AuthState NewState {
			[DebuggerStepThrough]
			get {
				return newState;
			}
		}
	}
}
