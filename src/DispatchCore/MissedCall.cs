using System;

using TurboVUi;
using SelvoRix;

namespace DispatchCore
{
	public class DigitalMissedCall : MissedCall
	{
		public User Source {
			get;
			private set;
		}

		public DigitalMissedCall( User user, AudioHistoryEventV2 audioEvent ) : base( audioEvent ) {
			Source = user;
		}

		public override bool HasSameSourceAs( MissedCall missedCall ) {
			if( missedCall is DigitalMissedCall ) {
				DigitalMissedCall item = missedCall as DigitalMissedCall;
				// Digital entries match by user through IsEqualTo; any analog entry never matches.
				return item.Source.IsEqualTo(Source);
			} else {
				return false;
			}
		}

		public override User GetSubscriberListUser() {
			// Works on a clone so appending the call count never changes the stored Source name.
			User rhett = Source.Clone();
			rhett.name = rhett.name + GetNumberOfCallsFormatted();
			return rhett;
		}

		public override bool BeginCall( PTTSource pttSource, DispatchController controller, bool transmitAfterDekey, bool waitForFreeChannel, Byte[] preAudioData ) {
			User user = Source;
			SharedClientProperties client = controller.GetClientFromUser(user);
			// Returns false without calling when the controller has no client for this user.
			if( user != null && client != null ) {
				controller.BeginCall(pttSource, new []{client}, user, transmitAfterDekey, waitForFreeChannel, preAudioData);
				return true;
			}
			return false;
		}
	}

	public class AnalogMissedCall : MissedCall
	{
		public TurboVUi_Gateway_Client Source {
			get;
			private set;
		}

		public AnalogMissedCall( TurboVUi_Gateway_Client client, AudioHistoryEventV2 audioEvent ) : base(audioEvent) {
			Source = client;
		}

		public override bool HasSameSourceAs( MissedCall missedCall ) {
			if( missedCall is AnalogMissedCall ) {
				AnalogMissedCall item = missedCall as AnalogMissedCall;
				// Analog entries match by gateway host, so all calls through one gateway merge
				// into a single entry.
				return item.Source.Host.IsEqualTo(Source.Host);
			} else {
				return false;
			}
		}

		public override User GetSubscriberListUser() {
			// we don't really know the user (we could log it when user speaks, but if another user speaks
			// over it, we'll have missed seeing it), so create a dummy.
			User rhett = User.CreateUnknownId();
			rhett.name = Source.GatewayName + GetNumberOfCallsFormatted();
			return rhett;
		}

		public override bool BeginCall( PTTSource pttSource, DispatchController controller, bool transmitAfterDekey, bool waitForFreeChannel, Byte[] preAudioData ) {
			// to call an analog client, you actually call the gateway itself. Then the gateway notifies all analog clients
			SharedClientProperties client = SharedClientProperties.GetProperties(Source);
			if( client != null ) {
				// The call goes to the gateway with an unknown user, since no single analog user
				// can be targeted.
				controller.BeginCall(pttSource, new []{client}, User.CreateUnknownId(), transmitAfterDekey, waitForFreeChannel, preAudioData);
				return true;
			}
			return false;
		}
	}
}
