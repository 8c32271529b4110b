using System;
using System.Collections.Generic;
using SelvoRix;

namespace DispatchCore
{
	/// <summary>
	/// Holds at most MissedCallListSize calls, one per source; a repeat call from a listed source
	/// updates that entry instead of adding a row.
	/// </summary>
	public class MissedCallManager
	{
		public event Action<MissedCall> OnListItemChange;
		public event Action OnListChange;
		public event Action OnSelectedItemChange;

		public bool Enabled { get; set; } = true;
		public bool AllowAnalogCalls { get; set; } = true;
		public bool AllowDigitalPrivateCalls { get; set; } = true;
		public bool AllowDigitalGroupCalls { get; set; } = true;
		public MissedCallSortOrder ListSortOrder { get; set; } = MissedCallSortOrder.EarliestFirst;

		/// <summary>
		/// Also used as the lock object for every list access; events are raised outside the lock
		/// except during removal.
		/// </summary>
		List<MissedCall> callList = new List<MissedCall>();
		int callListMaxSize = 20;

		MissedCall selectedMissedCall = null;

		public MissedCallManager() {
			// Goes through the property so the cap is applied the same way as any later change.
			MissedCallListSize = 20;
		}

		public void ClearAll() {
			lock (callList) {
				callList.Clear();
				selectedMissedCall = null;
			}
			OnListChange?.Invoke();
		}

		public int MissedCallListSize {
			get { return callListMaxSize; }
			set {
				callListMaxSize = value;
				// Lowering the cap drops the oldest entries at once, e.g. 20 entries and a cap of
				// 5 leaves the 5 newest.
				TrimListIfTooLarge();
			}
		}

		//---------------------------------------------------------------------
		// Add or Remove
		//---------------------------------------------------------------------

		public bool AddDigitalMissedCall( TurboVUi.User user, TurboVUi.AudioHistoryEventV2 audioEvent ) {
			if( user == null ) throw new ArgumentNullException( "user" );
			if( audioEvent == null ) throw new ArgumentNullException( "audioEvent" );
			// A user id of zero is never recorded as a missed call.
			if( user.id == 0 )  {
				return false;
			}
			if( AllowDigitalGroupCalls ) {
				// A nonzero toGroup marks a group call, zero a private call; each kind is gated by
				// its own flag.
				if( audioEvent.toGroup != 0 ) {
					return AddMissedCall(new DigitalMissedCall(user, audioEvent));
				}
			}

			if(AllowDigitalPrivateCalls) {
				if( audioEvent.toGroup == 0 ) {
					return AddMissedCall(new DigitalMissedCall(user, audioEvent));
				}
			}
			return false;
		}

		public bool AddAnalogMissedCall( TurboVUi.TurboVUi_Gateway_Client client, TurboVUi.AudioHistoryEventV2 audioEvent ) {
			if( client == null ) throw new ArgumentNullException( "client" );
			if( audioEvent == null ) throw new ArgumentNullException( "audioEvent" );

			if(AllowAnalogCalls) {
				return AddMissedCall(new AnalogMissedCall(client, audioEvent));
			}
			return false;
		}

		bool AddMissedCall( MissedCall missedCall ) {
			if( missedCall == null ) throw new ArgumentNullException( "missedCall" );
			if( !Enabled ) {
				return false;
			}

			// The lookup and the insert take the lock separately, so two adds of the same source
			// at once can both insert.
			MissedCall existingCall = GetMissedCallWithSameSource( missedCall );
			if( existingCall == null ) {
				lock(callList) {
					if( ListSortOrder == MissedCallSortOrder.EarliestFirst ) {
						callList.Add( missedCall );
					} else {
						callList.Insert( 0, missedCall );
					}
				}
				TrimListIfTooLarge();
				OnListItemChange?.Invoke(missedCall);
				OnListChange?.Invoke();
				// Selection is only filled in when nothing is selected, so a new call never moves
				// an existing selection.
				if( SelectedMissedCall == null ) {
					SelectFirstItem();
				}
				return true;
			} else {
				existingCall.UpdateAudioEvent( missedCall.AudioEvent );
				OnListItemChange?.Invoke( existingCall );
				OnListChange?.Invoke();
				// Returns false for a merged repeat even though the list changed, so callers can
				// tell a new entry from an update.
				return false;
			}
		}

