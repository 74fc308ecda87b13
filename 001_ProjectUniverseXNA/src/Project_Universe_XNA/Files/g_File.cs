/*
 * Holds a single g_File object in a static readonly field and hands it out through GET, while the
 * private constructor stops callers from creating others. Its write, append, sort and comma-list
 * methods accept their arguments and change nothing. ReadFile and FilePathCombine return
 * String.Empty for every input, so callers get no file contents or path from them.
 */
using System;
using System.IO;

namespace Project_Universe_XNA.Files
{
	class g_File
	{
		#region SingletonCode
		private static readonly g_File Instance = new g_File();

		public static g_File GET
		{
			get
			{
				return Instance;
			}
		}
		#endregion

        #region StartupShutdown

        private g_File()
		{
		}

        #endregion



        public void WriteLine(string Path, string TextToWrite)
        {
        }

        public void WriteLine(string Path, string FileName, string FileExtention, string TextToWrite)
        {
        }

        public string ReadFile(string Path, string FileName, string FileExtention)
        {
            return String.Empty;
        }

        public void AppendLine(string Path, string TextToWrite)
        {
        }

        public void AppendLine(string Path, string FileName, string FileExtention, string TextToWrite)
        {
        }

        public string FilePathCombine(string Path, string FileName, string FileExtention)
        {
            return string.Empty;
        }
        

        public void AlphabeticalBubble(ref string[] values)
        {
        }

        public void ReadToStringArrayCommaSep(ref string[] List, string Text)
        {
        }


        public void ReadToStringCommaSepFromArray(string[] List, ref string Text)
        {
        }
    }
}
