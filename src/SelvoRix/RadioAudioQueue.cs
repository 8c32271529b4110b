using System.Net.Sockets;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;

using TurboVUi;

namespace SelvoRix
{
	/// <summary>
	/// queue manager for all audio streams to be transmitted across radio
	/// </summary>
	class RadioAudioQueue
	{
		IClientForAudioQueue client;
		RadioQueueManager queueManager;

		const int MAX_QUEUE_COUNT = 10;

		Dictionary<AudioID, ClientAudioStream> streamList = new Dictionary<AudioID, ClientAudioStream>();

		public RadioAudioQueue(RadioQueueManager queueManager, IClientForAudioQueue client)
		{
			this.queueManager = queueManager;
			this.client = client;
		}

		/// <summary>
		/// create a new audio stream
		/// </summary>
		/// <param name="aid">the unique audio id assigned to this request</param>
		/// <returns>a client audio stream or null if queue is full</returns>
		public  ClientAudioStream CreateAudioStream(AudioID aid, User user, int streamPriority, bool waitForFreeChannel, bool intercom)
		{
			//cancel any existing stream
			RemoveAudioStream(aid);

			lock (this)
			{
				// At most ten streams are held; when full, null is returned and the request is not
				// queued.
				if (streamList.Count < MAX_QUEUE_COUNT)
				{
					// The stream is handed OnClientAudioStreamFinish, so its finish removes it and
					// starts the next queued stream.
					ClientAudioStream cas = new ClientAudioStream(client, aid, user, streamPriority, waitForFreeChannel, intercom, OnClientAudioStreamFinish);
					streamList[aid] = cas;
					return cas;
				}
			}
			return null;
		}

		/// <summary>
		/// return an existing audio stream by its id
		/// </summary>
		/// <param name="aid"></param>
		/// <returns></returns>
		public ClientAudioStream GetAudioStream(AudioID aid)
		{
			lock (this)
			{
				if (streamList.ContainsKey(aid))
				{
					return streamList[aid];
				}
			}

			return null;
		}

		/// <summary>
		/// remove an existing audio stream from the queue
		/// </summary>
		/// <param name="aid"></param>
		public void RemoveAudioStream(AudioID aid)
		{
			lock (this)
			{
				if (streamList.ContainsKey(aid))
				{
					streamList.Remove(aid);
				}
			}
		}

		/// <summary>
		/// remove all streams from the queue. For whatever reason.
		/// </summary>
		public void ClearAllStreams()
		{
			// Keys are copied first because removing entries while enumerating the dictionary
			// would throw.
			foreach (AudioID audioID in new List<AudioID>(streamList.Keys))
			{
				RemoveAudioStream(audioID);
			}
		}

		/// <summary>
		/// called when an audiostream has finished 
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="aid"></param>
		/// <param name="result"></param>
		private void OnClientAudioStreamFinish(ClientAudioStream stream, AudioID aid, ClientAudioStreamFinishEnum result)
		{
			// Removal comes before StartNextStream so the finished stream cannot be chosen again.
			RemoveAudioStream(aid);
			StartNextStream();
		}

		public void StartNextStream()
		{
			lock (this)
			{
				//validate client connection before trying to make calls
				if ((client.IsConnected()) && (client.IsRadioConnected))
				{
					ClientAudioStream clientAudioStream = GetNextAudioStream();
					if (clientAudioStream != null)
					{
						clientAudioStream.BeginTransmit();
						// A stream that has now had StreamRetryLimit or more start attempts is
						// dropped here, so it is not picked again.
						if (clientAudioStream.BeginTransmitTryCount >= queueManager.StreamRetryLimit)
						{
							RemoveAudioStream(clientAudioStream.AudioID);
						}
					}
				}
			}
		}

		/// <summary>
		/// find the next audio stream to be transmitted
		/// sorted by priority and time of creation
		/// </summary>
		/// <returns></returns>
		private ClientAudioStream GetNextAudioStream()
		{
			// Lower Priority values sort first; among equal priorities the earliest CreationTime
			// goes first. Streams whose CanTransmit is false are skipped.
			var orderedStreams =
				from s in streamList.Values
				where s.CanTransmit()
				orderby s.Priority, s.CreationTime
				select s;

			ClientAudioStream cas = orderedStreams.FirstOrDefault();
			return cas;
		}
	}
}
