/*
 * Records one active fence condition for a group of users. It keeps the logic and settings that
 * produced it, a position, how long the condition has held, and since when.
 * FenceConditionStateManager stores these states, and CompositeFenceCheck fills in the timing and
 * position before raising events.
 */
using System;
using TurboVUi;
using SelvoRix;

namespace GPSHandler
{
	public class FenceConditionState
	{
		public AbstractFenceConditionLogic FenceLogic { get; private set; }
		public FenceConditionFileSettings FenceCondition { get; private set; }

		public double lat1;
		public double lon1;
		public double lat2;
		public double lon2;

		/// <summary>
		///  Usernames correspond to users in fence logic.
		/// </summary>
		public User[] Users { get; set; }

		public string UniqueID { get; set; }

		public TimeSpan ConditionMetFor { get; set; }
		public DateTime ConditionMetAt { get; set; }

		/// <summary>
		/// Méh. Should only really be used for cloning.
		/// </summary>
		/// <param name="state">State.</param>
		public FenceConditionState(FenceConditionState state)
		{
			FenceLogic	= state.FenceLogic;
			FenceCondition	= state.FenceCondition;
			lat1	= state.lat1;
			lon1	= state.lon1;
			lat2	= state.lat2;
			lon2	= state.lon2;
			Users = state.Users;
			UniqueID = state.UniqueID;
			ConditionMetFor = state.ConditionMetFor;
			ConditionMetAt = state.ConditionMetAt;
		}

		public FenceConditionState(AbstractFenceConditionLogic logic, FenceConditionFileSettings data, User[] user)
		{
			FenceLogic = logic;
			FenceCondition = data;
			Users = user;

			// Each new state gets a fresh GUID string. ConditionMetFor, ConditionMetAt and the
			// coordinates keep their default values until a check sets them.
			UniqueID = Guid.NewGuid().ToString();
		}
	}
}
