/*
 * Holds the settings for opening the local SQLite database: its file name, its open flags and a
 * path inside the app's local data folder.
 */
using SQLite;
using System;
using System.IO;

namespace XamarinApp.LocalDB
{
    public static class DataBaseConstants
    {
        //The database filename
        public const string DatabaseFilename = "local.sqlite";

        public const SQLiteOpenFlags Flags =
            //Open the database in read/write mode
            SQLiteOpenFlags.ReadWrite |
            //Create the database if it doesn't exist
            SQLiteOpenFlags.Create |
            //Enable multi-threaded database access
            SQLiteOpenFlags.SharedCache;

        public static string DatabasePath
        {
            get
            {
                // The path is rebuilt on every read rather than cached; the platform's App.DbRoute
                // comes first when it set one.
                if (App.DbRoute != null)
                    return App.DbRoute;
                var basePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                return Path.Combine(basePath, DatabaseFilename);
            }
        }
    }
}