		MissedCall GetMissedCallWithSameSource( MissedCall missedCall ) {
			lock(callList) {
				foreach( MissedCall smsg in callList ) {
					if( smsg.HasSameSourceAs(missedCall) ) {
						return smsg;
					}
				}
			}
			return null;
		}

		// yes, you must provide some good values in the HistoryEvent, otherwise nothing will match (except
		// items created with your own default constructer under sharp-dispatch). The second parameter isn't
		// matched by MissedCallDigitalPrivate, so you could use default constructor or provide a valid value.
		// Similar behavior for analog. The first parameter passed to MissedCallDigitalPrivate in order to
		// specify digital private call does use the IsEqualTo method to compare - the IsEqualTo method
		// of User will compare names of both instances if both have invalid id's. That is only important
		// for finding a match to remove.
		public void RemoveMissedCall( TurboVUi.User user ) {
			RemoveMissedCall( new DigitalMissedCall( user, new TurboVUi.AudioHistoryEventV2() ) );
		}

		// see notes on RemoveMissedCall(User) to learn how to remove custom objects
		public void RemoveMissedCall( TurboVUi.TurboVUi_Gateway_Client client ) {
			RemoveMissedCall( new AnalogMissedCall( client, new TurboVUi.AudioHistoryEventV2() ) );
		}

		// see notes on RemoveMissedCall(User) to learn how to match and remove an
		// item that is not from sharp-dispatch managed functions
		public void RemoveMissedCall( MissedCall missedCall ) {
			bool somethingRemoved = false;
			lock(callList) {
				// Loops until no match remains, so every entry with the same source is removed,
				// not just the first.
				for( MissedCall existingItem = GetMissedCallWithSameSource( missedCall );
					existingItem != null;
					existingItem = GetMissedCallWithSameSource( missedCall )
				) {
					somethingRemoved = true;
					existingItem.Reset();
					callList.Remove( existingItem );
					OnListItemChange?.Invoke( existingItem );
				}
			}
			if( somethingRemoved ) {
				if( SelectedMissedCall != null ) {
					// Selection moves to the first remaining item only when the removed source was
					// the selected one.
					if( SelectedMissedCall.HasSameSourceAs( missedCall ) ) {
						SelectFirstItem();
					}
				}
				OnListChange?.Invoke();
			}
		}

		void SelectFirstItem() {
			MissedCall newSelected = null;
			lock(callList) {
				if( callList.Count > 0 ) {
					newSelected = callList[0];
				}
			}
			SelectedMissedCall = newSelected;
		}

		public MissedCall SelectedMissedCall {
			get {
				return selectedMissedCall;
			}
			set {
				bool changed = false;
				if( value == null && selectedMissedCall != null ) changed = true;
				if( value != null && selectedMissedCall == null ) changed = true;
				// Two different objects with the same source count as unchanged, so the stored
				// instance and the event both stay as they were.
				if( value != null && selectedMissedCall != null ) changed = !value.HasSameSourceAs(selectedMissedCall);
				if( changed ) {
					selectedMissedCall = value;
					OnSelectedItemChange?.Invoke();
				}
			}
		}

		public MissedCall[] GetAllMissedCalls() {
			lock(callList) {
				// Returns a copy so callers can iterate while other threads add or remove.
				return callList.ToArray();
			}
		}

		void TrimListIfTooLarge() {
			bool selectedRemoved = false;
			lock(callList) {
				// Removes the oldest entries: the front of the list under EarliestFirst, the end
				// otherwise.
				while( callList.Count > MissedCallListSize ) {
					int oldest = ListSortOrder == MissedCallSortOrder.EarliestFirst ? 0 : callList.Count - 1;
					selectedRemoved |= callList[oldest] == selectedMissedCall;
					callList.RemoveAt(oldest);
				}
			}
			// As on removal, a dropped selection moves to the first remaining item.
			if( selectedRemoved ) {
				SelectFirstItem();
			}
		}

	}
}
