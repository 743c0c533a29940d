/*
 * Logs on to Outlook through MAPI. With no argument, it prints the folder tree with each folder's
 * entry ID. Given an entry ID, it saves each mail item in that folder as a .msg file in the
 * current directory, named after its subject and dated with its received time.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Outlook;

namespace OutlookExport
{
	class Program
	{
		public static void Main(string[] args)
		{
			var outlookApplication = new ApplicationClass();
			var nameSpace = outlookApplication.GetNamespace("mapi");
			nameSpace.Logon(Type.Missing, Type.Missing, false, true);

			if (args.Length < 1)
			{
				ListFolders(nameSpace.Folders);
			}
			else
			{
				var folder = nameSpace.GetFolderFromID(args[0]);

				var invalidFileNameChars = Path.GetInvalidFileNameChars();
				foreach (var item in folder.Items)
				{
					if(!(item is MailItem mailItem))
						continue;

					var subject = mailItem.Subject ?? "[NS]";
					// For example, the subject "Re: a/b." splits into "Re", " a" and "b.", joins
					// to "Re_ a_b." and is trimmed to "Re_ a_b". An empty subject gives an empty
					// name.
					var baseFilename = string.Join("_", subject.Split(invalidFileNameChars, StringSplitOptions.RemoveEmptyEntries)).TrimEnd('.');
					if (baseFilename.Length > 120)
						baseFilename = baseFilename.Substring(0, 120);

					var potentialFilename = baseFilename;
					var counter = 1;
					// Name clashes get suffixes from (2) upward. The relative path is checked
					// against the current directory, the same directory the save path uses.
					while (File.Exists(potentialFilename + ".msg"))
					{
						counter++;
						potentialFilename = baseFilename + " (" + counter + ")";
					}

					var fileFullPath = Directory.GetCurrentDirectory() + "/" + potentialFilename + ".msg";

					try
					{
						mailItem.SaveAs(fileFullPath);
						File.SetCreationTime(fileFullPath, mailItem.ReceivedTime);
						File.SetLastWriteTime(fileFullPath, mailItem.ReceivedTime);
					}
					catch (COMException)
					{
						// Only COM failures are reported and skipped; any other exception stops
						// the export.
						Console.Error.WriteLine("Failed to save: " + fileFullPath);
					}
				}
			}

			// Ends the session that Logon opened.
			nameSpace.Logoff();
		}

		// recursive function that lists all folders and sub-folders
		private static void ListFolders(Folders folders, int indent = 0)
		{
			foreach (MAPIFolder folder in folders)
			{
				Console.WriteLine(new string('\t', indent) + "> " + folder.Name + " [" + folder.EntryID + "]");

				// list sub-folders
				ListFolders(folder.Folders, indent + 1);
			}
		}
	}
}
