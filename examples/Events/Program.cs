// Subscribes a handler through an event interface of a stand-in event source, raises the event,
// and shows what the handler received and the Cancel that it set.

using System;
using Microsoft.Office.Interop.Outlook;

var source = new EventSource(typeof(ItemEvents_10));
ItemEvents_10_Event events = ComEventRuntime.GetEventInterface<ItemEvents_10_Event>(source);

events.Reply += (object Response, ref bool Cancel) =>
{
	Console.WriteLine("Reply handler received: " + Response);
	Cancel = true;
};

bool cancel = false;
source.Raise<ItemEvents_10>(sink => sink.Reply("the reply draft", ref cancel));
Console.WriteLine("Cancel after the event: " + cancel);

((IDisposable)events).Dispose();
