/*
 * Keeps the list of stored requests in memory and copies it to and from history.json in the
 * program's folder as JSON. Loading replaces the whole list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ChatGPT.WSControls;
using Newtonsoft.Json;

namespace ChatGPT
{
    /// <summary>
    /// The stored request history, kept in order in history.json beside the program.
    /// </summary>
    public static class History
    {
        public static List<WSLinkItem> Data = new List<WSLinkItem>();
        private static readonly string FilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "history.json");

        public static void LoadHistory()
        {
            // With no file the result is an empty list. Otherwise the file is read whole, and any
            // entries held in memory are dropped.
            Data = File.Exists(FilePath) ? JsonConvert.DeserializeObject<List<WSLinkItem>>(File.ReadAllText(FilePath)) : new List<WSLinkItem>();
        }

        public static void SaveHistory()
        {
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(Data));
        }
    }
}
