// after adding a time zone offset to the database's properties, it became
// necessary to subclass DBManager and add querying fields. Without them,
// searches that rely on a custom select type will not return any results.
using System;

using DBManagerLib;
using TurboVUi;

namespace DispatchCore
{
	public class RadioProDBManager : DBManager
	{
		/// <summary>
		/// Only fields registered here can be searched, so a new searchable history field must be
		/// added to this list.
		/// </summary>
		public RadioProDBManager( String path, DBFileFactory factory ) : base(path, factory) {

			AddQueryableField<User>( h => h.id );
			AddQueryableField<User>( h => h.name );

			AddQueryableField<HistoryEventV2>( h => h.gatewayName );
			AddQueryableField<HistoryEventV2>( h => h.gatewayIPAddress );
			AddQueryableField<HistoryEventV2>( h => h.zoneName );
			AddQueryableField<HistoryEventV2>( h => h.channelName );

			AddQueryableField<GeoFenceConditionHistoryEvent>( h => h.address );
			AddQueryableField<GeoFenceConditionHistoryEvent>( h => h.Name );
			AddQueryableField<GeoFenceConditionHistoryEvent>( h => h.userNames );

			AddQueryableField<GPSHistoryEventV2>( h => h.address );

			AddQueryableField<TextHistoryEventV2>( h => h.text );
		}
	}
}
