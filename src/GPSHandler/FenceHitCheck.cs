/*
 * Evaluates geofence conditions for a stream of per-user GPS events. AbstractFenceConditionLogic
 * holds the fence, the condition settings, its own FenceConditionStateManager and the met and
 * finished events. The leaf checks (hit area, speed and stop) each keep per-user memory and return
 * a BoolWrapper saying whether the condition holds now and since when. CompositeFenceCheck feeds
 * each event to all of its children, ANDs their answers and takes the latest start time; once the
 * result has held for persistenceMS it raises OnConditionMet on each such event, then
 * OnConditionFinished once when it stops. Because the leaves remember each user's previous event,
 * results depend on the order in which events arrive.
 */
using TurboVUi;
using SelvoRix;
using System;
using System.Collections.Generic;


namespace GPSHandler
{
	public abstract class AbstractFenceConditionLogic
	{
		private IGeoFence				fenceData;
		private FenceConditionFileSettings	conditionData;
		/// <summary>
		/// Each logic instance has its own manager, so a composite and its children never share
		/// states.
		/// </summary>
		protected readonly FenceConditionStateManager conditionStateManager;
		/// <summary>
		/// This per-user change tracker is used only by MarkConditionForUser.
		/// </summary>
		private UserHash<ConditionChangeTimestamp> userConditionHash;

		public event ConditionMet OnConditionMet;
		public event ConditionFinished OnConditionFinished;	

		public abstract BoolWrapper IsUserMeetingCondition(GPSHistoryEventV2 gpsEvent);

		public UserGPSStateManager UserStateManager { get; set; }

		public AbstractFenceConditionLogic( IGeoFence fenceData, FenceConditionFileSettings data )
		{
			conditionData			= data;
			this.fenceData			= fenceData;
			conditionStateManager	= new FenceConditionStateManager();
			userConditionHash		= new UserHash<ConditionChangeTimestamp>();
			UserStateManager		= new UserGPSStateManager();
		}

		public IGeoFence Fence
		{
			get
			{
				return fenceData;
			}
		}

		public UserGPSState[] GetUserStates()
		{
			return UserStateManager.GetAllUsersStates();
		}

		/// <summary>
		/// ApplyToAllUsers takes precedence; otherwise the user must Equals one of the configured
		/// users.
		/// </summary>
		public bool ContainsUser(User user)
		{
			if (conditionData.ApplyToAllUsers) {
				return true;
			}

			foreach (var u in conditionData.users) {
				if (u.Equals (user)) {
					return true;
				}
			}
			return false;
		}

		public bool IsAlertCondition { 
			get {
				return FenceConditionData.IsAlertCondition;
			}
		}

		public FenceConditionFileSettings FenceConditionData {
			get {
				return conditionData;
			}
		}

		/// <summary>
		/// Behaviors - when hit, when missed
		/// </summary>
		/// <returns><c>true</c>, if the hit test passed for the given behavior, <c>false</c> otherwise.</returns>
		/// <param name="lat">Latitude.</param>
		/// <param name="lon">Longitude.</param>
		/// <param name="hitTest">Hit test behavior.</param>
		protected bool HitTest( double lat, double lon, HitTestType hitTest)
		{
			// INSIDE reports the raw fence hit and OUTSIDE its negation; any other HitTestType
			// throws.
			bool yes = Fence.HitTest( lat, lon );
			switch( hitTest )
			{
				case HitTestType.INSIDE:
					return yes;
				case HitTestType.OUTSIDE:
					return !yes;
			}
			throw new ArgumentException("Unhandled " + typeof(HitTestType).Name + " enumeration: " + hitTest );
		}

		/// <summary>
		/// leftVal is the measured value and rightVal the configured threshold. For example, a
		/// speed of 50 against 45 with GREATER_THAN gives true; an unknown NumberCheck throws.
		/// </summary>
		protected bool CompareNumbers(double leftVal, double rightVal, NumberCheck check )
		{
			switch( check )
			{
				case NumberCheck.EQUALS:
					return leftVal == rightVal;
				case NumberCheck.GREATER_THAN:
					return leftVal > rightVal;
				case NumberCheck.GREATER_THAN_EQUAL:
					return leftVal >= rightVal;
				case NumberCheck.LESS_THAN:
					return leftVal < rightVal;
				case NumberCheck.LESS_THAN_EQUAL:
					return leftVal <= rightVal;
			}
			throw new ArgumentException("Unhandled " + typeof(NumberCheck).Name + " enumeration: " + check  );
		}

