/*
 * Path helpers that turn an absolute path into one relative to a directory and back, join a name
 * with an extension, and check for or replace characters the platform forbids in paths or file
 * names.
 */
using System;
using System.IO;

namespace Benchmark
{
    class StringUtils
    {
        /// <summary>
        /// Compares the separator-split components from the start, ignoring case. It then adds one
        /// .. for each remaining component of the main directory and appends the file's remaining
        /// components. Example: main C:\a\b and file C:\a\c\f.txt share two components, giving
        /// ..\c\f.txt. With main C:\a, the result is .\c\f.txt. If not even the first component
        /// matches, as with another drive, the absolute path is returned unchanged.
        /// </summary>
        public static String AbsoluteToRelativePath(String mainDirPath, String absoluteFilePath)
        {
            String[] firstPathParts = mainDirPath.Trim(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar);
            String[] secondPathParts = absoluteFilePath.Trim(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar);

            int sameCounter = 0;
            for (int i = 0; i < Math.Min(firstPathParts.Length, secondPathParts.Length); i++)
            {
                if (!firstPathParts[i].ToLower().Equals(secondPathParts[i].ToLower()))
                {
                    break;
                }
                sameCounter++;
            }
            if (sameCounter == 0)
            {
                return absoluteFilePath;
            }

            String newPath = String.Empty;
            for (int i = sameCounter; i < firstPathParts.Length; i++)
            {
                if (i > sameCounter)
                {
                    newPath += Path.DirectorySeparatorChar;
                }
                newPath += "..";
            }

            // Ugly hack
            if (newPath.Length == 0)
                newPath = ".";

            for (int i = sameCounter; i < secondPathParts.Length; i++)
            {
                newPath += Path.DirectorySeparatorChar;
                newPath += secondPathParts[i];
            }
            return newPath;
        }
        
        public static String RelativeToAbsolutePath(String mainDirPath, String relativeFilePath)
        {
            return Path.GetFullPath(Path.Combine(mainDirPath, relativeFilePath));
        }

        /// <summary>
        /// The extension is appended exactly as given, so it must include its leading dot.
        /// </summary>
        public static String BuildFullPath(String location, String fileName, String fileExtension)
        {
            return Path.Combine (location, fileName) + fileExtension;
        }

        public static bool IsPathValid(String path)
        {
            // A null path is reported as valid. Only the presence of a forbidden character fails
            // the check.
            if ((path != null) && (path.IndexOfAny(Path.GetInvalidPathChars()) != -1))
                return false;

            return true;
        }

        public static bool IsFileNameValid(String fileName)
        {
            if ((fileName != null) && (fileName.IndexOfAny(Path.GetInvalidFileNameChars()) != -1))
                return false;

            return true;
        }

        /// <summary>
        /// Replaces each forbidden character one at a time with newChar, so the string keeps its
        /// length.
        /// </summary>
        public static String ReplaceInvalidPathChar (String s, char newChar)
        {
            string correctedString = s;

            foreach (char c in Path.GetInvalidPathChars())
            {
                correctedString = correctedString.Replace(c, newChar);
            }

            return correctedString;
        }

        public static String ReplaceInvalidFileNameChar(String s, char newChar)
        {
            string correctedString = s;

            foreach (char c in Path.GetInvalidFileNameChars())
            {
                correctedString = correctedString.Replace(c, newChar);
            }

            return correctedString;
        }
    }
}
