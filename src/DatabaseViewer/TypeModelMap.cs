using System;
using System.Collections.Generic;
using DBManagerLib;
using TurboVUi;

namespace DatabaseViewer
{
    /// <summary>
    /// The presentation model for each kind of archived event (and for notes). Each map holds its
    /// own models, so a change to one (such as its speed unit) stays in that map.
    /// </summary>
    public class TypeModelMap
    {
        private readonly Dictionary<Type, PresentationModel> models = new Dictionary<Type, PresentationModel>();
        private readonly PresentationModel defaultModel = new DefaultPresentationModel();

        public TypeModelMap()
        {
            models[typeof(AudioHistoryEventV2)] = new AudioHistoryEventModel();
            models[typeof(TextHistoryEventV2)] = new TextHistoryEventModel();
            models[typeof(EmergencyHistoryEventV2)] = new EmergencyHistoryEventModel();
            models[typeof(CallAlertHistoryEventV2)] = new CallAlertHistoryEventModel();
            models[typeof(GPSHistoryEventV2)] = new GPSHistoryEventModel();
            models[typeof(StopHistoryEvent)] = new StopHistoryEventModel();
            models[typeof(GeoFenceConditionHistoryEvent)] = new GeoFenceConditionEventModel();
            models[typeof(UserStatusHistoryEventV2)] = new UserStatusHistoryEventModel();
            models[typeof(Note)] = new DBNoteModel();
        }

        /// <summary>
        /// The model of exactly this type; a type without one gets the default model, which shows
        /// the object's text.
        /// </summary>
        public PresentationModel GetModel(Type type)
        {
            PresentationModel model;
            if (type != null && models.TryGetValue(type, out model))
            {
                return model;
            }
            return defaultModel;
        }
    }
}
