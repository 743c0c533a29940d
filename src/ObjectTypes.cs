using System;
using System.Collections;

namespace Microsoft.Office.Interop.Outlook;

// Objects that the events only pass along: nothing in this library calls a member of them.

public interface Explorer
{
}

public interface Inspector
{
}

public interface View
{
}

public interface Account
{
}

public interface Attachment
{
}

public interface OutlookBarShortcut
{
}

public interface NavigationModule
{
}

// The mail store as the export program reads it; only the members that it calls.

public interface NameSpace
{
	Folders Folders { get; }

	void Logon(object Profile, object Password, object ShowDialog, object NewSession);

	void Logoff();

	MAPIFolder GetFolderFromID(string EntryIDFolder);
}

public interface Folders : IEnumerable
{
}

public interface Items : IEnumerable
{
}

public interface MAPIFolder
{
	string Name { get; }

	string EntryID { get; }

	Folders Folders { get; }

	Items Items { get; }
}

public interface MailItem
{
	string Subject { get; }

	DateTime ReceivedTime { get; }

	void SaveAs(string Path);
}
