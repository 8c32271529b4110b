/*
 * Passes connection checks, radio status and transmit calls straight to a wrapped gateway client
 * through the queue interface. Wrappers are equal when they hold the same client instance.
 */
using System;
using System.Net.Sockets;
using TurboVUi;

namespace SelvoRix
{
	public class ClientForAudioQueue : IClientForAudioQueue
	{
		TurboVUi_Gateway_Client client = null;

		public ClientForAudioQueue(TurboVUi_Gateway_Client client)
		{
			// The object cast keeps this a reference check, unaffected by any == overload on the
			// client type. A null client fails here, so the forwarding members never hit a null
			// field.
			if ((object)client == null)
				throw new NullReferenceException();
			this.client = client;
		}

		public bool IsConnected()
		{
			return client.IsConnected();
		}

		#region Radio Status
		public bool IsRadioConnected
		{
			get
			{
				return client.IsRadioConnected;
			}
		}

		public SENDAUDIOSTATE sendAudioState
		{
			get
			{
				return client.sendAudioState;
			}
		}

		public CALL_DIRECTION CallDirection
		{
			get
			{
				return client.CallDirection;
			}
		}

		#endregion

		#region AudioStreaming
		public TransmitResponse TransmitRequest(AUDIO_DIRECTION dir, User user, AudioID aid, OnTransmitStatusChangeDel onTransmitStatusChange)
		{
			return client.TransmitRequest(dir, user, aid, onTransmitStatusChange);
		}

		public void TransmitData(byte[] data)
		{
			client.TransmitData(data);
		}

		public void EndTransmit()
		{
			client.EndTransmit();
		}
		#endregion

		public override bool Equals(object obj)
		{
			ClientForAudioQueue cfaq = obj as ClientForAudioQueue;
			// Equal only when both wrap the very same client object.
			return cfaq != null && (object)cfaq.client == (object)this.client;
		}

		public override int GetHashCode()
		{
			// Hashes the wrapped client's identity so it matches Equals.
			return ((object)client).GetHashCode();
		}

	}
}
