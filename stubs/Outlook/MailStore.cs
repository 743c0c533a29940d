// Stand-in for the mail client's message store: a directory tree named by the environment variable
// OUTLOOK_STORE. Its top-level directories are the mailboxes, their sub-directories the folders, and
// their files the items, of which a .eml file is a mail item.

using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using MimeKit;

namespace Microsoft.Office.Interop.Outlook;

internal sealed class StoreNameSpace : NameSpace
{
	private string m_Root;

	public Folders Folders => new StoreFolders(m_Root, m_Root);

	public void Logon(object Profile, object Password, object ShowDialog, object NewSession)
	{
		string root = Environment.GetEnvironmentVariable("OUTLOOK_STORE");
		if (string.IsNullOrEmpty(root) || !Directory.Exists(root))
			throw new COMException("OUTLOOK_STORE names no mail store directory: " + root);
		m_Root = Path.GetFullPath(root);
	}

	/// <summary>Ends the session: no folder can be read until the next Logon.</summary>
	public void Logoff()
	{
		m_Root = null;
	}

	/// <summary>
	/// The entry ID is the upper-case hex of the folder's path in the store; each of its names must
	/// be a sub-directory, so an ID that leads out of the store names no folder.
	/// </summary>
	public MAPIFolder GetFolderFromID(string EntryIDFolder)
	{
		string relativePath;
		try
		{
			relativePath = Encoding.UTF8.GetString(Convert.FromHexString(EntryIDFolder));
		}
		catch (FormatException)
		{
			throw new COMException("Not a folder entry ID: " + EntryIDFolder);
		}
		string path = m_Root;
		foreach (string name in relativePath.Split('/'))
		{
			path = Directory.GetDirectories(path).FirstOrDefault(directory => Path.GetFileName(directory) == name);
			if (path == null)
				throw new COMException("No folder of the store has the entry ID " + EntryIDFolder);
		}
		return new StoreFolder(m_Root, path);
	}
}

internal sealed class StoreFolders : Folders
{
	private readonly string m_Root;

	private readonly string m_Path;

	public StoreFolders(string root, string path)
	{
		m_Root = root;
		m_Path = path;
	}

	public IEnumerator GetEnumerator()
	{
		return Directory.GetDirectories(m_Path).Order(StringComparer.Ordinal)
			.Select(directory => new StoreFolder(m_Root, directory)).GetEnumerator();
	}
}

internal sealed class StoreFolder : MAPIFolder
{
	private readonly string m_Root;

	private readonly string m_Path;

	public StoreFolder(string root, string path)
	{
		m_Root = root;
		m_Path = path;
	}

	public string Name => Path.GetFileName(m_Path);

	public string EntryID => Convert.ToHexString(Encoding.UTF8.GetBytes(
		Path.GetRelativePath(m_Root, m_Path).Replace(Path.DirectorySeparatorChar, '/')));

	public Folders Folders => new StoreFolders(m_Root, m_Path);

	public Items Items => new StoreItems(m_Path);
}

internal sealed class StoreItems : Items
{
	private readonly string m_Path;

	public StoreItems(string path)
	{
		m_Path = path;
	}

	public IEnumerator GetEnumerator()
	{
		return Directory.GetFiles(m_Path).Order(StringComparer.Ordinal)
			.Select(file => file.EndsWith(".eml", StringComparison.OrdinalIgnoreCase) ? new StoreMailItem(file) : (object)new StoreOtherItem())
			.GetEnumerator();
	}
}

/// <summary>
/// A contact, meeting or other item that is not mail.
/// </summary>
internal sealed class StoreOtherItem
{
}

internal sealed class StoreMailItem : MailItem
{
	private readonly string m_Path;

	private readonly MimeMessage m_Message;

	public StoreMailItem(string path)
	{
		m_Path = path;
		m_Message = MimeMessage.Load(path);
	}

	public string Subject => m_Message.Subject;

	public DateTime ReceivedTime => m_Message.Date.LocalDateTime;

	/// <summary>
	/// Writes the message as stored, not in the client's own .msg format.
	/// </summary>
	public void SaveAs(string path)
	{
		try
		{
			File.Copy(m_Path, path, true);
		}
		catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
		{
			throw new COMException("Cannot save the item to " + path, e);
		}
	}
}