		/// <summary>
		/// Creates the user's tracker on first use. Once the condition is true and has lasted at
		/// least persistenceMS, it finds or creates the user's single-user state and raises
		/// OnConditionMet. It raises again on every later call while the condition still holds; for
		/// example, with persistenceMS 5000, a user who has been 6 s in the condition triggers the
		/// event.
		/// </summary>
		protected void MarkConditionForUser(bool value, User user, DateTime dateConditionChanged )
		{
			ConditionChangeTimestamp fenceConditionChangeTracker = userConditionHash[user];

			if (fenceConditionChangeTracker == null) {
				fenceConditionChangeTracker = new ConditionChangeTimestamp();
				userConditionHash [user] = fenceConditionChangeTracker;
			}

			fenceConditionChangeTracker.UpdateCondition(value, dateConditionChanged);

			if (fenceConditionChangeTracker.CurrentCondition && fenceConditionChangeTracker.TimeInCondition.TotalMilliseconds >= conditionData.persistenceMS)
			{
				var state = conditionStateManager.GetStateFor( new User[] { user } );

				if (state == null) {
					state	= new FenceConditionState( this, conditionData, new User[] { user } );
					conditionStateManager.AddState( state );
				}

				state.ConditionMetFor	= fenceConditionChangeTracker.TimeInCondition;

				if (OnConditionMet != null) {
					OnConditionMet( state );
				}
			}
		}
		
		protected void RaiseConditionMet( FenceConditionState state )
		{
			if( OnConditionMet != null )
			{
				OnConditionMet(state);
			}
		}
		
		protected void RaiseConditionFinished( FenceConditionState state )
		{
			if (OnConditionFinished != null)
			{	
				OnConditionFinished.Invoke(state);
			}
		}
	}
	
	/// <summary>
	/// The result of one check: whether it holds now, and the time tied to the current run, or null
	/// when there is none.
	/// </summary>
	public class BoolWrapper {
		public bool Value {
			get;
			set;
		}
		public DateTime? TimeConditionMet {
			get;
			set;
		}
		public BoolWrapper(bool value, DateTime? time) {
			Value = value;
			TimeConditionMet = time;
		}
	}
	
	public class FenceHitCheck : AbstractFenceConditionLogic
	{
		private readonly UserHash<BoolWrapper> conditionMetHash;
		private FenceConditionFileSettings hitCondition;
		private BoolTimestamp timestamp;

		public FenceHitCheck(IGeoFence fence, FenceConditionFileSettings hitCondition) : base(fence, hitCondition)
		{
			this.hitCondition = hitCondition;
			conditionMetHash = new UserHash<BoolWrapper>();
		}

		public override BoolWrapper IsUserMeetingCondition(GPSHistoryEventV2 userStatus)
		{	
			User username = userStatus.user;

			bool hit = HitTest( userStatus.lat, userStatus.lon, hitCondition.hitTest );

			BoolWrapper wrapper = null;
			// The first event for a user seeds the wrapper with that event's time, even when the
			// point is not a hit.
			if (! conditionMetHash.ContainsKey(userStatus.user)) {
				wrapper = new BoolWrapper(hit, userStatus.timestamp);
				conditionMetHash[userStatus.user] = wrapper;
			} else {
				wrapper = this.conditionMetHash[userStatus.user];
			}

			// The time moves only on a change from not-hit to hit. Not hit at t=0, then hit at
			// t=10 and t=20, keeps t=10; after the user leaves, the old entry time stays.
			if (!wrapper.Value && hit) {
				wrapper.TimeConditionMet = userStatus.timestamp;
			}
			wrapper.Value = hit;
			
			return wrapper;

		}

