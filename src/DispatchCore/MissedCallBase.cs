using System;

using TurboVUi;
using SelvoRix;

namespace DispatchCore
{
	/// <summary>
	/// One entry of the missed-call list: the last call from its source and how many calls from
	/// that source were missed.
	/// </summary>
	public abstract class MissedCall
	{
		int numberOfCalls = 1;

		public MissedCall( AudioHistoryEventV2 audioEvent ) {
			AudioEvent = audioEvent;
		}

		public AudioHistoryEventV2 AudioEvent {
			get;
			private set;
		}

		/// <summary>
		/// Another call from the same source: it becomes the entry's call and is counted.
		/// </summary>
		public void UpdateAudioEvent( AudioHistoryEventV2 audioEvent ) {
			AudioEvent = audioEvent;
			numberOfCalls++;
		}

		/// <summary>
		/// The source's calls were dealt with: none is counted as missed any more.
		/// </summary>
		public void Reset() {
			numberOfCalls = 0;
		}

		/// <summary>
		/// " (3)" for three calls; empty for a single call.
		/// </summary>
		public string GetNumberOfCallsFormatted() {
			return numberOfCalls > 1 ? " (" + numberOfCalls + ")" : "";
		}

		public abstract bool HasSameSourceAs( MissedCall missedCall );

		/// <summary>
		/// The user the subscriber list shows for this entry, its name with the call count.
		/// </summary>
		public abstract User GetSubscriberListUser();

		/// <summary>
		/// Calls the source back; false when it cannot be reached.
		/// </summary>
		public abstract bool BeginCall( PTTSource pttSource, DispatchController controller, bool transmitAfterDekey, bool waitForFreeChannel, Byte[] preAudioData );
	}
}
