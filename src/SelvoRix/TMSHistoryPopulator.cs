/*
 * Loads up to 1000 of the most recent text history records from about the last 30 days and adds
 * them to the TMS history as sent messages. The database query runs asynchronously:
 * PopulateTMSHistory starts it, and the completion handler turns the result pages into messages.
 * It keeps the newest ones, puts them oldest first and passes them in a single AddOrUpdate call.
 */
using DBManagerLib;
using System;
using System.Collections.Generic;
using System.Linq;
using TMSBackend;
using TurboVUi;
using DispatchCore.UserManager;

namespace SelvoRix
{
    public class TMSHistoryPopulator
    {
        private const int MaxDaysToQuery = 30;
        private const int MaxItemsToQuery = 1000;

        private readonly DBManagerLib.DBManager dbManager;
        private readonly TMSBackend.TMSHistory history;
        private readonly DispatchSubscriberList subscriberList;

        public TMSHistoryPopulator(DBManagerLib.DBManager dbManager, TMSBackend.TMSHistory history, DispatchSubscriberList subscriberList)
        {
            if (dbManager == null) throw new ArgumentNullException("dbManager");
            this.dbManager = dbManager;
            this.history = history;
            this.subscriberList = subscriberList;
        }

        public void PopulateTMSHistory()
        {
            DateTime dtEnd = DateTime.UtcNow;
            // The start is truncated to midnight, so the window is slightly longer than 30 days;
            // at 15:00 it reaches back 30 days and 15 hours.
            DateTime dtStart = dtEnd.AddDays(-MaxDaysToQuery).Date;

            // Descending order puts the newest records first, which the Take in the completion
            // handler relies on.
            SQLiteDatabaseQuery query = new SQLiteDatabaseQuery(dtStart, dtEnd, true, false, new string[0], new Type[] { typeof(TextHistoryEventV2) }, OrderType.DESCENDING);
            DatabaseQueryResult result = dbManager.QueryDatabase(query);
            result.OnQueryComplete += result_OnQueryComplete;
            result.Start();
        }

        void result_OnQueryComplete(DatabaseQueryResult result)
        {
            ITextMessage[] messages = GetTextMessagesFromResults(result)
                .Take(MaxItemsToQuery) // Only take the first X
                .Reverse() // Reverse it, so that the oldest message is first
                .ToArray();

            TextMessageWithStatus[] messagesWithStatus = messages.Select(s => new TextMessageWithStatus(s, TextMessageStatus.Sent)).ToArray();

            history.AddOrUpdate(messagesWithStatus);
        }

        private IEnumerable<ITextMessage> GetTextMessagesFromResults(DatabaseQueryResult result)
        {
            // Pages are numbered from 1. Because this method is an iterator, pages after the one
            // holding the 1000th record are never fetched.
            for (int i = 1; i <= result.PageCount; i++)
            {
                DatabasePageInfo page = result.GetPage(i);
                foreach (DBObject record in page.Records)
                {
                    TextHistoryEventV2 textData = record.Data as TextHistoryEventV2;
                    
                    TextMessageImpl message = new TextMessageImpl(subscriberList, textData.text, textData.toUser, textData.user, false);
                    message.SentTimestamp = textData.timestamp;
                    message.CreationTimestamp = textData.timestamp;

                    yield return message;
                }
            }
        }
    }
}
