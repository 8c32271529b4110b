/*
 * Turns fence data and condition settings into a runnable check. CreateFenceFor picks the geofence
 * shape from the runtime type of the data: global, route or polygon. GetFenceLogicFor builds that
 * fence first. It then wraps leaf checks that share the fence and settings in a
 * CompositeFenceCheck, chosen by the settings' fence type.
 */
using System;
using SelvoRix;

namespace GPSHandler
{
	public class FenceConditionLogicBuilder
	{
		public IGeoFence CreateFenceFor(GeoFenceData fenceData)
		{
			if (fenceData == null)
				throw new ArgumentNullException("Fence data cannot be null");

			IGeoFence fence = null;

			// The more specific data types are tested before the general GeoFenceData case so that
			// they are handled by their own branch.
			if (fenceData is GlobalGeoFenceData)
			{
				fence = new GlobalGeoFence(fenceData.name);
			}
			else if (fenceData is GeoFenceRouteData)
			{
				var routeData = fenceData as GeoFenceRouteData;

				// The route fence gets its width in kilometers, and its hit test accepts points
				// within half that width of a segment.
				fence = new RouteGeoFence(fenceData.name, routeData.RouteSegmentsCopy, routeData.SizeInKilometers);
			}
			else if (fenceData is GeoFenceData)
			{
				fence = new PolygonGeoFence(fenceData.Name, fenceData.pointAry);
			}
			else
			{
				throw new Exception("Unhandled fence data type.");
			}

			return fence;
		}

		public AbstractFenceConditionLogic GetFenceLogicFor(GeoFenceData fenceData, FenceConditionFileSettings data)
		{
			if (data == null)
			{
				throw new ArgumentNullException("Fence condition data cannot be null.");
			}
			// The fence is built before the switch, so null fence data throws even when the fence
			// type would also be rejected.
			var fence = CreateFenceFor(fenceData);

			AbstractFenceConditionLogic logic = null;
			switch (data.fenceType)
			{
			// The composite ANDs its children, so a speed fence holds only while the user is in
			// the hit area and also passes the speed comparison.
			case FenceType.SPEED :
				{
					var conditions = new FenceHitCheck(fence, data);
					var speed	= new FenceSpeedCheck(fence, data);
					var compositeLogic	= new CompositeFenceCheck(fence, data, new AbstractFenceConditionLogic[] {conditions, speed});
					logic = compositeLogic;
				}
				break;
			// A stop fence holds while the user is in the hit area and has not moved beyond the
			// GPS error distance from their anchor point.
			case FenceType.STOP :
				{
					var conditions	= new FenceHitCheck(fence, data);
					var speed	= new FenceStopCheck(fence, data);
					var compositeLogic	= new CompositeFenceCheck(fence, data, new AbstractFenceConditionLogic[] {conditions, speed});
					logic = compositeLogic;
				}
				break;
			case FenceType.HIT_TEST :
				{
					//	Hit
					var conditions	= new FenceHitCheck(fence, data);
					var compositeLogic	= new CompositeFenceCheck(fence, data, new AbstractFenceConditionLogic[] {conditions});
					logic = compositeLogic;
				}
				break;
            case FenceType.CONGEST :
				{
					break;
				}
			default :
				// Any other fence type value throws.
				throw new ArgumentException("Unhandled Fence Data type : " + data);
			}
			return logic;
		}
	}
}
