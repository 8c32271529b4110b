/*
 * Turns client emergency requests into a timed emergency state. EnterEmergency records a client as
 * waiting, and a timer callback checks all entries every five seconds. A waiting client is
 * switched on once it is connected, its radio is connected and the call direction is
 * client-to-radio, or it is dropped after EmergencyQueueTimeout seconds. An enabled client is
 * switched off and removed at least three seconds later. The dictionary is shared between callers
 * and the timer thread, so every access takes its lock.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using DispatchCore;

namespace SelvoRix
{
    /// <summary>
    /// Per-client entry: a new one starts waiting and is time-stamped at creation.
    /// </summary>
    class ClientEmergencyState
    {
        public CLIENT_EMERGENCY_STATE state = CLIENT_EMERGENCY_STATE.WAITING_TO_START;
        public DateTime beginTime = DateTime.Now;
    }

    public class EmergencyQueue
    {
        private Timer checkRadioStateTimer;

        /// <summary>
        /// Measured in seconds, and read by the timer callback on each pass.
        /// </summary>
        public int EmergencyQueueTimeout { get; set; }
        Dictionary<
            TurboVUi.TurboVUi_Gateway_Client,
            ClientEmergencyState>
                clientHash = new Dictionary<
            TurboVUi.TurboVUi_Gateway_Client,
            ClientEmergencyState>();

        public EmergencyQueue()
        {
            EmergencyQueueTimeout = 60;
            // A due time of 0 runs the first check at once, then every 5000 ms on a thread-pool
            // thread for the lifetime of the queue.
            checkRadioStateTimer = new Timer(
                new TimerCallback(RunMaintenanceThread),
                null, 0, 5000);
        }

        public void EnterEmergency(TurboVUi.TurboVUi_Gateway_Client client)
        {
            if (client == null)
            {
                throw new ArgumentNullException("Client cannot be null.");
            }

            // Any existing entry for the client is replaced, so calling this again restarts it as
            // waiting with a fresh begin time, even if it was already enabled.
            ClientEmergencyState clientEmergencyState = null;
            lock (clientHash)
            {
                clientEmergencyState = new ClientEmergencyState();
                clientEmergencyState.beginTime = DateTime.Now;
                clientHash[client] = clientEmergencyState;
            }
        }

        private void RunMaintenanceThread(object obj)
        {
            // Any exception from the gateway client calls is swallowed so it does not escape the
            // timer callback. The lock is then released, and the remaining entries are seen again
            // on the next tick.
            try
            {
                lock (clientHash)
                {
                    List<TurboVUi.TurboVUi_Gateway_Client> toRemove = new List<TurboVUi.TurboVUi_Gateway_Client>();

                    foreach (TurboVUi.TurboVUi_Gateway_Client client in clientHash.Keys)
                    {
                        if (clientHash.ContainsKey(client))
                        {
                            ClientEmergencyState state = clientHash[client];
                            if (state.state == CLIENT_EMERGENCY_STATE.WAITING_TO_START)
                            {
                                // With the default of 60, an entry still waiting after more than
                                // 60 seconds is discarded and emergency is never switched on for
                                // it.
                                if (DateTime.Now.Subtract(state.beginTime).TotalSeconds > EmergencyQueueTimeout)
                                {
                                    state.state = CLIENT_EMERGENCY_STATE.DISABLED;
                                    toRemove.Add(client);
                                }
                                else if (client.IsConnected() && client.IsRadioConnected)
                                {
                                    if (client.CallDirection == TurboVUi.CALL_DIRECTION.CLIENT_TO_RADIO)
                                    {
                                        // Resetting beginTime here makes the three-second check
                                        // below start counting from activation. It also fails in
                                        // this same pass, so emergency stays on until a later
                                        // tick.
                                        state.beginTime = DateTime.Now;
                                        state.state = CLIENT_EMERGENCY_STATE.EMERG_ENABLED;
                                        client.SetEmergencyState(true);
                                    }
                                }
                            }
                            if (state.state == CLIENT_EMERGENCY_STATE.EMERG_ENABLED)
                            {
                                // Because ticks are 5 s apart, an emergency enabled at time t is
                                // normally switched off at the tick at t+5, since 5 is at least 3.
                                if (DateTime.Now.Subtract(state.beginTime).TotalSeconds >= 3)
                                {
                                    toRemove.Add(client);
                                    client.SetEmergencyState(false);
                                }
                            }
                        }
                    }
                    // Removal is deferred until after the loop because changing the dictionary
                    // while enumerating its keys would throw. The inner lock is the same monitor
                    // already held, so it re-enters.
                    foreach (TurboVUi.TurboVUi_Gateway_Client client in toRemove)
                    {
                        lock (clientHash)
                        {
                            clientHash.Remove(client);
                        }
                    }
                }
            }
            catch (Exception) { }
        }
    }
}
