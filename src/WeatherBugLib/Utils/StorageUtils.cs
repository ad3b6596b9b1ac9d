/*
 * Deletes all isolated storage held for the current user in a single static call.
 */
using System.IO.IsolatedStorage;

namespace WeatherBugLib.Utils
{
    public static class StorageUtils
    {
        public static void DeleteIsolatedStorage()
        {
            IsolatedStorageFile.Remove(IsolatedStorageScope.User);
        }
    }
}
