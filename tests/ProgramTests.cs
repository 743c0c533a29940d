/*
 * Tests the export program end to end by writing .eml files into a temporary store folder,
 * pointing OUTLOOK_STORE at it, making a second temporary folder the current directory and calling
 * Program.Main with the console captured. With no argument Main is expected to print the folder
 * tree with entry IDs. With an entry ID it is expected to copy that folder's mails into the
 * current directory as named, dated .msg files. The constructor sets up this state for each test
 * and Dispose undoes it.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace OutlookExport.Tests;

/// <summary>
/// Runs the export program's Main on a mail store that each test writes, with the stand-in of the
/// mail client; files land in a fresh current directory.
/// </summary>
public sealed class ProgramTests : IDisposable
{
	private readonly string m_Store = Directory.CreateTempSubdirectory("store").FullName;

	private readonly string m_Output = Directory.CreateTempSubdirectory("export").FullName;

	private readonly string m_PreviousDirectory = Directory.GetCurrentDirectory();

	public ProgramTests()
	{
		// The variable and the current directory are process-wide, so they hold for everything in
		// the process until Dispose resets them.
		Environment.SetEnvironmentVariable("OUTLOOK_STORE", m_Store);
		Directory.SetCurrentDirectory(m_Output);
	}

	public void Dispose()
	{
		// The previous directory is restored first, so the output folder is no longer current when
		// it is deleted.
		Directory.SetCurrentDirectory(m_PreviousDirectory);
		Environment.SetEnvironmentVariable("OUTLOOK_STORE", null);
		Directory.Delete(m_Store, true);
		Directory.Delete(m_Output, true);
	}

	private void Mail(string file, string subject, string date)
	{
		// A null subject leaves out the Subject header altogether. Each header ends in CRLF, and a
		// blank line separates the headers from the body.
		string headers = (subject == null ? "" : "Subject: " + subject + "\r\n") + "Date: " + date + "\r\n";
		// Creates any subfolders named in the relative path, such as Box/Inbox/Sub.
		Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(m_Store, file)));
		File.WriteAllText(Path.Combine(m_Store, file), "From: someone@example.com\r\n" + headers + "\r\nBody of " + file + "\r\n");
	}

	private static (string Out, string Error) Run(params string[] args)
	{
		// The original writers are restored in finally, so a Main that throws does not leave later
		// output captured.
		TextWriter previousOut = Console.Out, previousError = Console.Error;
		StringWriter output = new StringWriter(), error = new StringWriter();
		Console.SetOut(output);
		Console.SetError(error);
		try
		{
			Program.Main(args);
		}
		finally
		{
			Console.SetOut(previousOut);
			Console.SetError(previousError);
		}
		return (output.ToString(), error.ToString());
	}

	private static string EntryID(string path)
	{
		// Turns each character of the slash-separated path into two uppercase hex digits. For
		// example, "Bob" gives "426F62".
		return string.Concat(path.Select(c => ((int)c).ToString("X2")));
	}

	[Fact]
	public void WithNoArgumentListsEveryFolderIndentedWithItsEntryID()
	{
		Directory.CreateDirectory(Path.Combine(m_Store, "Bob", "Inbox"));
		Directory.CreateDirectory(Path.Combine(m_Store, "Alice", "Sent"));
		Directory.CreateDirectory(Path.Combine(m_Store, "Alice", "Inbox", "Projects"));
		Mail("Alice/Inbox/1.eml", "Hello", "Tue, 10 Nov 2026 09:30:00 +0100");

		// Folders are sorted by name at each level, with one tab per depth. The trailing empty
		// string gives the last line its newline.
		string expected = string.Join(Environment.NewLine,
			"> Alice [" + EntryID("Alice") + "]",
			"\t> Inbox [" + EntryID("Alice/Inbox") + "]",
			"\t\t> Projects [" + EntryID("Alice/Inbox/Projects") + "]",
			"\t> Sent [" + EntryID("Alice/Sent") + "]",
			"> Bob [" + EntryID("Bob") + "]",
			"\t> Inbox [" + EntryID("Bob/Inbox") + "]",
			"");
		Assert.Equal((expected, ""), Run());
	}

	[Fact]
	public void WithAnEntryIDSavesEachMailOfThatFolderNamedBySubjectAndDatedByReceivedTime()
	{
		// The repeated subject checks the " (2)" and " (3)" suffixes and the slash becoming an
		// underscore. The .vcf file and the mail in Sub must not be saved.
		Mail("Box/Inbox/1.eml", "Re: Budget/Plan?", "Tue, 10 Nov 2026 09:30:00 +0100");
		Mail("Box/Inbox/2.eml", "Re: Budget/Plan?", "Wed, 11 Nov 2026 14:00:00 -0500");
		Mail("Box/Inbox/3.eml", "Re: Budget/Plan?", "Thu, 12 Nov 2026 08:00:00 +0000");
		Mail("Box/Inbox/4.eml", null, "Fri, 13 Nov 2026 10:00:00 +0000");
		Mail("Box/Inbox/5.eml", "Minutes...", "Sat, 14 Nov 2026 10:00:00 +0000");
		Mail("Box/Inbox/6.eml", new string('x', 121), "Sun, 15 Nov 2026 10:00:00 +0000");
		File.WriteAllText(Path.Combine(m_Store, "Box", "Inbox", "7.vcf"), "BEGIN:VCARD\r\nEND:VCARD\r\n");
		Mail("Box/Inbox/Sub/8.eml", "Not in this folder", "Mon, 16 Nov 2026 10:00:00 +0000");

		Assert.Equal(("", ""), Run(EntryID("Box/Inbox")));

		// A missing subject becomes "[NS]", the trailing dots of "Minutes..." are dropped, and a
		// 121-character subject is cut to 120.
		var expected = new (string File, string Mail, DateTimeOffset Received)[]
		{
			("Re: Budget_Plan?.msg", "1.eml", new DateTimeOffset(2026, 11, 10, 9, 30, 0, TimeSpan.FromHours(1))),
			("Re: Budget_Plan? (2).msg", "2.eml", new DateTimeOffset(2026, 11, 11, 14, 0, 0, TimeSpan.FromHours(-5))),
			("Re: Budget_Plan? (3).msg", "3.eml", new DateTimeOffset(2026, 11, 12, 8, 0, 0, TimeSpan.Zero)),
			("[NS].msg", "4.eml", new DateTimeOffset(2026, 11, 13, 10, 0, 0, TimeSpan.Zero)),
			("Minutes.msg", "5.eml", new DateTimeOffset(2026, 11, 14, 10, 0, 0, TimeSpan.Zero)),
			(new string('x', 120) + ".msg", "6.eml", new DateTimeOffset(2026, 11, 15, 10, 0, 0, TimeSpan.Zero)),
		};
		// The names are sorted before comparing, so save order is ignored, but any extra file
		// fails the test.
		Assert.Equal(expected.Select(e => e.File).Order(), Directory.GetFiles(m_Output).Select(Path.GetFileName).Order());
		foreach (var e in expected)
		{
			string saved = Path.Combine(m_Output, e.File);
			Assert.Equal(File.ReadAllBytes(Path.Combine(m_Store, "Box", "Inbox", e.Mail)), File.ReadAllBytes(saved));
			// The Date header is converted to local time. For example, 09:30 +0100 is 08:30 UTC.
			Assert.Equal(e.Received.LocalDateTime, File.GetLastWriteTime(saved));
			// Linux keeps a file's birth time as it is; where the platform sets it, it is the received time too.
			if (OperatingSystem.IsWindows() || OperatingSystem.IsMacOS())
				Assert.Equal(e.Received.LocalDateTime, File.GetCreationTime(saved));
		}
	}

	[Fact]
	public void AFailedSaveIsReportedAndTheOtherMailsAreStillSaved()
	{
		Mail("Box/Inbox/1.eml", "Blocked", "Tue, 10 Nov 2026 09:30:00 +0100");
		Mail("Box/Inbox/2.eml", "Fine", "Wed, 11 Nov 2026 14:00:00 -0500");
		// A directory in the way makes the save fail.
		Directory.CreateDirectory(Path.Combine(m_Output, "Blocked.msg"));

		(_, string error) = Run(EntryID("Box/Inbox"));

		// Exactly one line is written for the blocked target, and the loop still goes on to save
		// Fine.msg.
		Assert.Equal("Failed to save: " + m_Output + "/Blocked.msg" + Environment.NewLine, error);
		Assert.True(File.Exists(Path.Combine(m_Output, "Fine.msg")));
	}
}