		public override string ToString ()
		{
			return GetType().Name + "(" + this.hitCondition + ")";
		}
	}

	public class FenceSpeedCheck : AbstractFenceConditionLogic
	{
		private FenceConditionFileSettings condition;
		private readonly UserHash<BoolWrapper> conditionMetHash;

		public FenceSpeedCheck( IGeoFence fence, FenceConditionFileSettings condition) : base(fence, condition)
		{
			this.condition = condition;
			conditionMetHash = new UserHash<BoolWrapper>();
		}

		public override BoolWrapper IsUserMeetingCondition( GPSHistoryEventV2 userStatus)
		{
			User username = userStatus.user;
		
			float userspeed = userStatus.speed;

			bool met = CompareNumbers(userspeed, condition.speed, condition.numberCheck);
			BoolWrapper wrapper = null;
			if (! conditionMetHash.ContainsKey(userStatus.user)) {
				wrapper = new BoolWrapper(met, userStatus.timestamp);
				conditionMetHash[userStatus.user] = wrapper;
			} else {
				wrapper = this.conditionMetHash[userStatus.user];
			}
			
			// Unlike the hit check, the time moves on every change of result in either direction,
			// so it marks when the current result began.
			if (wrapper.Value != met)
			{
				wrapper.Value = met;
				wrapper.TimeConditionMet = userStatus.timestamp;
			}

			return wrapper;
		}
	}

	/// <summary>
	/// Per-user memory for CompositeFenceCheck: the last combined result, whether it had lasted
	/// long enough, and the last event.
	/// </summary>
	public class BoolTimestamp
	{
		public bool ConditionRequirementsMet { get; set; }
		public bool ConditionPersistenceMet { get; set; }
		public DateTime Timestamp { get; set; }
		public GPSHistoryEventV2 GPSHistoryEvent { get; set; }

		public BoolTimestamp(bool value)
		{
			ConditionRequirementsMet = value;
			ConditionPersistenceMet = false;
			Timestamp = DateTime.Now;
		}
		/// <summary>
		/// ConditionPersistenceMet keeps its default of false in this constructor.
		/// </summary>
		public BoolTimestamp(bool value, DateTime timestamp)
		{
			ConditionRequirementsMet = value;
			Timestamp = timestamp;
		}

		public bool ShouldRaiseEvent {
			get {
				return ConditionRequirementsMet && ConditionPersistenceMet;
			}
		}

		public TimeSpan ElapsedTimeSinceTimestamp() {
			TimeSpan span = DateTime.Now - Timestamp;

			//	This check is necessary in case a GPS location gets stamped in the future. Otherwise we have
			//	a negative number if the data is brought in a little later in time.
			//	Need to reset global fence logic start time to 'now'.
			if (span < TimeSpan.Zero) {
				span = TimeSpan.Zero;
				Timestamp = DateTime.Now;
			}
		
			return span;
		}
	}

	public class CompositeFenceCheck : AbstractFenceConditionLogic
	{		private List<AbstractFenceConditionLogic>	fenceConditions;
		private UserHash<BoolTimestamp> lastMetConditionHash;

		public CompositeFenceCheck( IGeoFence fence, FenceConditionFileSettings data, IEnumerable<AbstractFenceConditionLogic> fenceChecks) : base(fence, data) 
		{
			if (fenceChecks == null) {
				throw new ArgumentNullException ("Fence checks cannot be null in composite fence.");
			}

			if (data == null) {
				throw new ArgumentNullException ("Fence data cannot be null in composite fence.");
			}
			
			fenceConditions = new List<AbstractFenceConditionLogic>();
			fenceConditions.AddRange(fenceChecks);
			lastMetConditionHash	= new UserHash<BoolTimestamp>();
		}

