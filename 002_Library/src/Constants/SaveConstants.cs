/*
 * Keeps the save file's folder, name and extension in one shared instance built by the static
 * initializer.
 */
using System;

namespace Library.Constants
{
    public class SaveConstants
    {
        public static SaveConstants Get { get { return m_Instance; } }

        public String SaveFilePath = "../";
        public String SaveFileName = "Save01";
        public String SaveFileType = ".Sav";

        static SaveConstants() { }
        public SaveConstants() { }
        private static readonly SaveConstants m_Instance = new SaveConstants();
    }
}
