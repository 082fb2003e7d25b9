/*
 * Keeps the template strings in memory and copies them to and from templates.json in the program's
 * folder as a JSON array. Order is kept both ways.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace ChatGPT
{
    /// <summary>
    /// The saved template phrases, kept in order in templates.json beside the program.
    /// </summary>
    public static class Templates
    {
        public static List<string> Data = new List<string>();
        private static readonly string FilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "templates.json");

        public static void LoadTemplates()
        {
            // With no file the result is an empty list. Otherwise the file's contents replace Data
            // entirely.
            Data = File.Exists(FilePath) ? JsonConvert.DeserializeObject<List<string>>(File.ReadAllText(FilePath)) : new List<string>();
        }

        public static void SaveTemplates()
        {
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(Data));
        }
    }
}
