/*
 * Carries the previous and the new feed connection state for FeedConnectionStateChanged in
 * readonly fields, so the values cannot change after construction.
 */
using JetBrains.Annotations;
using System;

namespace SELLATIX.ClientAPI
{
    /// <summary>
    /// Data for SellatixConnection.FeedConnectionStateChanged event.
    /// </summary>
    /// <seealso cref="SellatixConnection.FeedConnectionStateChanged"/>
    [PublicAPI]
    public sealed class SellatixConnectionStateChangeArgs : EventArgs
    {
        private readonly SellatixConnectionState oldState;
        private readonly SellatixConnectionState newState;

        /// <summary>
        /// Internal, so only this assembly creates it. SellatixConnection builds one only after its
        /// setter sees a changed value, so the two states it passes differ.
        /// </summary>
        internal SellatixConnectionStateChangeArgs(SellatixConnectionState oldState, SellatixConnectionState newState)
        {
            this.oldState = oldState;
            this.newState = newState;
        }

        [PublicAPI]
        public SellatixConnectionState OldState
        {
            [System.Diagnostics.DebuggerStepThrough]
            get => oldState;
        }

        [PublicAPI]
        public SellatixConnectionState NewState
        {
            [System.Diagnostics.DebuggerStepThrough]
            get => newState;
        }
    }
}
