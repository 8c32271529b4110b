/*
 * Keeps the list of active FenceConditionState objects for one logic instance and finds them by
 * the set of users they cover. Every access to the list takes a lock on it.
 */
using System;
using System.Collections.Generic;
using TurboVUi;

namespace GPSHandler
{
	public class FenceConditionStateManager
	{
  		private readonly List<FenceConditionState> states;

		public FenceConditionStateManager()
		{
			states = new List<FenceConditionState>();
		}

		public void AddState(FenceConditionState state)
		{
			if(state == null)
				throw new ArgumentNullException("state");
			lock( states )
			{
				states.Add( state );
			}
		}

		/// <summary>
		/// Removes only the first state whose users match, and returns false if there is none.
		/// </summary>
		public bool RemoveState( User[] users)
		{
			if( users == null )
				throw new ArgumentNullException("users");
			FenceConditionState state = GetStateFor( users );
			if( state != null )
			{
				lock( states )
				{
					states.Remove( state );
				}
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Scans the list in insertion order, returning the first match or null if there is none.
		/// </summary>
		public FenceConditionState GetStateFor(User[] users)
		{
			lock( states )
			{
				foreach( FenceConditionState state in states )
				{
					if (state == null) {
						throw new Exception ("Should not be null");
					}

					if (ContainsSameUsers (state.Users, users)) {
						return state;	
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Matches regardless of order: the lengths must be equal and every user in ary1 must have
		/// an IsEqualTo match in ary2. For example, [A, B] matches [B, A], and [A, A] also matches
		/// [A, B], because only ary1 is checked against ary2.
		/// </summary>
		private bool ContainsSameUsers(User[] ary1, User[] ary2) {

			if (ary1.Length == ary2.Length) {

				for (int i = 0; i < ary1.Length; i++) {
					User val = ary1[i];
					bool contains = false;
					for (int j = 0; j < ary2.Length; j++) {

						if (val.IsEqualTo (ary2 [j])) {
							contains = true;
							break;
						}
					}

					if (! contains) {
						return false;
					}
				}
				return true;
			}
			return false;
		}
	}
}
