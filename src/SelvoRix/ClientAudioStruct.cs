/*
 * Bundles a shared client properties object with an audio ID and a user, so the three can travel
 * together as one reference; the constructor stores each argument as given.
 */
using DSPUtility;
using TurboVUiAudioLib;

namespace SelvoRix
{
    class ClientAudioStruct
    {
        public SharedClientProperties sharedClient;
        public TurboVUi.AudioID audioId;
        public TurboVUi.User user;

        public ClientAudioStruct(SharedClientProperties sharedClient, TurboVUi.AudioID audioId, TurboVUi.User user)
        {
            this.sharedClient = sharedClient;
            this.audioId = audioId;
            this.user = user;
        }
    }
}