		/// <summary>
		/// Every child is called for every event, because the call comes before the &amp;=, so each
		/// child keeps its per-user memory current even after an earlier child has failed. The
		/// latest non-null child time wins: a hit since t=0 and a speed since t=20 give t=20.
		/// DateTime.MinValue marks "none" and becomes null.
		/// </summary>
		private BoolWrapper CheckAllConditionsMet(GPSHistoryEventV2 gpsEvent) 
		{
			bool allConditionsMet = true;
			
			DateTime conditionMetFor = DateTime.MinValue;
			foreach (var condition in fenceConditions)
			{
				BoolWrapper wrapper = condition.IsUserMeetingCondition(gpsEvent);
				allConditionsMet &= wrapper.Value;

				if (wrapper.TimeConditionMet != null && conditionMetFor < wrapper.TimeConditionMet)
				{
					conditionMetFor = (DateTime) wrapper.TimeConditionMet;
				}
			}
			
			BoolWrapper ret = null;
			if (conditionMetFor != DateTime.MinValue) {
				ret = new BoolWrapper(allConditionsMet, conditionMetFor);
			} else {
				ret = new BoolWrapper(allConditionsMet, null);
			}
			
			return ret;
		}

		public override BoolWrapper IsUserMeetingCondition(GPSHistoryEventV2 gpsEvent)
		{
			if( gpsEvent == null )
			{
				throw new ArgumentNullException("GPSEvent cannot be null.");
			}
			
			BoolWrapper conditionMetResult = CheckAllConditionsMet(gpsEvent);
			bool conditionMet = conditionMetResult.Value;
			// Without a child time the event's own time is used, which makes the span below zero.
			DateTime conditionMetSince = conditionMetResult.TimeConditionMet == null ? gpsEvent.timestamp : (DateTime) conditionMetResult.TimeConditionMet ;

			//	Each BoolTimeStamp corresponds to one user.
			BoolTimestamp last = lastMetConditionHash[gpsEvent.user];

			// Created on the user's first event from that event's result and start time.
			if (last == null) {
				last = new BoolTimestamp(conditionMet, conditionMetSince);
				lastMetConditionHash[gpsEvent.user] = last;
			}

			if (conditionMet != last.ConditionRequirementsMet) {
				last.Timestamp = conditionMetSince;
			}

			// For example, a start at t=20 s and an event at t=35 s give 15 s, which meets a
			// persistenceMS of 10000.
			TimeSpan span = gpsEvent.timestamp - conditionMetSince;

			FenceConditionState conditionState = conditionStateManager.GetStateFor( new User[] { gpsEvent.user } );

			// A state is created on the first event even when nothing is met. ConditionMetAt is
			// first set here.
			if (conditionState == null) {
				conditionState	= new FenceConditionState(this, this.FenceConditionData, new User[] { gpsEvent.user });
				conditionStateManager.AddState(conditionState);
				conditionState.ConditionMetAt	= conditionMetSince;
			}

			// This is read before last is updated, so it holds the previous event's verdict, which
			// is what detects the falling edge below.
			bool lastShouldRaiseEvent = last.ShouldRaiseEvent;
			last.ConditionRequirementsMet = conditionMet;

			//changing persistence
			last.ConditionPersistenceMet  = (span.TotalMilliseconds >= FenceConditionData.persistenceMS);

			//keep track of this data in case we have to raise a rising event
			last.GPSHistoryEvent = gpsEvent;
			
			
			// The event is raised on every qualifying event, not only the first, and the returned
			// time is when the combined condition began.
			if (last.ShouldRaiseEvent) {
				conditionState.ConditionMetAt = conditionMetSince;
				conditionState.ConditionMetFor = span;

				// Both coordinate pairs are set to the current event's position.
				conditionState.lat1 = last.GPSHistoryEvent.lat;
				conditionState.lat2 = last.GPSHistoryEvent.lat ;
				conditionState.lon1 = last.GPSHistoryEvent.lon;
				conditionState.lon2 = last.GPSHistoryEvent.lon;

				RaiseConditionMet(conditionState);
				
				return new BoolWrapper(true, conditionMetSince);
			} else {
				// When the previous event raised and this one does not, the state is removed, so
				// the next qualifying run gets a new state and UniqueID; OnConditionFinished then
				// fires once with the final span.
				if (lastShouldRaiseEvent) {
					conditionState.ConditionMetFor = span;
					conditionState.lat1 = last.GPSHistoryEvent.lat;
					conditionState.lat2 = last.GPSHistoryEvent.lat;
					conditionState.lon1 = last.GPSHistoryEvent.lon;
					conditionState.lon2 = last.GPSHistoryEvent.lon;
					conditionStateManager.RemoveState (new User[] { gpsEvent.user });
					RaiseConditionFinished (conditionState);
				}
				return new BoolWrapper(false, null);
			}
		}
	}

