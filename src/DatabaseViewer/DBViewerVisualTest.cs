/*
 * Builds a form whose HistoryEventListControl table is filled with synthetic history events. The
 * events cover combinations of user kinds and event types, so each row rendering can be checked by
 * eye. Every event is added with the same empty notes list.
 */
using DBManagerLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TurboVUi;
using SelvoRix;

namespace DatabaseViewer
{
    public class DBViewerVisualTest : Form
    {
        private IContainer components = null;

        private HistoryEventListControl table;

        public DBViewerVisualTest()
        {
            // This must run first, because it creates the table control that is read on the next
            // lines.
            this.InitializeComponent();


            var notesList = new List<Note>();
            var historyEventTable = this.table.Table;

            //test all combination of user with type of event
            var user1 = new User(111, "Radio")
            {
                isMototrboRadio = true
            };
            var user2 = new User(222, "MDC")
            {
                isMDC = true
            };
            var user3 = new User(333, "Group")
            {
                isGroup = true
            };
            var user4 = new User(444, "Gateway")
            {
                isGateway = true
            };
            var user5 = new User(555, "Base")
            {
                isBase = true
            };
            var user6 = new User(666, "Client")
            {
                isClient = true
            };
            // Two special users come from factory methods instead of being flagged by hand, which
            // gives eight users in total.
            var user7 = User.CreateUnknownId();
            var user8 = User.CreateAllCall();

            var userList = new List<User>() { user1, user2, user3, user4, user5, user6, user7, user8 };

            //AudioHistoryEventV2: FROM - TO - dir
            var audioDirList = new List<AUDIOEVENT_DIR> 
            {
                AUDIOEVENT_DIR.INTERCOM,
                AUDIOEVENT_DIR.TX_PRIVATE,
                AUDIOEVENT_DIR.TX_GROUP,
                AUDIOEVENT_DIR.RX_GROUP,
                AUDIOEVENT_DIR.RX_MONITOR,
                AUDIOEVENT_DIR.RX_PRIVATE
            };
            // The pair loops visit each unordered pair once, with i < j, so the earlier user in
            // the list is always the sender. With 8 users this gives 28 pairs, and 28 × 6
            // directions = 168 audio events.
            for (int i = 0; i < userList.Count - 1; ++i) 
            {
                var fromUser = userList[i];
                for (int j = i + 1; j < userList.Count; ++j)
                {
                    var toUser = userList[j];
                    foreach (var dir in audioDirList)
                    {
                        // Each event is stamped with DateTime.Now, so the timestamps differ only
                        // by creation time.
                        var audioEvent2 = new AudioHistoryEventV2 { user = fromUser, toUser = toUser, timestamp = DateTime.Now, audio_dir = dir };
                        historyEventTable.AddEvent(audioEvent2, notesList);
                    }
                }
            }

            //TextHistoryEventV2 : FROM - TO
            for (int i = 0; i < userList.Count - 1; ++i)
            {
                var fromUser = userList[i];
                for (int j = i + 1; j < userList.Count; ++j)
                {
                    var toUser = userList[j];
                    var textEvent2 = new TextHistoryEventV2() { user = fromUser, toUser = toUser, timestamp = DateTime.Now, text = "test text yeah!" };
                    historyEventTable.AddEvent(textEvent2, notesList);
                }
            }

            //EmergencyHistoryEventV2 : FROM
            for (int i = 0; i < userList.Count; ++i)
            {
                var fromUser = userList[i];
                var emerEvent = new EmergencyHistoryEventV2 { user = fromUser ,
                     gatewayIPAddress = "192.168.0.1",
                     chan =100,
                     channelName = "channel name",
                     gatewayName = "some name",
               };
                historyEventTable.AddEvent(emerEvent, notesList);
            }

            //CallAlertHistoryEventV2: FROM - TO
            for (int i = 0; i < userList.Count - 1; ++i)
            {
                var fromUser = userList[i];
                for (int j = i + 1; j < userList.Count; ++j)
                {
                    var toUser = userList[j];
                    // The sender is taken as userList[i], the same user as fromUser, which gives
                    // 28 call alerts.
                    var callAlertEvbent = new CallAlertHistoryEventV2 { user = userList[i],  toUser = toUser };
                    historyEventTable.AddEvent(callAlertEvbent, notesList);

                }
            }

            //GPSHistoryEventV2 : FROM
            for (int i = 0; i < userList.Count - 1; ++i)
            {
                var gpsEvent = new GPSHistoryEventV2() { user = userList[i] };
                historyEventTable.AddEvent(gpsEvent, notesList);
            }


            //GeoFenceConditionHistoryEvent : FROM
            for (int i = 0; i < userList.Count - 1; ++i)
            {
                var evt = new GeoFenceConditionHistoryEvent() { user = userList[i], userNames = "bob joe tom" };
                historyEventTable.AddEvent(evt, notesList);
            }

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here, and the base form disposes its child
            // controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.table = new DatabaseViewer.HistoryEventListControl();
            this.SuspendLayout();
            // 
            // table
            // 
            this.table.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.table.Location = new System.Drawing.Point(12, 12);
            this.table.Name = "table";
            this.table.Size = new System.Drawing.Size(789, 502);
            this.table.TabIndex = 0;
            this.table.VisibleChannel = true;
            this.table.VisibleChannelZone = true;
            this.table.VisibleDescription = true;
            this.table.VisibleGateway = true;
            this.table.VisibleTimestamp = true;
            this.table.VisibleZone = true;
            // 
            // DBViewerVisualTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(813, 526);
            this.Controls.Add(this.table);
            this.Name = "DBViewerVisualTest";
            this.Text = "DBViewerVisualTest";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
