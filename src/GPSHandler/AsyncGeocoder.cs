/*
 * Wraps each reverse-geocode request in a ReverseGeocodeTask and hands it to a ThreadPoolManager.
 * When the task runs, it asks the shared status manager for the user's address and passes that
 * address, with the caller's extra data, to the callback.
 */
using System;
using TurboVUi;

namespace GPSHandler
{
	public class AsyncGeocoder
	{
		public event Action<Exception> OnException;

		private readonly SelvoRix.ThreadPoolManager<ReverseGeocodeTask> geocodeTaskManager;
		private SubscriberGPSStatusManager statusManager;

		public AsyncGeocoder(SubscriberGPSStatusManager statusManager)
		{
			this.statusManager = statusManager;
			geocodeTaskManager = new SelvoRix.ThreadPoolManager<ReverseGeocodeTask>(1);
			geocodeTaskManager.OnException += geocodeTaskManager_OnException;
		}

		/// <summary>
		/// Drops the task argument, so subscribers see only the exception. Nothing is raised when
		/// no one has subscribed.
		/// </summary>
		private void geocodeTaskManager_OnException(ReverseGeocodeTask task, Exception result)
		{
			if (OnException != null)
				OnException(result);
		}

		public void ReverseGeocodeRequest(Action<Address,object> callback, User user, object extraData)
		{
			ReverseGeocodeTask request = new ReverseGeocodeTask(statusManager, user, callback, extraData);
			// extraData is not inspected here; the task hands it back to the callback unchanged.
			geocodeTaskManager.AddTask(request);
		}

		public void Dispose()
		{
			geocodeTaskManager.Dispose();
		}
	}
	
	}