	/// <summary>
	/// A group-level check: per-user evaluation throws, and callers raise the event for a whole
	/// array of users.
	/// </summary>
	public class FenceCongestedCheck : AbstractFenceConditionLogic
	{
		private FenceConditionFileSettings cond;
		private ConditionChangeTimestamp fenceConditionChangeTracker;

		public FenceCongestedCheck(IGeoFence fence, FenceConditionFileSettings condition) : base(fence, condition)
		{
			cond = condition;
			fenceConditionChangeTracker = new ConditionChangeTimestamp();
		}

		public override BoolWrapper IsUserMeetingCondition( GPSHistoryEventV2 user )
		{
			throw new NotImplementedException( this.GetType().Name + " is not met on a user-by-user basis." );
		}

		public void RaiseConditionMet(User[] users)
		{
			// If no state is stored for this group, a new one is built for this call, with
			// ConditionMetFor taken from the tracker.
			FenceConditionState conditionState = conditionStateManager.GetStateFor(users);
			
			if (conditionState == null) {
				conditionState	= new FenceConditionState(this, FenceConditionData, users);
				conditionState.ConditionMetFor = fenceConditionChangeTracker.TimeInCondition;
			}
			
			base.RaiseConditionMet(conditionState);
		}
	}

	public class FenceStopCheck : AbstractFenceConditionLogic
	{	
		//	1000 meters in a KM.
		private const double MetersInKM = 1000d;
		//	Typical GPS error is anything from 1 to 15 meters.
		private const double MaxGPSErrorMeters = 10d;
		//	Movement below this distance is treated as GPS error.
		public const double GPS_ERROR_THRESHOLD_KM = 0.01;

		private UserHash<TimestampGPSPoint> positionHash;

		public FenceStopCheck(IGeoFence fence, FenceConditionFileSettings condition) : base(fence, condition)
		{
			positionHash = new UserHash<TimestampGPSPoint>();
		}

		/// <summary>
		/// This isn't really hit testing as much as it is confirming that we haven't moved from the last fence hit,
		/// given a provided error threshhold.
		///
		///	Typical GPS accuracy is regularly between 5 and 10 metres, so a move of up to
		///	GPS_ERROR_THRESHOLD_KM from the last recorded position is treated as GPS error rather than movement.
		///	</summary>
		public override BoolWrapper IsUserMeetingCondition( GPSHistoryEventV2 status )
		{
			bool met = true;
			
			User user = status.user;

			// A user's first event only stores their anchor position and reports false.
			if (!positionHash.ContainsKey( user ) )
			{
				positionHash[user] = new TimestampGPSPoint( status.lat, status.lon, status.timestamp, null );

				met = false;
				return new BoolWrapper(false, null);
			}
			else 
			{
				TimestampGPSPoint gps = positionHash[user];
				
				double moveResult = GMapsDistanceMeasurer.Instance.DistanceInKm( gps.Point.Lat, gps.Point.Lng, status.lat, status.lon  );

				// Movement beyond the threshold resets the anchor to this point and time, so the
				// stop timer restarts from here.
				if( moveResult > GPS_ERROR_THRESHOLD_KM ) 
				{
					met = false;

					positionHash[user] = new TimestampGPSPoint( status.lat, status.lon, status.timestamp, null );
				}
				
				// The time returned is the anchor's timestamp, when the user reached the current
				// spot. For example, an anchor at t=0 and a 4 m drift at t=30 return "met since
				// t=0".
				TimestampGPSPoint gpsTimestampedPoint = positionHash[user];
				return new BoolWrapper(met, gpsTimestampedPoint.TimeStamp);
			}
		}
	}
}
