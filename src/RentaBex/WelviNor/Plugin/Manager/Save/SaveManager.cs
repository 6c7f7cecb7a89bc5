/*
 * Saves and loads GameStateBase objects as files under a per-platform save folder, using
 * TorsaNixSerializer. Every public method turns its file name or pattern into a full path through
 * ComputeSaveFilePath, so saving and loading resolve the same place. Loading does not throw on a
 * bad file: Deserialize logs the error and returns null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using ProtoBuf;
using UnityEngine;

namespace RentaBex.WelviNor.Plugin.Manager.Save
{
    public static class SaveManager
    {
        public static void SaveGameState<T>(T gameStateBase, string fileName) where T : GameStateBase
        {
            string filePath = ComputeSaveFilePath(fileName);
            Serialize(gameStateBase, filePath);
        }

        public static T LoadGameState<T>(string fileName) where T : GameStateBase
        {
            return Deserialize<T>(ComputeSaveFilePath(fileName));
        }

        private static void Serialize<T>(T objectToSerialize, string filePath) where T : GameStateBase
        {
            // Creates the parent folder first because File.Open cannot create missing directories;
            // FileMode.Create overwrites any existing file.
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            using (Stream file = File.Open(filePath, FileMode.Create))
            {
                new TorsaNixSerializer().Serialize(file, objectToSerialize);
            }
        }

        private static T Deserialize<T>(String filePath)
        {
            T loaded = default(T);

            // Any failure, such as a missing file or a stream the serializer rejects, is logged
            // and leaves loaded at default(T).
            try
            {
                using (Stream file = File.Open(filePath, FileMode.Open))
                {
                    loaded = (T)new TorsaNixSerializer().Deserialize(file, null, typeof(T));
                }
            }
            catch (Exception e)
            {
                Debug.LogError(string.Format("Error when deserializing file {0}. The serializer changed.\r\nException : {1}", filePath, e.Message));
            }

            return loaded;
        }

        public static List<T> GetLocalGameState<T>(string filePattern) where T : GameStateBase
        {
            List<T> result = new List<T>();
            foreach (var localFilePath in GetLocalFiles(filePattern))
            {
                // A file that fails to load still adds a null entry, so the result has one element
                // per matching file and callers must skip nulls.
                T loadedGameState = Deserialize<T>(localFilePath);

                result.Add(loadedGameState);
            }

            return result;
        }

        public static String[] GetLocalFiles(string filePattern)
        {
            var localDirectoryPath = Path.GetDirectoryName(filePattern);
            var searchPattern = Path.GetFileName(filePattern);
            var folderPath = ComputeSaveFilePath(localDirectoryPath);
            return Directory.Exists(folderPath) ? Directory.GetFiles(folderPath, searchPattern) : new string[0];
        }

        private static string ComputeSaveFilePath(string fileName)
        {
            string saveFile = string.Empty;
            switch (Application.platform)
            {
                // On mobile only the file-name part is kept, so any subfolder in fileName is
                // dropped and the file sits directly in persistentDataPath.
                case RuntimePlatform.IPhonePlayer:
                case RuntimePlatform.Android:
                    saveFile = Path.Combine(Application.persistentDataPath, Path.GetFileName(fileName));
                    break;
                case RuntimePlatform.WindowsEditor:
                case RuntimePlatform.WindowsPlayer:
                case RuntimePlatform.OSXEditor:
                case RuntimePlatform.OSXPlayer:
                case RuntimePlatform.LinuxPlayer:
                    saveFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), fileName);
                    break;
            }

            // Platforms not listed above leave saveFile as an empty string.
            return saveFile;
        }
    }
}
