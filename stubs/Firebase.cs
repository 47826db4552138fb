// Stands in for the Firebase SDK (Firebase.FirebaseApp, Firebase.Analytics.FirebaseAnalytics).
// A plain stand-in: the dependency check is always finished and Available, and logged events are
// only recorded in a list.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus { Available }

    public class FirebaseApp
    {
        public static Task<DependencyStatus> CheckAndFixDependenciesAsync()
        {
            return Task.FromResult(DependencyStatus.Available);
        }
    }
}

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        // Every event name passed to LogEvent, in order, for tests to read (and Clear).
        public static readonly List<string> LoggedEvents = new List<string>();

        public static void LogEvent(string name)
        {
            LoggedEvents.Add(name);
        }
    }
}
