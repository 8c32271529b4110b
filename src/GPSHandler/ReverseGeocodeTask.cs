/*
 * A unit of work for the ThreadPoolManager in AsyncGeocoder. It holds a user, a status manager, a
 * callback and caller data. When run, it asks the status manager to resolve the user's address and
 * hands the result to the callback.
 */
using System;
using TurboVUi;
using SelvoRix;

namespace GPSHandler
{
	public class ReverseGeocodeTask : Task
	{
		
		private SubscriberGPSStatusManager statusManager;
		private Action<Address, object> callback;
		private readonly object extraData;
		private readonly User user;

		private bool isCancelled;

		public ReverseGeocodeTask(SubscriberGPSStatusManager statusManager, User user,
			Action<Address, object> callback, object extraData)
		{
			// The three required references are checked here, so Run can use them without null
			// checks. extraData may be null and is passed back as given.
			if (user == null) throw new ArgumentException("user cannot be null");
			if (statusManager == null) throw new ArgumentNullException("Geocoder cannot be null");
			if (callback == null) throw new ArgumentNullException("callback cannot be null");

			isCancelled = false;
			this.extraData = extraData;
			this.statusManager = statusManager;
			this.callback = callback;
			this.user = user;
		}

		public void ForceCancel()
		{
			// Takes effect only if set before Run checks the flag. A ResolveAddress call that has
			// already started is not interrupted.
			isCancelled = true;
		}

		public bool IsCancelled()
		{
			return isCancelled;
		}

		/// <summary>
		/// The callback gets the resolved address, or null when the task was cancelled.
		/// </summary>
		public void Run()
		{
			Address address = null;
			if (!isCancelled)
			{
				address = statusManager.ResolveAddress(user);
			}
			
			// If ResolveAddress throws, the exception leaves Run and the callback is not called.
			callback(address, extraData);
		}

		public void OnException(Exception e)
		{
			
		}
	}
}
