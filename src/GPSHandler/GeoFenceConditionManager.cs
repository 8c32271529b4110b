/*
 * Keeps the registered geofence condition objects and one UserGPSStateManager that all of them
 * share. The constructor seeds that state from the subscriber list. Each GPS event given to
 * UpdateConditions is first recorded in the shared state and then offered to every condition that
 * contains the event's user. Access to the condition list is locked, and the added and removed
 * events are raised after the lock is released.
 */
using System;
using System.Collections.Generic;
using DispatchCore.UserManager;
using TurboVUi;

namespace GPSHandler
{
	public class GeoFenceConditionManager
	{
		public event FenceConditionAdded OnFenceConditionAdded;
		public event FenceConditionRemoved OnFenceConditionRemove;

		private readonly List<AbstractFenceConditionLogic> fenceLogicList;
		private readonly UserGPSStateManager stateManager;

		public GeoFenceConditionManager(DispatchSubscriberList subscriberList)
		{
			fenceLogicList = new List<AbstractFenceConditionLogic>();
			stateManager = new UserGPSStateManager();

			//Initialize our state manager with our current subscriber list.
			foreach (var subscriber in subscriberList.GetAllUserStatuses())
			{
				var user = subscriber.User;

				// Users whose isMototrboRadio flag is false, and groups, are skipped here,
				// matching the filter in UpdateConditions.
				if (!user.isMototrboRadio || user.isGroup)
				{
					continue;
				}
				// Seeds the state from each subscriber's last update time, latitude, longitude and
				// speed.
				var evnt = new TurboVUi.GPSHistoryEventV2(subscriber.LastUpdated, user, 0,
				                                          0, subscriber.Latitude, subscriber.Longitude, subscriber.Speed);
				stateManager.Add(evnt);
			}
		}

		public void UpdateConditions(TurboVUi.GPSHistoryEventV2 historyEvent)
		{
			User user = historyEvent.user;
			//Can only track valid user types.
			if (!user.isMototrboRadio || user.isGroup)
				return;

			// The state is updated before any condition runs, so a condition that reads its
			// UserStateManager finds this event already added.
			stateManager.Add(historyEvent);

			AbstractFenceConditionLogic[] condLogics = null;
			lock (fenceLogicList)
			{
				// Copies the list under the lock and iterates the copy outside it. A condition
				// added or removed during evaluation therefore does not disturb the loop.
				condLogics = fenceLogicList.ToArray();
			}

			foreach (AbstractFenceConditionLogic fenceLogic in condLogics)
			{
				if (fenceLogic.ContainsUser(user))
				{
					fenceLogic.IsUserMeetingCondition(historyEvent);
				}
			}
		}

		public void Add(AbstractFenceConditionLogic logic)
		{
			if (logic == null)
			{
				throw new ArgumentNullException("Condition cannot be null.");
			}
			lock (fenceLogicList)
			{
				// Every condition gets the same state manager, assigned before the condition
				// becomes visible in the list.
				logic.UserStateManager = stateManager;
				fenceLogicList.Add(logic);
			}
			if (OnFenceConditionAdded != null)
			{
				OnFenceConditionAdded(logic);
			}
		}

		public bool Contains(AbstractFenceConditionLogic logic)
		{
			if (logic == null)
			{
				return false;
			}

			lock (fenceLogicList)
			{
				return fenceLogicList.Contains(logic);
			}
		}

		public bool Remove(AbstractFenceConditionLogic logic)
		{
			if (logic == null)
			{
				return false;
			}
			bool ret;
			lock (fenceLogicList)
			{
				ret = fenceLogicList.Remove(logic);
			}
			// The removed event fires only when the condition was actually in the list.
			if (ret && OnFenceConditionRemove != null)
			{
				OnFenceConditionRemove(logic);
			}
			return ret;
		}

		public AbstractFenceConditionLogic[] ToArray()
		{
			lock (fenceLogicList)
			{
				return fenceLogicList.ToArray();
			}
		}

		public void Clear()
		{
			lock (fenceLogicList)
			{
				// Clearing the list raises no OnFenceConditionRemove events.
				fenceLogicList.Clear();
			}
		}
	}
}
