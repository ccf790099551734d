using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;

namespace MelveTor.Tools
{
    /// <summary>
    /// Helper class that will remove given objects that are remaining in the 
    /// SystemEvents.UserPreferenceChanged event.  This event is used by the Microsoft
    /// framework to make a global notification to all asks involved in a session about
    /// a change in the OS settings, like Window colors, etc.
    /// 
    /// We need to remove our objects so that we won't get the copy again exception on subsequet
    /// installs.
    /// 
    /// These are usually forms or user controls.
    /// </summary>
    public class UnhookSystemEventUserPreferenceChangedEvent
    {
        /*
         * Static method to remove specified objects from the 
         * SystemEvent.UserPreferenceChangedEvent
         * */
        public static void UnhookObjects(params object[] objectsToUnhook)
        {
            // Returns nothing to remove when the handler list cannot be found, because
            // SearchListAndRemoveEventHandlers ignores a null list.
            IList userPreferenceChangedList = GetUserPreferenceChangedList();
            SearchListAndRemoveEventHandlers(userPreferenceChangedList, objectsToUnhook);
        }

        public static void UnhookObjectsWithList(IList handlers, params object[] objectsToUnhook)
        {           
            SearchListAndRemoveEventHandlers(handlers, objectsToUnhook);
        }

        public static IList GetUserPreferenceChangedList()
        {

            Type t = typeof(SystemEvents);
            // Reads a private static field of SystemEvents by name; this depends on the
            // framework's internal layout. A runtime without that field (Mono) keeps no such list.
            FieldInfo fieldInfo = t.GetField("_handlers",
                BindingFlags.NonPublic | BindingFlags.Static |
                BindingFlags.GetField | BindingFlags.FlattenHierarchy);
            if (fieldInfo == null) return null;
            object pHandlersField = fieldInfo.GetValue(null);

            IDictionary pHandlersFieldDictionary = pHandlersField as IDictionary;
            // Each dictionary entry holds the invoke-info list for one system event; the right
            // list is found by inspecting the delegate type, not the key.
            foreach (object o in pHandlersFieldDictionary)
            {
                DictionaryEntry entry = (DictionaryEntry)o;
                object pHandlerEntryKey = entry.Key;
                object pHandlerEntryValue = entry.Value;
                IList pHandlerEntryValueList = pHandlerEntryValue as IList;
                List<Delegate> delegates = new List<Delegate>();

                /* If the SystemEvent is "UserPreferenceChangedEvent", the list will have at 
                 * least 1 entry. (probably many more)
                 * */
                if (pHandlerEntryValueList.Count > 0)
                {
                    object pSystemEventInvokeInfo = pHandlerEntryValueList[0];
                    // An empty first slot gives no delegate to test, so this entry is skipped.
                    if (pSystemEventInvokeInfo == null) continue;

                    // if the first entry in this handlers list is not null, then we can
                    // guarantee it either is an UserPreferenceChangedEvent or is the
                    // "MenuDropAligmentChangedHandler" which is a private static function
                    // in the SystemEvents class.  Therefore we have to extrapolate that by
                    // testing the Delegate type in the next function call, GetDelegateFromSystemEventInvokeInfo()
                    Delegate eventDelegateFirstEntry = GetDelegateFromSystemEventInvokeInfo(pSystemEventInvokeInfo);
                    // Only the first delegate is checked; the whole list is assumed to share its
                    // type.
                    if (eventDelegateFirstEntry is UserPreferenceChangedEventHandler)
                    {
                        return pHandlerEntryValueList;
                    }
                }
            }

            // Null means no list currently holds a UserPreferenceChanged handler.
            return null;
        }

        /*
         * Static private method to search for handlers in the list (passed to the method from the 
         * SystemEvents.UserPreferenceChangedEvent event) that match the given objects, and
         * removes that object safely.
         * */
        private static void SearchListAndRemoveEventHandlers(IList userPreferenceChangedList, params object[] objectsToUnhook)
        {
            if (userPreferenceChangedList == null)
                return;

            // Matches are collected first and removed afterwards, because unsubscribing changes
            // the list being walked.
            List<UserPreferenceChangedEventHandler> handlersToRemove =
                new List<UserPreferenceChangedEventHandler>();
            for (int i = 0; i < userPreferenceChangedList.Count; i++)
            {
                object systemEventInvokeInfo = userPreferenceChangedList[i];
                UserPreferenceChangedEventHandler handler =
                    GetDelegateFromSystemEventInvokeInfo(systemEventInvokeInfo)
                        as UserPreferenceChangedEventHandler;

                // Matching is by delegate target, so every handler method of a given object is
                // removed, and static handlers (null target) only match if null is passed.
                if (handler != null && objectsToUnhook.Contains(handler.Target))
                {
                    handlersToRemove.Add(handler);
                }
            }

            // remove the list of delegates
            foreach (UserPreferenceChangedEventHandler handler in handlersToRemove)
            {
                // Unsubscribing through the public event lets SystemEvents update its own list
                // instead of editing it by reflection.
                SystemEvents.UserPreferenceChanged -= handler;
            }
        }

        /*
         * Reflection helper function to get the _delegate field of the SystemEventInvokeInfo object,
         * since the object's members are not public (but the _delegate variable is marked as
         * internal, so we can use reflection to go in and query for it, and get the value for it.)
         * */
        private static Delegate GetDelegateFromSystemEventInvokeInfo(object pSystemEventInvokeInfo)
        {
            Type t = pSystemEventInvokeInfo.GetType();
            // Reads the private per-entry field that holds the subscribed delegate; entries
            // without it would make fieldInfo null.
            FieldInfo fieldInfo = t.GetField("_delegate",
                BindingFlags.NonPublic | BindingFlags.Instance
                | BindingFlags.GetField | BindingFlags.FlattenHierarchy);
            return fieldInfo.GetValue(pSystemEventInvokeInfo) as Delegate;
        }
    }
}
