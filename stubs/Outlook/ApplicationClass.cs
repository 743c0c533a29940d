// Stand-in for the mail client's application object: the client's COM server cannot run here, so
// this hands out the stand-in NameSpace of MailStore.cs.

namespace Microsoft.Office.Interop.Outlook;

public class ApplicationClass
{
	public NameSpace GetNamespace(string Type)
	{
		return new StoreNameSpace();
	}
}
